/*
 * Holds integer state codes; Hot, Checked and Focused all equal 1, and the three pressed names
 * equal 2.
 */
namespace ButtonStates
{
	internal class ButtonState
	{
		internal const int Normal = 0;

		internal const int Disabled = 3;

		internal const int Hot = 1;

		internal const int Pressed = 2;

		internal const int Checked = 1;

		internal const int CheckedPressed = 2;

		internal const int Focused = 1;

		internal const int FocusedPressed = 2;

		private ButtonState()
		{
		}
	}
}
