/*
 * Holds a shared native handle value of -1, set once by the static constructor.
 */
using System;

namespace Interop
{
    internal class NativeHandles
    {
        public NativeHandles()
        {
        }

        static NativeHandles()
        {
            InvalidHandle = new IntPtr(-1);
        }

        public static readonly IntPtr InvalidHandle;
    }
}
