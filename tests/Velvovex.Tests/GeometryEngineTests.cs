/*
 * Tests that the GeometryEngine wrapper relays the native engine's file-load and point-fit
 * progress reports to its C# events. A handler that sets its ref cancel flag must make the native
 * report return true.
 */
using Velvovex;
using Xunit;
using static Velvovex.CADTypes;

namespace Velvovex.Tests
{
    public unsafe class GeometryEngineTests
    {
        [Fact]
        public void FileLoadStateReachesHandlerAndItsCancelReachesEngine()
        {
            VelvovexCAD.GeometryEngine nativeEngine = default;
            GeometryEngine engine = new GeometryEngine(&nativeEngine);

            // With no handler subscribed, the report must come back false, meaning no cancel.
            Assert.False(nativeEngine.reportFileLoadState((int)FileLoadState.FLS_ReadingFile, 10));

            (FileLoadState, int) heard = default;
            // The handler records what it heard and asks the engine to cancel.
            engine.FileLoadStateEvent += (FileLoadState loadState, int percentageComplete, ref bool cancel) =>
            {
                heard = (loadState, percentageComplete);
                cancel = true;
            };

            // The state crosses as an int and must come back as the same enum value with its
            // percentage.
            Assert.True(nativeEngine.reportFileLoadState((int)FileLoadState.FLS_Meshing, 42));
            Assert.Equal((FileLoadState.FLS_Meshing, 42), heard);
            // Keeps the wrapper reachable until after the native reports that use it.
            System.GC.KeepAlive(engine);
        }

        [Fact]
        public void PointsFitStateReachesHandlerAndItsCancelReachesEngine()
        {
            VelvovexCAD.GeometryEngine nativeEngine = default;
            GeometryEngine engine = new GeometryEngine(&nativeEngine);

            // Before any subscriber, the fit report must also return false.
            Assert.False(nativeEngine.reportPointsFitState(1, 0.5));

            (int, double) heard = default;
            engine.PointsFitStateEvent += (int iteration, double rmsValue, ref bool cancel) =>
            {
                heard = (iteration, rmsValue);
                cancel = true;
            };

            // The iteration and RMS value must reach the handler unchanged, and its cancel must
            // turn the result to true.
            Assert.True(nativeEngine.reportPointsFitState(7, 0.0125));
            Assert.Equal((7, 0.0125), heard);
            System.GC.KeepAlive(engine);
        }
    }
}
