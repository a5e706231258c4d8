/*
 * Integer codes for control states. Several names share a value (Active and Focused 1, Pressing
 * and Checked 3, ReadOnly and Selected 11), so a code alone cannot tell those states apart.
 */
namespace RalreRio.StyleCodes {
    internal static class StateCodes {
        public const int StateNone = 0;
        public const int StateActive = 1;
        public const int StateLocked = 8;
        public const int StateHidden = 9;
        public const int StateDisabled = 10;
        public const int StateReadOnly = 11;
        public const int StateSelected = 11;
        public const int StateFocused = 1;
        public const int StateHover = 2;
        public const int StatePressing = 3;
        public const int StateChecked = 3;
        public const int StateExpanded = 4;
        public const int StateVisible = 5;
        public const int StateFrozen = 6;
        public const int StateBusy = 7;
    }
}
