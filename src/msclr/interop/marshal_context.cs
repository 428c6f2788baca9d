/*
 * Ties native allocations to IDisposable objects. UnicodeStringMarshaler copies a managed string
 * into unmanaged global memory as UTF-16 and writes the pointer back to the caller.
 * NativeHandleReleaser passes its stored pointer to a native gcroot deallocator. marshal_context
 * keeps a list of such objects and disposes each disposable one when it is itself disposed, so
 * pointers handed out through its entries stay usable only until then.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    /// <summary>Represents the base of any context, including nested contexts.</summary>
    internal class context_node_base
    {
        public static bool _Needs_Context = true;
    }

    /// <summary>Automatic garbage collector for gchandle allocations</summary>
    internal class NativeHandleReleaser : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        /// <summary>
        /// GC.KeepAlive keeps this object reachable until the native call returns.
        /// </summary>
        private unsafe void deallocate()
        {
            NativeMethods._gcroot_dealloc(_ptr);
            GC.KeepAlive(this);
        }

        private void doDispose()
        {
            deallocate();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the handle; the non-disposing one goes through doDispose.
            if (disposing == true)
            {
                deallocate();
            }
            else
            {
                // not normally called - but just in case
                doDispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>Automatic garbage collector for unmanaged string allocations</summary>
    internal class UnicodeStringMarshaler : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// StringToHGlobalUni allocates a null-terminated copy, or returns IntPtr.Zero for a null
        /// string. The caller's char* then points into memory this object frees when disposed.
        /// </summary>
        public unsafe UnicodeStringMarshaler(char** _to_object, string _from_object)
        {
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)(void*)_ip;
        }

        private void doDispose()
        {
            deallocate();
        }

        /// <summary>
        /// Guards against a zero pointer and resets _ip, so disposing twice frees the memory once.
        /// </summary>
        private void deallocate()
        {
            if (_ip != IntPtr.Zero)
                Marshal.FreeHGlobal(_ip);
            _ip = IntPtr.Zero;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing == true)
            {
                deallocate();
            }
            else
            {
                // not normally called - but just in case
                deallocate();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>marshal_as_context</summary>
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        /// <summary>
        /// Entries that are not IDisposable are skipped. Clearing afterwards leaves a second
        /// Dispose with an empty list.
        /// </summary>
        private void deallocate()
        {
            foreach (object pObj in _clean_up_list)
            {
                IDisposable p = pObj as IDisposable;
                if (p != null)
                {
                    p.Dispose();
                }
            }
            _clean_up_list.Clear();
        }

        /// <summary>
        /// Nothing is released when disposing is false.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing == true)
            {
                deallocate();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class MarshalContextToken
        {
        }
    }
}
