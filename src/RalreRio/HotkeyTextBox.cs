using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalreRio.Utility;

namespace RalreRio
{
    [ToolboxBitmap(typeof(TextBox))]
    public class HotkeyTextBox : TextBox
    {
        private bool _keyHandled;
        private Hotkey _hotkey;
        private string _noneHotKey = String.Empty;

        public HotkeyTextBox() {}

        protected override void Dispose(bool disposing)
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
        }

        protected override void OnLostFocus(EventArgs e)
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so the designer never
        /// writes this value into form code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Hotkey Hotkey
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Hidden from IntelliSense. The getter always reports true and the setter discards its
        /// value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Multiline
        {
            get { return true; }
            set { }
        }

        [DefaultValue("无")]
        public string NoneHotKey
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// Declared with new, so it hides TextBox.ReadOnly only; code holding a TextBox reference
        /// still reaches the base property.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool ReadOnly
        {
            get { return true; }
            set { }
        }
    }
}
