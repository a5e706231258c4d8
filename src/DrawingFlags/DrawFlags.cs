/*
 * Bit flags, each a distinct power of two except All, so edges combine with bitwise OR.
 */
namespace DrawingFlags
{
	internal class DrawFlags
	{
		internal const int Left = 1;

		internal const int Top = 2;

		internal const int Right = 4;

		internal const int Bottom = 8;

		internal const int Center = 16;

		internal const int All = 23;
	}
}
