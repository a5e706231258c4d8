/*
 * Two 32-bit signed coordinates, marshalled as 4-byte integers for COM and native calls.
 */
namespace RalreRio.Win32.Com
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public struct tagPOINT
    {
        [MarshalAs(UnmanagedType.I4)]
        public int X;
        [MarshalAs(UnmanagedType.I4)]
        public int Y;
    }
}
