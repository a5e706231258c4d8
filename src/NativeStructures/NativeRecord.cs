/*
 * Holds two integer coordinates, five pointer-sized values and a nested rectangle in one value
 * type.
 */
namespace NativeStructures
{
    internal struct NativeRecord
    {
        internal NativeRecord(int size) : this()
        {
        }

        public int Left;
        public int Top;
        public System.IntPtr Handle;
        public System.IntPtr Parent;
        public Events.NativeRectangle Info;
        public System.IntPtr Flags;
        public System.IntPtr Extra;
        public System.IntPtr Context;
    }
}
