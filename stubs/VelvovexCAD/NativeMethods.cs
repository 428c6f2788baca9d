// Stand-in for the native Velvovex CAD engine: its memory and construction entry points.
using System;
using System.Runtime.InteropServices;

public static unsafe class NativeMethods
{
    public static void* @new(uint size)
    {
        return NativeMemory.Alloc(size);
    }

    public static void delete(void* block, uint size)
    {
        NativeMemory.Free(block);
    }

    public static VelvovexCAD.CADInterface* ConstructCADInterface(VelvovexCAD.CADInterface* block)
    {
        *block = default;
        return block;
    }

    /// <summary>
    /// The pointer is the value of the GCHandle that a native object keeps to reach managed data.
    /// </summary>
    public static void _gcroot_dealloc(sbyte* handle)
    {
        if (handle != null)
            GCHandle.FromIntPtr((IntPtr)handle).Free();
    }
}
