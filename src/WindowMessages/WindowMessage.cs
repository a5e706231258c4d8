using System;
namespace WindowMessages
{
    /// <summary>
    /// Win32 window message numbers. They are compile-time constants, so every use is baked into
    /// the calling code at build time. A changed value only reaches callers after they are rebuilt.
    /// </summary>
    internal static class WindowMessage
    {
        public const int Null = 0;
        public const int Create = 1;
        public const int SetText = 12;
        public const int Paste = 770;
        public const int HotKey = 786;
        public const int Print = 791;
        public const int PrintClient = 792;
        public const int ThemeChanged = 794;
        public const int GetText = 13;
        public const int GetTextLength = 14;
        public const int Paint = 15;
        public const int Close = 16;
        public const int Quit = 18;
        public const int EraseBackground = 20;
        public const int SysColorChange = 21;
        public const int ShowWindow = 24;
        public const int ActivateApp = 28;
        public const int Destroy = 2;
        public const int SetCursor = 32;
        public const int MouseActivate = 33;
        public const int GetMinMaxInfo = 36;
        public const int SetFont = 48;
        public const int WindowPosChanging = 70;
        public const int WindowPosChanged = 71;
        public const int Notify = 78;
        public const int ContextMenu = 123;
        public const int StyleChanging = 124;
        public const int StyleChanged = 125;
        public const int Move = 3;
        public const int DisplayChange = 126;
        public const int GetIcon = 127;
        public const int SetIcon = 128;
        public const int NcCreate = 129;
        public const int NcDestroy = 130;
        public const int NcCalcSize = 131;
        /// <summary>
        /// Win32 expects a hit-test code such as those in ItemHitInfo's callers in reply to this
        /// message, rather than zero. Zero means the point is in no part of the window.
        /// </summary>
        public const int NcHitTest = 132;
        public const int NcPaint = 133;
        public const int NcActivate = 134;
        public const int GetDialogCode = 135;
        public const int Size = 5;
        public const int SyncPaint = 136;
        /// <summary>
        /// The non-client mouse block, 160 to 169, mirrors the client block 512 to 521 at an offset
        /// of 352. For example, NcLButtonDown 161 + 352 = 513, which is LButtonDown.
        /// </summary>
        public const int NcMouseMove = 160;
        public const int NcLButtonDown = 161;
        public const int NcLButtonUp = 162;
        public const int NcLButtonDblClk = 163;
        public const int NcRButtonDown = 164;
        public const int NcRButtonUp = 165;
        public const int NcRButtonDblClk = 166;
        public const int NcMButtonDown = 167;
        public const int NcMButtonUp = 168;
        public const int Activate = 6;
        public const int NcMButtonDblClk = 169;
        /// <summary>
        /// Keyboard messages start at 256 (0x100). KeyDown, KeyUp and Char are consecutive.
        /// </summary>
        public const int KeyDown = 256;
        public const int KeyUp = 257;
        public const int Char = 258;
        public const int Command = 273;
        public const int SysCommand = 274;
        public const int Timer = 275;
        public const int HScroll = 276;
        public const int VScroll = 277;
        public const int InitMenu = 278;
        public const int SetFocus = 7;
        public const int InitMenuPopup = 279;
        public const int MenuSelect = 287;
        public const int MenuChar = 288;
        public const int EnterIdle = 289;
        public const int MenuRButtonUp = 290;
        public const int MenuDrag = 291;
        public const int MenuGetObject = 292;
        public const int UninitMenuPopup = 293;
        public const int MenuCommand = 294;
        public const int ChangeUIState = 295;
        public const int SetRedraw = 11;
        public const int UpdateUIState = 296;
        public const int QueryUIState = 297;
        public const int CtlColorScrollBar = 311;
        /// <summary>
        /// Client mouse messages start at 512 (0x200). LButtonDown through MButtonDblClk, 513 to
        /// 521, follow one per number.
        /// </summary>
        public const int MouseMove = 512;
        /// <summary>
        /// This shares the value 512 with MouseMove. A switch cannot use both as case labels,
        /// because the compiler rejects duplicate cases.
        /// </summary>
        public const int MouseMoveLegacy = 512;
        public const int LButtonDown = 513;
        public const int LButtonUp = 514;
        public const int LButtonDblClk = 515;
        public const int RButtonDown = 516;
        public const int RButtonUp = 517;
        public const int Enable = 10;
        public const int RButtonDblClk = 518;
        public const int MButtonDown = 519;
        public const int MButtonUp = 520;
        public const int MButtonDblClk = 521;
        /// <summary>
        /// MouseWheel is 522 (0x20A), and the X buttons follow it from 523 to 525.
        /// </summary>
        public const int MouseWheel = 522;
        public const int XButtonDown = 523;
        public const int XButtonUp = 524;
        public const int XButtonDblClk = 525;
        public const int ExitMenuLoop = 530;
        public const int NextMenu = 531;
        /// <summary>
        /// This shares the value 11 with SetRedraw, so comparing against either name matches the
        /// same message.
        /// </summary>
        public const int SetRedrawAlias = 11;
        public const int Sizing = 532;
        public const int CaptureChanged = 533;
        public const int Moving = 534;
        public const int MdiActivate = 546;
        public const int EnterSizeMove = 561;
        public const int ExitSizeMove = 562;
        /// <summary>
        /// MouseHover is 673 (0x2A1) and MouseLeave is 675 (0x2A3). Windows only sends these after
        /// a window has asked to track the mouse.
        /// </summary>
        public const int MouseLeave = 675;
        public const int Message673 = 673;
        public const int MouseHover = 673;
        public const int NcMouseLeave = 674;
    }
}
