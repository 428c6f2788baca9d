/*
 * Checks that each CADInterface getter returns the same wrapper on every call and that the six
 * wrappers are distinct. It also checks that the four layers number their arrows separately and
 * that a second Dispose does not throw.
 */
using System.Collections.Generic;
using System.Drawing;
using Velvovex;
using Xunit;
using static Velvovex.CADTypes;

namespace Velvovex.Tests
{
    public class CADInterfaceTests
    {
        [Fact]
        public void GettersCacheOneDistinctWrapperEachAndDisposeTwiceIsHarmless()
        {
            CADInterface cad = new CADInterface();

            object[] first = { cad.GetCADKernel(), cad.GetCADViewer(), cad.GetCADMarkup(), cad.GetCADAnnotation(), cad.GetCADGeneral(), cad.GetCADProbeLayer() };
            object[] again = { cad.GetCADKernel(), cad.GetCADViewer(), cad.GetCADMarkup(), cad.GetCADAnnotation(), cad.GetCADGeneral(), cad.GetCADProbeLayer() };

            for (int i = 0; i < first.Length; i++)
                Assert.Same(first[i], again[i]);
            // The set size equals the array length only if no two getters returned the same
            // object.
            Assert.Equal(first.Length, new HashSet<object>(first).Count);

            Coordinate3D point = new Coordinate3D(1, 2, 3);
            // The stub layer returns its own item count as the id, so every layer answering 1
            // shows each getter reaches a separate native layer.
            foreach (CADLayer layer in new[] { cad.GetCADMarkup(), cad.GetCADAnnotation(), cad.GetCADGeneral(), cad.GetCADProbeLayer() })
                Assert.Equal(1, layer.AddArrow(ref point, ref point, Color.Red, 1.0, MarkupPosition.MP_End));

            cad.Dispose();
            // The second Dispose must return without throwing.
            cad.Dispose();
        }
    }
}
