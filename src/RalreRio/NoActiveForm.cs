using System;
using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// Borderless form that is shown without taking activation. While it is visible, every left
    /// mouse-down of the application reaches OnFilterMessgaeMouseDown, which by default hides the
    /// form when the pointer is outside it.
    /// </summary>
    public class NoActiveForm : Form
    {
        private readonly MouseDownFilter _filter;
        private IntPtr _baseHandle;

        public NoActiveForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            _filter = new MouseDownFilter(this);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// The handle of the shown form; setting it starts the mouse-down filter.
        /// </summary>
        protected IntPtr BaseHandle
        {
            get { return _baseHandle; }
            set
            {
                if (_baseHandle == IntPtr.Zero)
                {
                    Application.AddMessageFilter(_filter);
                }
                _baseHandle = value;
            }
        }

        protected virtual void OnFilterMessgaeMouseDown()
        {
            if (!RectangleToScreen(ClientRectangle).Contains(MousePosition))
            {
                Hide();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && IsHandleCreated)
            {
                this.BaseHandle = this.Handle;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.RemoveMessageFilter(_filter);
            }
            base.Dispose(disposing);
        }

        private class MouseDownFilter : IMessageFilter
        {
            private const int WM_LBUTTONDOWN = 0x201;
            private const int WM_NCLBUTTONDOWN = 0xA1;
            private readonly NoActiveForm _owner;

            public MouseDownFilter(NoActiveForm owner)
            {
                _owner = owner;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_NCLBUTTONDOWN) && _owner.Visible)
                {
                    _owner.OnFilterMessgaeMouseDown();
                }
                return false;
            }
        }
    }
}
