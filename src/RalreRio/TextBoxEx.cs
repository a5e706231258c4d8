/*
 * Extends the Windows Forms text box; its handle and visibility overrides only call the base, and
 * Dispose runs once.
 */
using System;
using System.Windows.Forms;

namespace RalreRio
{
    public class TextBoxEx : TextBox
    {
        public TextBoxEx()
        {
        }
        
        // Protect against repeated calls
        protected override void Dispose(bool disposing)
        {
            if (!disposed) {
                // Set before the base call, so a re-entrant call during base disposal also skips.
                disposed = true;
                base.Dispose(disposing);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);            
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        private bool disposed;
        private ItemRenderer renderer;
    }
}
