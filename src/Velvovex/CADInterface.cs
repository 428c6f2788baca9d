/*
 * Wraps one natively allocated CAD interface object. The constructor allocates a fixed-size block
 * with the native allocator, runs the native constructor in it and keeps the resulting pointer.
 * Each Get method lazily wraps one native sub-object (geometry engine, viewer, or one of four
 * layers) in a managed object: it builds the wrapper on the first call and returns the cached one
 * after that. Dispose runs the native destructor, frees the block and clears the pointer, so a
 * second Dispose does nothing.
 */
using System;
using System.Runtime.InteropServices;
using VelvovexCAD;

namespace Velvovex
{
    public class CADInterface : IDisposable
    {
        /// <summary>
        /// Byte count passed both to the native allocation and to the matching delete; the two
        /// calls must use the same value.
        /// </summary>
        private const uint NativeCADInterfaceSize = 136u;

        private unsafe VelvovexCAD.CADInterface* _nativeCADInterface;
        
        // Holds references to .NET accessible interfaces to the CADInterface.
        private GeometryEngine _CADKernel;
        private CADViewer _CADViewer;
        private CADLayer _CADMarkup;
        private CADLayer _CADAnnotation;
        private CADLayer _CADGeneral;
        private CADLayer _CADProbeLayer;

        public CADTypes.DebugOptions DebugOptions;

        #region Constructor
        public unsafe CADInterface()
        {
            VelvovexCAD.CADInterface* allocated = (VelvovexCAD.CADInterface*)NativeMethods.@new(NativeCADInterfaceSize);
            bool completed = false;

            try
            {
                // If allocation returned null, the native constructor is not run and the pointer
                // stays null.
                _nativeCADInterface = allocated != null ? NativeMethods.ConstructCADInterface(allocated) : null;
                completed = true;
            }
            finally
            {
                // completed is set only after the native constructor returns. If it throws, the
                // raw block is freed here and the exception propagates. On success the block is
                // owned by _nativeCADInterface and freed in DESTRUCTOR.
                if (!completed)
                {
                    NativeMethods.delete(allocated, NativeCADInterfaceSize);
                }
            }

            // Every cache starts empty, and each Get method fills its own field on first use.
            _CADKernel = null;
            _CADViewer = null;
            _CADMarkup = null;
            _CADGeneral = null;
            _CADAnnotation = null;
            _CADProbeLayer = null;
        }
        #endregion

        #region Destructor

        /// <summary>
        /// The native destructor must run before delete, because delete only releases the bytes.
        /// Clearing the pointer afterwards makes repeated calls no-ops.
        /// </summary>
        private unsafe void DESTRUCTOR()
        {
            if (_nativeCADInterface != null)
            {
                _nativeCADInterface->DESTRUCTOR();
                NativeMethods.delete(_nativeCADInterface, NativeCADInterfaceSize);
                _nativeCADInterface = null;
            }
        }

        #endregion

        #region Disposal

        /// <summary>
        /// Native memory is released only on the disposing path; with false nothing happens.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DESTRUCTOR();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Later calls return the same GeometryEngine instance, so every caller shares one wrapper
        /// around the native engine pointer.
        /// </summary>
        public unsafe GeometryEngine GetCADKernel()
        {
            if (_CADKernel == null)
            {
                _CADKernel = new GeometryEngine(_nativeCADInterface->getGeometryEngine());
            }

            return _CADKernel;
        }

        public unsafe CADViewer GetCADViewer()
        {
            if (_CADViewer == null)
            {
                _CADViewer = new CADViewer(_nativeCADInterface->getCADViewer());
            }

            return _CADViewer;
        }

        /// <summary>
        /// The four layer getters follow the same create-once pattern, each with its own cache
        /// field and native accessor.
        /// </summary>
        public unsafe CADLayer GetCADMarkup()
        {
            if (_CADMarkup == null)
            {
                _CADMarkup = new CADLayer(_nativeCADInterface->getMarkup());
            }

            return _CADMarkup;
        }

        public unsafe CADLayer GetCADAnnotation()
        {
            if (_CADAnnotation == null)
            {
                _CADAnnotation = new CADLayer(_nativeCADInterface->getAnnotation());
            }

            return _CADAnnotation;
        }

        public unsafe CADLayer GetCADGeneral()
        {
            if (_CADGeneral == null)
            {
                _CADGeneral = new CADLayer(_nativeCADInterface->getGeneral());
            }

            return _CADGeneral;
        }

        public unsafe CADLayer GetCADProbeLayer()
        {
            if (_CADProbeLayer == null)
            {
                _CADProbeLayer = new CADLayer(_nativeCADInterface->getProbeLayer());
            }

            return _CADProbeLayer;
        }
    }
}
