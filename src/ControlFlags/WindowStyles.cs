/*
 * Holds integer flag constants in a class with a private constructor. Each value is a distinct
 * power of two from 1 to 2048, so any set of them can be combined with bitwise OR into one int and
 * each flag tested on its own bit.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;


namespace ControlFlags
{
    internal class WindowStyles
    {

        internal const int ReadAccess = 1;
        internal const int WriteAccess = 2;
        internal const int NoScroll = 1024;
        internal const int AutoSize = 2048;
        internal const int Bordered = 4;
        internal const int Sizable = 8;
        internal const int Movable = 16;
        internal const int Hidden = 32;
        internal const int Locked = 64;
        internal const int Transparent = 128;
        internal const int Highlighted = 256;
        internal const int Collapsed = 512;

        /// <summary>
        /// Private, so no code outside the class can create an instance; only the constants are
        /// used.
        /// </summary>
        private WindowStyles()
        {
        }

    }    
}
