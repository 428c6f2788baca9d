/*
 * Tests CADLayer against stub native layers that live on the test's stack, so each wrapper holds a
 * pointer that is valid only inside its test. Both AddArrow forms must hand the layer the points,
 * ARGB colour, width, position and a fixed default head. A node move must reach only the handler
 * of the layer it happened on.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Velvovex;
using VelvovexCAD;
using Xunit;
using static Velvovex.CADTypes;

namespace Velvovex.Tests
{
    public unsafe class CADLayerTests
    {
        [Fact]
        public void BothAddArrowFormsHandTheArrowWithDefaultHeadToTheLayer()
        {
            // The stub allocates its item list on the first add, and the DESTRUCTOR call at the
            // end frees that handle again.
            Layer nativeLayer = default;
            CADLayer layer = new CADLayer(&nativeLayer);
            Coordinate3D[] points = { new Coordinate3D(0, 0, 0), new Coordinate3D(1, 2, 3), new Coordinate3D(4, 5, 6) };
            Coordinate3D start = new Coordinate3D(7, 8, 9);
            Coordinate3D end = new Coordinate3D(10, 11, 12);

            int polylineId = layer.AddArrow(ref points, Color.Red, 2.5, MarkupPosition.MP_Mid);
            int twoPointId = layer.AddArrow(ref start, ref end, Color.Blue, 1.5, MarkupPosition.MP_End);

            // Ids follow the stub's item count, so the two adds give 1 and then 2.
            Assert.NotEqual(polylineId, twoPointId);
            AssertArrow(nativeLayer.getArrow(polylineId), points, Color.Red, 2.5, MarkupPosition.MP_Mid);
            // The two-point form must arrive as a two-element point list: start, then end.
            AssertArrow(nativeLayer.getArrow(twoPointId), new[] { start, end }, Color.Blue, 1.5, MarkupPosition.MP_End);
            nativeLayer.DESTRUCTOR();
        }

        [Fact]
        public void NodeMoveEventHearsOnlyItsOwnLayer()
        {
            Layer nativeLayer = default;
            Layer otherNativeLayer = default;
            CADLayer layer = new CADLayer(&nativeLayer);
            CADLayer otherLayer = new CADLayer(&otherNativeLayer);
            List<(float, float, float)> moves = new List<(float, float, float)>();
            layer.NodeMoveEvent += (x, y, z) => moves.Add((x, y, z));

            nativeLayer.moveNode(1.5f, -2f, 3.25f);
            // The other layer has no subscriber, so its move must not show up in the list.
            otherNativeLayer.moveNode(9f, 9f, 9f);

            Assert.Equal(new[] { (1.5f, -2f, 3.25f) }, moves);
            // Both wrappers are kept reachable until after the moves, so nothing they own can be
            // collected while the native layers may still call back.
            System.GC.KeepAlive(layer);
            System.GC.KeepAlive(otherLayer);
        }

        /// <summary>
        /// Points are compared as x, y, z tuples, colour as its ARGB int and position as its enum
        /// int. Head length 0.25 and width 0.8 are the values both forms must pass when the caller
        /// gives none.
        /// </summary>
        private static void AssertArrow(Arrow arrow, Coordinate3D[] points, Color colour, double lineWidth, MarkupPosition position)
        {
            Assert.Equal(points.Select(p => (p.X, p.Y, p.Z)), arrow.Points.Select(p => (p.x, p.y, p.z)));
            Assert.Equal(colour.ToArgb(), arrow.Colour);
            Assert.Equal(lineWidth, arrow.LineWidth);
            Assert.Equal((int)position, arrow.Position);
            Assert.Equal(0.25, arrow.HeadLength);
            Assert.Equal(0.8, arrow.HeadWidth);
        }
    }
}
