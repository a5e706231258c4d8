using System;

namespace Interop
{
    internal class NativeHandles2
    {
        public NativeHandles2()
        {
        }

        static NativeHandles2()
        {
            // The pointer value -1, set once when the type is first used.
            InvalidHandle = new IntPtr(-1);
        }

        public static readonly IntPtr InvalidHandle;
    }
}
