using System;
using VelvovexCAD;

namespace Velvovex
{
    public class CADViewer : IDisposable
    {
        /// <summary>
        /// Not owned: Dispose only clears the pointer and never frees the viewer.
        /// </summary>
        private unsafe VelvovexCAD.CADViewer* _nativeCADViewer = null;

        public unsafe CADViewer(VelvovexCAD.CADViewer* nativeCADViewer)
        {
            _nativeCADViewer = nativeCADViewer;
        }

        unsafe protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _nativeCADViewer = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
