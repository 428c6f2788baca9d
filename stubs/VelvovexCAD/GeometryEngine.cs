// Stand-in for the native Velvovex CAD engine: the geometry kernel's progress callbacks.
using System;

namespace VelvovexCAD
{
    public unsafe struct GeometryEngine
    {
        private IntPtr _fileLoadStateCallback;
        private IntPtr _pointsFitStateCallback;

        public void setFileLoadStateCallback(IntPtr callback)
        {
            _fileLoadStateCallback = callback;
        }

        public void setPointsFitStateCallback(IntPtr callback)
        {
            _pointsFitStateCallback = callback;
        }

        /// <summary>
        /// Host side: the engine reports a load state while it loads a file; true asks it to cancel.
        /// </summary>
        public bool reportFileLoadState(int loadState, int percentageComplete)
        {
            bool cancel = false;
            if (_fileLoadStateCallback != IntPtr.Zero)
                ((delegate* unmanaged<int, int, bool*, void>)_fileLoadStateCallback)(loadState, percentageComplete, &cancel);
            return cancel;
        }

        /// <summary>
        /// Host side: the engine reports an iteration while it fits points; true asks it to cancel.
        /// </summary>
        public bool reportPointsFitState(int iteration, double rmsValue)
        {
            bool cancel = false;
            if (_pointsFitStateCallback != IntPtr.Zero)
                ((delegate* unmanaged<int, double, bool*, void>)_pointsFitStateCallback)(iteration, rmsValue, &cancel);
            return cancel;
        }
    }
}
