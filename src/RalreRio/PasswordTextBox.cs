/*
 * A masking text box that keeps the typed password out of the visible text. Each accepted key
 * press is stored in a private position-to-character map, while the base text only ever shows one
 * mask character per stored character. Paste shortcuts, the IME and the Delete key are turned off,
 * and the caret is held at the end. These limits mean characters can only be appended or removed
 * from the end. GetHashPassword puts the stored characters back together once the minimum length
 * is met. It lets an EncryptPassword handler supply the value that is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
	[ToolboxBitmap(typeof(TextBox))]
	public class PasswordTextBox : TextBox
	{
		private char passwordChar;

		/// <summary>
		/// Keys stay contiguous from 0 to Count-1, because characters are only added at key Count
		/// and removed at key Count-1. GetHashPassword relies on this when it reads them by index.
		/// </summary>
		private Dictionary<int, char> passwordChars;

		private int passwordMaxLen;

		private int passwordMinLen;

		/// <summary>
		/// Keys into the base Events list for the two custom events.
		/// </summary>
		private static readonly object EventEncryptPassword = new object();

		private static readonly object EventValidatePasswordChar = new object();

		public event EncryptPasswordEventHandler EncryptPassword
		{
			add
			{
				base.Events.AddHandler(EventEncryptPassword, value);
			}
			remove
			{
				base.Events.RemoveHandler(EventEncryptPassword, value);
			}
		}

		public event ValidatePasswordCharEventHandler ValidatePasswordChar
		{
			add
			{
				base.Events.AddHandler(EventValidatePasswordChar, value);
			}
			remove
			{
				base.Events.RemoveHandler(EventValidatePasswordChar, value);
			}
		}

		/// <summary>
		/// Without shortcuts, Ctrl+V and the context menu cannot put text into base.Text outside
		/// OnKeyPress, which would leave the mask and the stored characters out of step.
		/// </summary>
		public PasswordTextBox()
		{
			this.passwordChars = new Dictionary<int, char>();
			this.passwordChar = '*';
			this.passwordMaxLen = 16;
			this.passwordMinLen = 6;
			base.ShortcutsEnabled = false;
			base.ImeMode = ImeMode.Disable;
		}

		[DefaultValue(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShortcutsEnabled
		{
			get
			{
				return base.ShortcutsEnabled;
			}
			set
			{
				base.ShortcutsEnabled = value;
			}
		}

		/// <summary>
		/// Hides the real text: the getter returns an empty string and the setter does nothing, so
		/// code using this type sees neither the mask nor the password.
		/// </summary>
		[DefaultValue("")]
		public new string Text
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public bool IsEmptyPassword
		{
			get
			{
				// The mask length always equals the stored character count, so this reflects the
				// password itself.
				return base.Text.Length == 0;
			}
		}

		[DefaultValue('*')]
		public new char PasswordChar
		{
			get
			{
				return this.passwordChar;
			}
			set
			{
				this.passwordChar = value;
				// Redraws the existing mask with the new character. For example, 3 stored
				// characters and '#' give "###".
				base.Text = new string(value, this.passwordChars.Count);
			}
		}

		/// <summary>
		/// Enforced only as keys are typed, so lowering it does not trim characters already stored.
		/// </summary>
		[DefaultValue(16)]
		public int PasswordMaxLen
		{
			get
			{
				return this.passwordMaxLen;
			}
			set
			{
				this.passwordMaxLen = value;
			}
		}

		[DefaultValue(6)]
		public int PasswordMinLen
		{
			get
			{
				return this.passwordMinLen;
			}
			set
			{
				this.passwordMinLen = value;
			}
		}

		/// <summary>
		/// Both accessors force the base value back to Disable, and any assigned value is ignored.
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			get
			{
				return ImeMode.Disable;
			}
		}

		[DefaultValue(ImeMode.Disable)]
		public new ImeMode ImeMode
		{
			get
			{
				if (base.ImeMode != ImeMode.Disable)
				{
					base.ImeMode = ImeMode.Disable;
				}
				return ImeMode.Disable;
			}
			set
			{
				if (base.ImeMode != ImeMode.Disable)
				{
					base.ImeMode = ImeMode.Disable;
				}
			}
		}

		/// <summary>
		/// Rejects control characters such as Enter or Tab. Backspace is handled before this check
		/// is reached.
		/// </summary>
		private bool IsValidPasswordChar(char keyChar)
		{
			return !char.IsControl(keyChar);
		}

		protected virtual void OnEncryptPassword(EncryptPasswordEventArgs e)
		{
			EncryptPasswordEventHandler handler = base.Events[EventEncryptPassword] as EncryptPasswordEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			base.SelectionStart = base.TextLength;
			base.SelectionLength = 0;
		}

		/// <summary>
		/// Delete produces no KeyPress, so without suppression it would edit base.Text directly and
		/// leave the stored characters unchanged.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Delete)
			{
				e.Handled = (e.SuppressKeyPress = true);
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// Stops the base TextBox from inserting the typed character; this method writes the
			// mask itself.
			e.Handled = true;
			if (e.KeyChar == '\b')
			{
				if (this.passwordChars.Count > 0)
				{
					this.passwordChars.Remove(this.passwordChars.Count - 1);
					base.Text = new string(this.passwordChar, this.passwordChars.Count);
				}
			}
			else if (this.passwordChars.Count < this.passwordMaxLen && this.IsValidPasswordChar(e.KeyChar))
			{
				// Handlers of ValidatePasswordChar may still keep the character out.
				ValidatePasswordCharEventArgs args = new ValidatePasswordCharEventArgs(e.KeyChar);
				this.OnValidatePasswordChar(args);
				if (args.IsValid && !args.Cancel)
				{
					// For example, after "ab" the count is 2, so 'c' goes in at key 2 and the mask
					// becomes "***".
					this.passwordChars[this.passwordChars.Count] = e.KeyChar;
					base.Text = new string(this.passwordChar, this.passwordChars.Count);
				}
			}
			// Replacing base.Text moves the caret, so it is put back at the end.
			base.SelectionStart = base.TextLength;
			base.SelectionLength = 0;
		}

		protected virtual void OnValidatePasswordChar(ValidatePasswordCharEventArgs e)
		{
			ValidatePasswordCharEventHandler handler = base.Events[EventValidatePasswordChar] as ValidatePasswordCharEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		public new void Clear()
		{
			this.passwordChars.Clear();
			// Both parts are cleared; base.Clear alone would leave the stored characters behind.
			base.Clear();
		}

		public string GetHashPassword()
		{
			// Below the minimum this returns an empty string. For example, with a minimum of 6,
			// five typed characters give "".
			if (this.passwordChars.Count > 0 && this.passwordChars.Count >= this.PasswordMinLen)
			{
				char[] array = new char[this.passwordChars.Count];
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = this.passwordChars[i];
				}
				// An EncryptPassword handler may give the value to return in place of the password.
				EncryptPasswordEventArgs args = new EncryptPasswordEventArgs(new string(array));
				this.OnEncryptPassword(args);
				return args.EncryptPassword.Length > 0 ? args.EncryptPassword : args.Password;
			}
			return "";
		}

		/// <summary>
		/// Checks a given string, not the control's content. With limits of 6 and 16, "abc" fails
		/// and any 6 to 16 character string passes.
		/// </summary>
		public bool IsValidPassword(string password)
		{
			return !string.IsNullOrEmpty(password) && password.Length >= this.PasswordMinLen && password.Length <= this.PasswordMaxLen;
		}
	}
}
