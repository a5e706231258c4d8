/*
 * Constants and a record layout for native Windows interop: a handle code, Win32 window class name
 * strings, and a notification record.
 */
using System;
using System.Runtime.InteropServices;

namespace Native
{
	internal class NativeHelpers
	{
		public const int ConsoleHandleCode = -14;
	}
}

namespace NativeClassNames
{
	internal static class ControlClassNames
	{
		public const string StaticClassName = "STATIC";
		public const string TooltipClassName = "tooltips_class32";
		public const string UpDownClassName = "msctls_updown32";
	}
}

namespace NativeNotify
{
	/// <summary>
	/// Sequential layout keeps the fields in memory in their declaration order, which is the order
	/// native code reads them in.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct NativeNotifyRecord
	{
		internal IntPtr HwndFrom;
		internal IntPtr IdFrom;
		internal int Code;
		internal int X;
		internal int Y;
		internal int Width;
		internal int Height;
	}
}
