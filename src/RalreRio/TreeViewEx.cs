/*
 * Tree view that keeps the native control's drawing while running on the UserPaint path. OnPaint
 * asks the default window procedure to print the client area into the paint device context, then
 * raises Paint. Outside the designer, when the handle is created or visibility changes, it turns
 * on the native double-buffer extended style and pushes BackColor to the native control.
 */
namespace RalreRio
{
    using RalreRio.Win32.Com;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using WindowMessages;

    public class TreeViewEx : TreeView
    {
        private const int TV_FIRST = 0x1100;
        private const int TVM_SETBKCOLOR = TV_FIRST + 29;
        private const int TVM_SETEXTENDEDSTYLE = TV_FIRST + 44;
        private const int TVS_EX_DOUBLEBUFFER = 4;
        private const int PRF_CLIENT = 4;
        private bool useNativeStyles;
        private ItemRenderer renderer;

        public TreeViewEx()
        {
            base.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.Initialize();
        }

        private void Initialize()
        {
            this.renderer = new ItemRenderer();
            ItemHeight = 20;
            ShowLines = false;
            this.useNativeStyles = true;
        }

        /// <summary>
        /// Messages go straight to DefWndProc, so they reach the native control without passing
        /// through WndProc; a handle is required, hence the early return. TVM_SETEXTENDEDSTYLE
        /// takes the mask in wParam and the style bits in lParam.
        /// </summary>
        private void UpdateNativeStyles()
        {
            if (!base.IsHandleCreated)
            {
                return;
            }
            Message styleMessage = Message.Create(base.Handle, TVM_SETEXTENDEDSTYLE, new IntPtr(TVS_EX_DOUBLEBUFFER), new IntPtr(TVS_EX_DOUBLEBUFFER));
            base.DefWndProc(ref styleMessage);
            Message colorMessage = Message.Create(base.Handle, TVM_SETBKCOLOR, IntPtr.Zero, new IntPtr(ColorTranslator.ToWin32(base.BackColor)));
            base.DefWndProc(ref colorMessage);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!DesignMode && this.useNativeStyles)
            {
                this.UpdateNativeStyles();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (base.GetStyle(ControlStyles.UserPaint))
            {
                // GetHdc locks the Graphics, so the device context must be released before
                // base.OnPaint lets Paint handlers draw on top.
                IntPtr hdc = e.Graphics.GetHdc();
                Message printMessage = Message.Create(base.Handle, WindowMessage.PrintClient, hdc, new IntPtr(PRF_CLIENT));
                base.DefWndProc(ref printMessage);
                e.Graphics.ReleaseHdc(hdc);
            }
            base.OnPaint(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!DesignMode && this.useNativeStyles)
            {
                this.UpdateNativeStyles();
            }
        }
    }
}
