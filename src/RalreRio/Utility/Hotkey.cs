using System;
using System.Windows.Forms;
using RalreRio;

namespace RalreRio.Utility
{
    [Serializable]
    public class Hotkey
    {
        /// <summary>
        /// Excluded from serialization, so a deserialized Hotkey comes back with _id zero; the Id
        /// has to be assigned again afterwards.
        /// </summary>
        [NonSerialized]
        private int _id;
        private Keys _keys;
        private ModifyKeys _modifiers;

        public Hotkey() {}

        public Hotkey(ModifyKeys modifiers, Keys keys)
        {
            _modifiers = modifiers;
            _keys = keys;
        }

        /// <summary>
        /// Two hotkeys are equal when their keys and modifiers are.
        /// </summary>
        public override bool Equals(object obj)
        {
            Hotkey other = obj as Hotkey;
            return other != null && other._keys == _keys && other._modifiers == _modifiers;
        }

        public override int GetHashCode()
        {
            return ((int)_modifiers << 16) ^ (int)_keys;
        }

        /// <summary>
        /// The modifiers and the key as they are pressed, e.g. "Ctrl + Shift + A"; without a key
        /// the text ends after the last modifier, e.g. "Ctrl + ".
        /// </summary>
        public static string GetHotKeyString(ModifyKeys modifier, Keys key)
        {
            string text = "";
            if ((modifier & ModifyKeys.Control) != 0)
            {
                text += "Ctrl + ";
            }
            if ((modifier & ModifyKeys.Shift) != 0)
            {
                text += "Shift + ";
            }
            if ((modifier & ModifyKeys.Alt) != 0)
            {
                text += "Alt + ";
            }
            if ((modifier & ModifyKeys.Win) != 0)
            {
                text += "Win + ";
            }
            return key == Keys.None ? text : text + key.ToString();
        }

        /// <summary>
        /// A hotkey needs a key besides the modifier keys.
        /// </summary>
        private bool CheckValid()
        {
            switch (_keys)
            {
                case Keys.None:
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Menu:
                case Keys.LWin:
                case Keys.RWin:
                    return false;
            }
            return true;
        }

        public override string ToString()
        {
            return GetHotKeyString(_modifiers, _keys);
        }

        internal int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool IsValidate
        {
            get { return CheckValid(); }
        }

        public Keys Keys
        {
            get { return _keys; }
            set { _keys = value; }
        }

        public ModifyKeys Modifiers
        {
            get { return _modifiers; }
            set { _modifiers = value; }
        }
    }
}
