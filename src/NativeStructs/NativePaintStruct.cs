/*
 * Value struct of a NativeNotification field, three pointer-sized fields, an erase flag, reserved
 * pointer.
 */
using System;

namespace NativeStructs
{
	internal struct NativePaintStruct
	{
		internal NativeNotification hdc;

		internal IntPtr left;

		internal IntPtr top;

		internal IntPtr right;

		internal int erase;

		internal IntPtr reserved;
	}
}
