using System.ComponentModel;
using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// Inherits Cancel from CancelEventArgs, so handlers can cancel besides setting IsValid.
    /// </summary>
    public class ValidatePasswordCharEventArgs : CancelEventArgs
    {
        private bool _isValid;
        private char _passwordChar;

        public ValidatePasswordCharEventArgs(char passwordChar) {}

        public bool IsValid
        {
            get { return true; }
            set { }
        }

        public char PasswordChar
        {
            // Always yields default(char), whatever was passed to the constructor or setter.
            get { return default(char); }
            set { }
        }
    }

    public class LineControl : Control
    {
        public LineControl() {}

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }
}
