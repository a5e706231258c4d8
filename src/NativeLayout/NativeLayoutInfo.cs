/*
 * Value struct holding a size, min and max rectangles, four edge values, a handle and a count.
 */
using System;

namespace NativeLayout
{
	internal struct NativeLayoutInfo
	{
		internal uint size;

		internal Events.NativeRectangle min;

		internal Events.NativeRectangle max;

		internal uint left;

		internal uint top;

		internal uint right;

		internal uint bottom;

		internal uint reserved;

		internal IntPtr handle;

		internal ushort count;
	}
}
