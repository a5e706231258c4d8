/*
 * Shows a modal message box with the standard WinForms MessageBox Show overloads, built on
 * DialogSkinForm. Every overload fills in the missing arguments and calls the six-argument Show.
 * That method creates a fresh instance inside a using block, runs the private ShowDialog and
 * returns the chosen DialogResult. ShowDialog sets the prompt text, fills the m_Button array from
 * the button set, loads the icon, adds the buttons to the form and then lays everything out. The
 * m_Button array is shared state: one ShowButton overload fills it, and the other overload and
 * InitLayouts read it.
 */
using System; 
using System.Drawing; 
using System.Windows.Forms;

namespace RalreRio
{
    public class MessageBoxEx : DialogSkinForm
	{
		#region field
		/// <summary>
		/// Holds up to three buttons, shown left to right in slot order. Unused slots stay null,
		/// and every loop over the array skips them.
		/// </summary>
		Button[] m_Button = new Button[3];
		static readonly int WIDTH_MIN = 240;
		#endregion

		#region control
		Label m_Prompt;
		PictureBox picIcon;	 
		#endregion 

		/// <summary>
		/// The constructor is private, so instances come only from the static Show methods, and
		/// each instance shows one dialog.
		/// </summary>
		private MessageBoxEx()
		{  
			this.Icon = null;
			ShowIcon = false;
			// Scaling is off, so the fixed pixel offsets used in InitLayouts are not rescaled.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			InitializeControls();
		} 
		protected override void Dispose(bool disposing)
		{
			// SetIcon creates a new bitmap through ToBitmap for each box, so that image is
			// disposed here. Without an icon there is no image to dispose.
			if (disposing && picIcon.Image != null)
			{
				picIcon.Image.Dispose();
			}
			base.Dispose(disposing);
		}  
		#region InitializeControls()

		/// <summary>
		/// Initialize form layout
		/// </summary>
		private void InitializeControls()
		{
			m_Prompt = new Label();
			m_Prompt.AutoSize = true;
			m_Prompt.Top = 27;
			m_Prompt.Left = 20;   
			this.Controls.Add(m_Prompt);

			picIcon = new PictureBox();   
			picIcon.Left = 20;
			picIcon.Top = 13;   
			picIcon.SizeMode = PictureBoxSizeMode.AutoSize;
			this.Controls.Add(this.picIcon);
		} 
	#endregion

	#region private Show(IWin32Window Owner, string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
	/// <summary> 
	/// Build and show the message box
	/// </summary>
	/// <param name="Owner"></param>
	/// <param name="Text"></param>
	/// <param name="Caption"></param>
	/// <param name="Buttons"></param>
	/// <param name="Icon"></param>
	/// <param name="DefaultButton"></param>
	private void ShowDialog(IWin32Window Owner, string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
	{
		LocText(Text, Icon); 
		ShowButton(Buttons, DefaultButton); 
		SetIcon(Icon);
		ShowButton(Owner);
		// Layout runs last because it sizes the form from the prompt text and icon already set,
		// and it positions the buttons already created.
		InitLayouts();

		StartPosition = FormStartPosition.CenterScreen;
		Style = base.SkinStyle; 
		this.Text = Caption; 
		// This is the base Form.ShowDialog, which blocks until the dialog ends. The static Show
		// then reads the result from DialogResult.
		ShowDialog(Owner);
	}  
	#region ButtonEx LoadButton(string Text, DialogResult Result)
	private ButtonEx LoadButton(string Text, DialogResult Result)
	{
		ButtonEx button = new ButtonEx();
		button.Text = Text;  
		button.DialogResult = Result; 
		button.Click += new EventHandler(button_Click);  

		return button;
	}
	private void button_Click(object sender, EventArgs e)
	{
		// Copies the clicked button's result to the form, which ends the modal loop. The cast
		// works because m_Button is typed Button, so ButtonEx must derive from Button.
		this.DialogResult = ((Button)sender).DialogResult;
	}
	#endregion

	#region Show button
	private void ShowButton(IWin32Window Owner)
	{
		for (int i = 0; i < 3; i++)
		{
			if (m_Button[i] != null)
			{
				this.Controls.Add(m_Button[i]);		 
			}
		}
	}
	#endregion 
	#endregion

	#region private Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
	/// <summary> 
	/// Creates the buttons.
	/// </summary>
	/// <param name="Buttons">The buttons.</param>
	private void ShowButton(MessageBoxButtons Buttons, MessageBoxDefaultButton DefaultButton)
	{  
		// Any button set not matched here leaves every slot null, so the dialog shows no buttons.
		switch (Buttons)
		{
			case MessageBoxButtons.OK:
				m_Button[0] = LoadButton("&OK", DialogResult.OK);
				break;
			case MessageBoxButtons.OKCancel:
				m_Button[0] = LoadButton("&OK", DialogResult.OK);
				m_Button[1] = LoadButton("&Cancel", DialogResult.Cancel);
				break;
			case MessageBoxButtons.YesNo:
				m_Button[0] = LoadButton("&Yes", DialogResult.Yes);
				m_Button[1] = LoadButton("&No", DialogResult.No);
				break;
			case MessageBoxButtons.AbortRetryIgnore:
				m_Button[0] = LoadButton("&Abort", DialogResult.Abort);
				m_Button[1] = LoadButton("&Retry", DialogResult.Retry);
				m_Button[2] = LoadButton("&Ignore", DialogResult.Ignore);
				break;
			case MessageBoxButtons.YesNoCancel:
				m_Button[0] = LoadButton("&Yes", DialogResult.Yes);
				m_Button[1] = LoadButton("&No", DialogResult.No);
				m_Button[2] = LoadButton("&Cancel", DialogResult.Cancel);
				break;
			case MessageBoxButtons.RetryCancel:
				m_Button[0] = LoadButton("&Retry", DialogResult.Retry);
				m_Button[1] = LoadButton("&Cancel", DialogResult.Cancel);
				break;
		}

		foreach (Button button in m_Button)
		{
			if (button != null)
			{
				// MessageBoxDefaultButton values are multiples of 256 (Button1 0, Button2 256,
				// Button3 512), so shifting right by 8 gives the slot, and Button2 gives 1. The
				// check does not depend on the loop variable. A default that points at an empty
				// slot, such as Button3 with OKCancel, changes no TabIndex.
				int index = (int)DefaultButton >> 8;
				if ((index < 3) && (m_Button[index] != null))
				{
					m_Button[index].TabIndex = 0;
					break;
				}
			}
		}
	}
	#endregion

	#region private void ShowIcon(MessageBoxIcon Style)
	/// <summary> 
	/// Set the message box icon
	/// </summary>
	/// <param name="Style">The message box icon</param>
	private void SetIcon(MessageBoxIcon Style)
	{
		// Error and Stop share Hand's value, Warning shares Exclamation's and Information shares
		// Asterisk's, so those values match here too. None leaves the picture box without an
		// image.
		switch (Style)
		{
			case MessageBoxIcon.Hand:
				picIcon.Image = SystemIcons.Error.ToBitmap();
				break;
			case MessageBoxIcon.Question:
				picIcon.Image = SystemIcons.Question.ToBitmap();
				break;
			case MessageBoxIcon.Exclamation:
				picIcon.Image = SystemIcons.Warning.ToBitmap();
				break;
			case MessageBoxIcon.Asterisk:
				picIcon.Image = SystemIcons.Information.ToBitmap();
				break;
		}
	} 
	#endregion
	#region private Show(string Text, MessageBoxIcon Icon)
	/// <summary>
	/// Set the text to display in the MessageBox.
	/// </summary>
	/// <param name="Text">Text</param>
	/// <param name="Icon">Icon</param>
	private void LocText(string Text, MessageBoxIcon Icon)
	{ 
		m_Prompt.Text = Text;  
	}
#endregion

	/// <summary>
	/// ActiveForm is the application's currently active form, used as the owner. It is null when no
	/// form of the application is active.
	/// </summary>
	public static new DialogResult Show(string text) { return Show(ActiveForm, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1); }
	public static new DialogResult Show(string text, string caption) { return Show(ActiveForm, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1); }
	public static new DialogResult Show(IWin32Window owner, string text) { return Show(owner, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1); }
	public static new DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return Show(ActiveForm, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1); }
	public static new DialogResult Show(IWin32Window owner, string text, string caption) { return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1); }
	public static new DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return Show(ActiveForm, text, caption, buttons, icon, MessageBoxDefaultButton.Button1); }
	public static new DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1); }
	public static new DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return Show(ActiveForm, text, caption, buttons, icon, defaultButton); }
	public static new DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1); }
	public static new DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
	{
		// Disposing after DialogResult has been read also releases the icon bitmap through the
		// Dispose override.
		using (MessageBoxEx box = new MessageBoxEx())
		{
			box.ShowDialog(owner, text, caption, buttons, icon, defaultButton);
			return box.DialogResult;
		}
	}

	/// <summary>
	/// With one screen the limit is a fixed 640 x 480. With several screens it takes the smallest
	/// working-area width and the smallest height separately; for example, 1920 x 1040 and 1280 x
	/// 984 give 1280 x 984.
	/// </summary>
	protected Size MaxSize
	{
		get
		{
			Screen[] screens = Screen.AllScreens;
			if (screens.Length == 1)
			{
				return new Size(640, 480);
			}
			Rectangle workingArea = screens[0].WorkingArea;
			int width = workingArea.Width;
			int height = workingArea.Height;
			foreach (Screen screen in screens)
			{
				workingArea = screen.WorkingArea;
				if (workingArea.Width < width)
				{
					width = workingArea.Width;
				}
				if (workingArea.Height < height)
				{
					height = workingArea.Height;
				}
			}
			return new Size(width, height);
		}
	}
	#region
	private void InitLayouts()
	{
		// These positions replace those set in InitializeControls, below the caption; the label
		// takes the size of its text wrapped to keep the dialog within MaxSize.
		picIcon.Left = 10;
		picIcon.Top = this.CaptionHeight + 10;
		m_Prompt.Left = 45;
		m_Prompt.Top = 35;
		m_Prompt.AutoSize = false;
		// A maximum height of 0 means no height limit, so only the width is capped. With one
		// screen the cap is 640 - 45 - 20 = 575 pixels, and longer text wraps.
		m_Prompt.MaximumSize = new Size(this.MaxSize.Width - m_Prompt.Left - 20, 0);
		m_Prompt.Size = m_Prompt.GetPreferredSize(m_Prompt.MaximumSize);

		// The client area is at least 400 x 100 and otherwise grows to fit the prompt and the
		// icon; a prompt ending at right 300 and bottom 48 still gives 400 x 100.
		SetClientSizeCore(Math.Max(400, m_Prompt.Right + 20), Math.Max(100, Math.Max(m_Prompt.Bottom, picIcon.Bottom) + 45));
		// Buttons are placed right to left from slot 2 down, 80 pixels apart, starting 90 pixels
		// from the right edge and 35 from the bottom. With a 400-wide client, OKCancel puts Cancel
		// at x 310 and OK at x 230.
		int x = this.ClientSize.Width - 90;
		int y = this.ClientSize.Height - 35;
		for (int i = 2; i >= 0; i--)
		{
			if (m_Button[i] != null)
			{
				Button button = m_Button[i];
				button.Location = new Point(x, y);
				x -= 80;
			}
		}

	}
	#endregion
    }
}
