/*
 * Wraps a native layer pointer for managed callers. The constructor registers a managed callback
 * with the native layer so that node moves come out as NodeMoveEvent. The AddArrow overloads all
 * lead into one pinned-array call that passes the points to the native addArrow. Dispose clears
 * the held pointer.
 */
using System;
using VelvovexCAD;
using System.Drawing;
using System.Runtime.InteropServices;
using static Velvovex.CADTypes;

namespace Velvovex
{
	//############ CADLayer ############
	//########################################

	public partial class CADLayer : System.IDisposable
	{
		public delegate void NodeMoveDelegate (float x, float y, float z);

		public event NodeMoveDelegate NodeMoveEvent;

		/// <summary>
		/// Held in a field so the delegate behind the native function pointer stays reachable and
		/// is not collected while the native side may still call it.
		/// </summary>
		NodeMoveDelegate _nodeMoveEventDelegate;
		private unsafe VelvovexCAD.Layer* _nativeLayer = null;

		public unsafe CADLayer(VelvovexCAD.Layer *nativeLayer)
		{
			_nativeLayer = nativeLayer;
			_nodeMoveEventDelegate = new NodeMoveDelegate(OnNodeMoveCallback);
			_nativeLayer->setNodeMoveCallback(Marshal.GetFunctionPointerForDelegate(_nodeMoveEventDelegate));
		}

		void OnNodeMoveCallback(float x, float y, float z)
		{
			// Copying the event to a local means a handler removed between the null check and the
			// call cannot cause a null invocation.
			NodeMoveDelegate handler = NodeMoveEvent;
			if (handler != null)
				handler(x, y, z);
		}

		public int AddArrow(ref Coordinate3D[] points, Color colour, double lineWidth, MarkupPosition arrowPosition)
		{
			// Both short overloads use these defaults: head length 0.25 and head width 0.8.
			return AddArrow(ref points, colour, lineWidth, arrowPosition, 0.25, 0.8);
		}

		public int AddArrow(ref Coordinate3D start, ref Coordinate3D end, Color colour, double lineWidth, MarkupPosition arrowPosition)
		{
			return AddArrow(ref start, ref end, colour, lineWidth, arrowPosition, 0.25, 0.8);
		}

		public unsafe int AddArrow(ref Coordinate3D[] points, Color colour, double lineWidth, MarkupPosition arrowPosition, double headLength, double headWidth)
		{
			// Pinning stops the array from moving during the native call. The pointer is
			// reinterpreted as vec3_d, so the element layouts must match.
			fixed (Coordinate3D* nativePoints = points)
			{
				return _nativeLayer->addArrow((vec3_d*)nativePoints, points.Length, colour.ToArgb(), lineWidth, (int)arrowPosition, headLength, headWidth);
			}
		}

		public int AddArrow(ref Coordinate3D start, ref Coordinate3D end, Color colour, double lineWidth, MarkupPosition arrowPosition, double headLength, double headWidth)
		{
			Coordinate3D[] points = { start, end };
			return AddArrow(ref points, colour, lineWidth, arrowPosition, headLength, headWidth);
		}

		unsafe protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_nativeLayer = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
