/*
 * Two small Windows Forms types: event arguments that carry a candidate password character plus a
 * validity flag a handler may change, and a control that draws a horizontal separator line.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
    public class ValidatePasswordCharEventArgs : CancelEventArgs
    {
        private bool _isValid;
        private char _passwordChar;

        public ValidatePasswordCharEventArgs(char passwordChar)
        {
            _passwordChar = passwordChar;
            _isValid = true;
        }

        /// <summary>
        /// True until a handler rejects the character.
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        public char PasswordChar
        {
            get { return _passwordChar; }
            set { _passwordChar = value; }
        }
    }

    /// <summary>
    /// A separator: a line across its middle in ForeColor.
    /// </summary>
    public class LineControl : Control
    {
        public LineControl()
        {
            // Without this, a height change would not repaint, and the line would stay at the old
            // middle.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            using (Pen pen = new Pen(ForeColor))
            {
                // Integer division: a control 5 pixels high draws the line at y = 2.
                e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
            }
        }
    }
}
