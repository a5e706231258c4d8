/*
 * Two independent sets of codes: edit modes numbered 1 to 4, and notification codes counting up
 * from 0x00010000, so NotifySelect is 0x00010003, or 65539.
 */
namespace Win32Notify;

using RalreRio;

internal static class NotifyCodes
{
    public const int ModeInsert = 1;
    public const int ModeDelete = 2;
    public const int ModeUpdate = 3;
    public const int ModeSelect = 4;

    public const int NotifyChanged = 0x00010000;
    public const int NotifyDropDown = 0x00010001;
    public const int NotifyCloseUp = 0x00010002;
    public const int NotifySelect = 0x00010003;
    public const int NotifyDoubleClick = 0x00010004;
}
