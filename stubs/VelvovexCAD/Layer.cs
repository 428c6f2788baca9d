// Stand-in for the native Velvovex CAD engine: a layer that keeps the items drawn on it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VelvovexCAD
{
    /// <summary>
    /// An arrow as the layer received it; Colour is the ARGB value.
    /// </summary>
    public record Arrow(vec3_d[] Points, int Colour, double LineWidth, int Position, double HeadLength, double HeadWidth);

    public unsafe struct Layer
    {
        private IntPtr _items;
        private IntPtr _nodeMoveCallback;

        private List<Arrow> Items
        {
            get
            {
                if (_items == IntPtr.Zero)
                    _items = GCHandle.ToIntPtr(GCHandle.Alloc(new List<Arrow>()));
                return (List<Arrow>)GCHandle.FromIntPtr(_items).Target;
            }
        }

        /// <summary>
        /// Returns the new arrow's id; ids start at 1.
        /// </summary>
        public int addArrow(vec3_d* points, int count, int colour, double lineWidth, int position, double headLength, double headWidth)
        {
            Items.Add(new Arrow(new ReadOnlySpan<vec3_d>(points, count).ToArray(), colour, lineWidth, position, headLength, headWidth));
            return Items.Count;
        }

        public Arrow getArrow(int id)
        {
            return Items[id - 1];
        }

        public void setNodeMoveCallback(IntPtr callback)
        {
            _nodeMoveCallback = callback;
        }

        /// <summary>
        /// Host side: a user drags a node of this layer to x, y, z.
        /// </summary>
        public void moveNode(float x, float y, float z)
        {
            if (_nodeMoveCallback != IntPtr.Zero)
                ((delegate* unmanaged<float, float, float, void>)_nodeMoveCallback)(x, y, z);
        }

        public void DESTRUCTOR()
        {
            NativeMethods._gcroot_dealloc((sbyte*)_items);
            _items = IntPtr.Zero;
        }
    }
}
