/*
 * Names the Win32 window-long indexes for the window procedure and both style words.
 */
namespace RalreRio.Constants {
	internal static class WindowLongIndex {
		public const int GwlWndProc = -4;
		public const int GwlStyle = -16;
		public const int GwlExStyle = -20;
	}
}
