/*
 * Wraps a native geometry engine and passes its progress callbacks for file loading and point
 * fitting on to managed events. The constructor registers a native-signature delegate for each
 * callback. Each callback runs the managed handlers with a local cancel flag, then writes the
 * result back through the native pointer, which lets subscribers stop the operation.
 */
using System;
using System.Runtime.InteropServices;
using VelvovexCAD;
using static Velvovex.CADTypes;
namespace Velvovex 
{
	//############ GeometryEngine ############
	//########################################
	public class GeometryEngine : System.IDisposable
	{
		public unsafe delegate void FileLoadStateDelegate(CADTypes.FileLoadState loadState, int percentageComplete, bool * pCancel);
		/// <summary>
		/// The managed counterparts expose the cancel flag as ref bool, so handlers never touch the
		/// native pointer.
		/// </summary>
		public delegate void FileLoadStateDelegateManaged(CADTypes.FileLoadState loadState, int percentageComplete, ref bool Cancel);

		public event FileLoadStateDelegateManaged FileLoadStateEvent;

		public unsafe delegate void PointsFitStateDelegate(int iteration, double RMSValue, bool * pCancel);
		public delegate void PointsFitStateDelegateManaged(int iteration, double RMSValue, ref bool Cancel);

		public event PointsFitStateDelegateManaged PointsFitStateEvent;

		//Needed to maintain a strong refence to unmanaged code so the _gc_ doesn't collect it. 
		FileLoadStateDelegate _fileLoadStateDelegate;
		PointsFitStateDelegate _pointsFitStateDelegate;
		FileLoadStateDelegateManaged _fileLoadStateDelegateDeferred;

		unsafe private VelvovexCAD.GeometryEngine *_nativeCADKernel = null;
		public unsafe GeometryEngine(VelvovexCAD.GeometryEngine *nativeCADKernel)
		{
			_nativeCADKernel = nativeCADKernel;

			_fileLoadStateDelegate = new FileLoadStateDelegate(OnFileLoadStateCallback);
			_nativeCADKernel->setFileLoadStateCallback(Marshal.GetFunctionPointerForDelegate(_fileLoadStateDelegate));

			_pointsFitStateDelegate = new PointsFitStateDelegate(OnPointsFitStateCallback);
			_nativeCADKernel->setPointsFitStateCallback(Marshal.GetFunctionPointerForDelegate(_pointsFitStateDelegate));
		}

		unsafe protected virtual void Dispose(bool disposing)
		{
			if (disposing) 
			{
				_nativeCADKernel = null;
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		
		unsafe void OnFileLoadStateCallback(CADTypes.FileLoadState loadState, int percentageComplete, bool *pCancel)
		{
			// Cancel starts false, so with no subscribers the native side is told to continue. If
			// a handler sets Cancel to true at, say, 40 percent, true is written to pCancel.
			bool cancel = false;

			FileLoadStateDelegateManaged handler = FileLoadStateEvent;
			if (handler != null)
				handler(loadState, percentageComplete, ref cancel);

			*pCancel = cancel;
		}

		unsafe void OnPointsFitStateCallback(int iteration, double RMSValue, bool* pCancel)
		{
			bool cancel = false;
			// All subscribers of a multicast event share the one cancel variable, so a later
			// handler sees an earlier handler's choice and can overwrite it.
			PointsFitStateDelegateManaged handler = PointsFitStateEvent;
			if (handler != null)
				handler(iteration, RMSValue, ref cancel);

			*pCancel = cancel;
		}

	}
}
