/*
 * A read-only text box that records a key combination as the user presses it and shows it as text.
 * OnKeyDown suppresses typing, converts the event's modifier flags with GetModifiers, and either
 * stores a complete Hotkey through the Hotkey property or shows only the modifiers held so far.
 * The _keyHandled flag carries the outcome of the last key-down to OnKeyUp and OnLostFocus, which
 * call ShowHotkey to put back the stored hotkey's text, or the NoneHotKey placeholder, after an
 * unfinished press.
 */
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
        /// <summary>
        /// True when the last key-down cleared or completed a hotkey; false means the box is only
        /// showing modifiers and must be redrawn later.
        /// </summary>
        private bool _keyHandled;
        private Hotkey _hotkey;
        private string _noneHotKey = String.Empty;

        public HotkeyTextBox()
        {
            _noneHotKey = "无";
            // Text is never typed by the user; every change comes from ShowHotkey or OnKeyDown.
            base.ReadOnly = true;
            base.Text = _noneHotKey;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps only Control, Shift and Alt, so the Win flag is never set from keyboard input here.
        /// </summary>
        private static ModifyKeys GetModifiers(Keys modifiers)
        {
            ModifyKeys result = ModifyKeys.None;
            if ((modifiers & Keys.Control) != 0)
            {
                result |= ModifyKeys.Control;
            }
            if ((modifiers & Keys.Shift) != 0)
            {
                result |= ModifyKeys.Shift;
            }
            if ((modifiers & Keys.Alt) != 0)
            {
                result |= ModifyKeys.Alt;
            }
            return result;
        }

        /// <summary>
        /// Shows the keys as they are pressed; a key besides the modifiers completes the hotkey.
        /// Back or Delete alone clears it. No key is typed into the box.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // SuppressKeyPress also stops the matching KeyPress, so no character reaches the text.
            e.Handled = e.SuppressKeyPress = true;
            ModifyKeys modifiers = GetModifiers(e.Modifiers);
            // Only a bare Back or Delete clears the hotkey; Ctrl+Back, for example, falls through
            // and is recorded as a hotkey.
            if ((e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) && modifiers == ModifyKeys.None)
            {
                this.Hotkey = null;
                _keyHandled = true;
                return;
            }
            // Holding Ctrl alone gives KeyCode ControlKey, which IsValidate rejects, so the box
            // shows "Ctrl + " until another key arrives.
            Hotkey pressed = new Hotkey(modifiers, e.KeyCode);
            _keyHandled = pressed.IsValidate;
            if (_keyHandled)
            {
                this.Hotkey = pressed;
            }
            else
            {
                base.Text = Hotkey.GetHotKeyString(modifiers, Keys.None);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Waits until every modifier is released; letting go of Shift while Ctrl is still held
            // keeps the partial text.
            if (!_keyHandled && e.Modifiers == Keys.None)
            {
                this.ShowHotkey();
            }
        }

        /// <summary>
        /// An unfinished hotkey is dropped when focus leaves.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (!_keyHandled)
            {
                this.ShowHotkey();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        private void ShowHotkey()
        {
            base.Text = _hotkey != null ? _hotkey.ToString() : _noneHotKey;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Hotkey Hotkey
        {
            get { return _hotkey; }
            set
            {
                // An invalid hotkey is stored as null, so the getter returns either null or a
                // valid hotkey.
                _hotkey = value != null && value.IsValidate ? value : null;
                this.ShowHotkey();
            }
        }

        /// <summary>
        /// Hidden from IntelliSense. A hotkey box is one line, so the setter discards its value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Multiline
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Matches the constructor's value, so the designer does not write the default back into
        /// generated code.
        /// </summary>
        [DefaultValue("无")]
        public string NoneHotKey
        {
            get { return _noneHotKey; }
            set
            {
                _noneHotKey = value;
                this.ShowHotkey();
            }
        }

        [Browsable(false)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool ReadOnly
        {
            get { return base.ReadOnly; }
            set { base.ReadOnly = value; }
        }
    }
}
