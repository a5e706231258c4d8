/*
 * Message numbers for the combo box, each formed by adding an offset to 0x0400, the first value
 * Windows leaves free for a control's own window messages. The constants are grouped by purpose
 * rather than by offset, so the offsets run out of order, but every offset is distinct.
 */
namespace ComboMessages;

using RalreRio;

internal static class ComboMessages
{
    /// <summary>
    /// Offset zero gives the base itself. Each other constant adds its own offset, so
    /// GetCurSelMessage is 0x0400 + 0x10, which is 0x410 or 1040.
    /// </summary>
    private const int UserMessage = (0x0400 + 0x0);
    public const int GetCountMessage = (0x0400 + 0x1);
    public const int GetItemMessage = (0x0400 + 0xA);
    public const int SetItemMessage = (0x0400 + 0xB);
    public const int FindItemMessage = (0x0400 + 0xC);
    public const int ResetContentMessage = (0x0400 + 0xE);
    public const int SetCurSelMessage = (0x0400 + 0xF);
    public const int GetCurSelMessage = (0x0400 + 0x10);
    public const int SelectStringMessage = (0x0400 + 0x11);
    public const int DirMessage = (0x0400 + 0x12);
    public const int SetItemHeightMessage = (0x0400 + 0x13);
    public const int GetItemHeightMessage = (0x0400 + 0x14);

    public const int ItemAddMessage = (0x0400 + 0x2);
    public const int SetHorizontalExtentMessage = (0x0400 + 0x15);
    public const int GetHorizontalExtentMessage = (0x0400 + 0x16);
    public const int SetColumnWidthMessage = (0x0400 + 0x17);
    public const int SetTopIndexMessage = (0x0400 + 0x18);
    public const int GetTopIndexMessage = (0x0400 + 0x19);
    public const int GetItemRectMessage = (0x0400 + 0x1A);
    public const int SetLocaleMessage = (0x0400 + 0x1B);
    public const int GetLocaleMessage = (0x0400 + 0x1C);

    public const int GetTextLengthMessage = (0x0400 + 0x3);
    public const int GetTextMessage = (0x0400 + 0x4);
    public const int SetTextMessage = (0x0400 + 0x5);
    public const int ShowDropDownMessage = (0x0400 + 0x6);
    public const int GetDroppedStateMessage = (0x0400 + 0x7);
    public const int SetDroppedStateMessage = (0x0400 + 0x8);
    public const int FindStringExactMessage = (0x0400 + 0x9);
}
