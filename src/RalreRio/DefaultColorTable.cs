using System.Windows.Forms;
using System.Drawing;
using RalreRio.ColorManager;
using RalreRio.Globalization;

namespace RalreRio
{	
	/// <summary>
	/// Class contains default colors.
	/// </summary>
	public class DefaultColorTable : ColorTableBase
	{
		#region Private(protected) variables

		/// <summary>
		/// Base color of color table.
		/// </summary>
		protected Color _base;

		/// <summary>
		/// Fore color of color table.
		/// </summary>
		protected Color _fore;

		/// <summary>
		/// Backcolor of color table for normal state.
		/// </summary>
		protected Color _backNormal;

		/// <summary>
		/// Backcolor of color table for hover state.
		/// </summary>
		protected Color _backHover;

		/// <summary>
		/// Backcolor of color table for pressed state.
		/// </summary>
		protected Color _backPressed;

		/// <summary>
		/// Border color of color table.
		/// </summary>
		protected Color _border;

		/// <summary>
		/// Inner border color of color table.
		/// </summary>
		protected Color _innerBorder;

		/// <summary>
		/// Border buttonbox color of color table.
		/// </summary>
		protected Color _boxButtonBorder;

		/// <summary>
		/// Backcolor of color table background.
		/// </summary>
		protected Color _back;

		/// <summary>
		/// Background color of dropdown image.
		/// </summary>
		protected Color _dropDownImageBack;

		/// <summary>
		/// Separator color of color table.
		/// </summary>
		protected Color _separator;

		/// <summary>
		/// Separator shadow color of color table.
		/// </summary>
		protected Color _separatorShadow;

		/// <summary>
		/// Link color of color table.
		/// </summary>
		protected Color _linkText;

		/// <summary>
		/// Title, text color of color table when form is active.
		/// </summary>
		protected Color _captionActive;

		/// <summary>
		/// Title, text color of color table when form is not active.
		/// </summary>
		protected Color _captionDeactive;

		/// <summary>
		/// Title text color of color table.
		/// </summary>
		protected Color _captionText;

		/// <summary>
		/// Close button color of color table when form is active.
		/// </summary>
		protected Color _controlBoxActive;

		/// <summary>
		/// Close button color of color table when form is not active.
		/// </summary>
		protected Color _controlBoxDeactive;

		/// <summary>
		/// Close button color of color table when form is hovering.
		/// </summary>		
		protected Color _controlBoxHover;

		/// <summary>
		/// Close button color of color table when form is pressed.
		/// </summary>
		protected Color _controlBoxPressed;

		/// <summary>
		/// Close button color of color table for hover state.
		/// </summary>
		protected Color _controlCloseBoxHover;
		
		/// <summary>
		/// Close button color of color table when form is under visit.
		/// </summary>
		protected Color _controlCloseBoxPressed;

		/// <summary>
		/// Separator color of color table for toolstrip.
		/// </summary>
		protected Color _toolStripSeparator;

		/// <summary>
		/// Separator Shadow color of color table for toolstrip.
		/// </summary>
		protected Color _toolStripSeparatorShadow;

		/// <summary>
		/// Selected text color of color table.
		/// </summary>
		protected Color _selectedFore;

		/// <summary>
		/// Form border color of color table.
		/// </summary>
		protected Color _formBorder;

		/// <summary>
		/// Form inner border color of color table.
		/// </summary>
		protected Color _formInnerBorder;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public DefaultColorTable()
			: this(CSScanOption.StyleDefaultColor())
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>		
		public DefaultColorTable(Color baseColor)
		{
			this.Base = baseColor;
		}

		#endregion

		#region Protected

		/// <summary>
		/// 设置颜色(根据Base颜色值)。
		/// </summary>
		protected virtual void SetColorsFromBaseColor()
		{
			HSLColor hsl = new HSLColor(_base);
			_fore = ContrastColor(_base);
			_back = Lighter(hsl, 0.95);
			_backNormal = Lighter(hsl, 0.85);
			_backHover = Lighter(hsl, 0.6);
			_backPressed = Darker(hsl, 0.15);
			_border = Darker(hsl, 0.2);
			_innerBorder = Lighter(hsl, 0.9);
			_boxButtonBorder = Darker(hsl, 0.3);
			_dropDownImageBack = _base;
			_separator = Lighter(hsl, 0.7);
			_separatorShadow = Lighter(hsl, 0.97);
			_linkText = Darker(hsl, 0.3);
			_captionActive = _base;
			_captionDeactive = Lighter(hsl, 0.4);
			_captionText = ContrastColor(_base);
			_controlBoxActive = _base;
			_controlBoxDeactive = _captionDeactive;
			_controlBoxHover = Lighter(hsl, 0.25);
			_controlBoxPressed = Darker(hsl, 0.2);
			_controlCloseBoxHover = Lighter(hsl, 0.35);
			_controlCloseBoxPressed = Darker(hsl, 0.3);
			_toolStripSeparator = _separator;
			_toolStripSeparatorShadow = _separatorShadow;
			_selectedFore = ContrastColor(_backHover);
			_formBorder = Darker(hsl, 0.3);
			_formInnerBorder = Lighter(hsl, 0.5);
		}

		/// <summary>
		/// The base colour moved towards white by amount (0 to 1).
		/// </summary>
		private static Color Lighter(HSLColor hsl, double amount)
		{
			return new HSLColor(hsl.Hue, hsl.Saturation, hsl.Luminance + (1 - hsl.Luminance) * amount).Color;
		}

		/// <summary>
		/// The base colour moved towards black by amount (0 to 1).
		/// </summary>
		private static Color Darker(HSLColor hsl, double amount)
		{
			return new HSLColor(hsl.Hue, hsl.Saturation, hsl.Luminance * (1 - amount)).Color;
		}

		/// <summary>
		/// Black on light colours, white on dark ones.
		/// </summary>
		private static Color ContrastColor(Color color)
		{
			return (color.R * 299 + color.G * 587 + color.B * 114) / 1000 > 150 ? Color.Black : Color.White;
		}

		/// <summary>
		/// The colour as a table takes it for its base: opaque, compared by its ARGB value.
		/// </summary>
		public Color GetBaseColor(Color color)
		{
			return Color.FromArgb(255, color);
		}

		public override Color this[SkinColorTable key]
		{
			get
			{
				return this.Base;
			}
			set
			{
				this.Base = value;
			}
		}
		#endregion

		#region Colors

		/// <summary>
		/// Gets Backcolor of color table background.
		/// </summary>
		public virtual Color Back
		{
			// BorderedControl reads this value once, in its constructor, to set its stored base
			// BackColor.
			get
			{
				return _back;
			}
		}

		/// <summary>
		/// Gets Backcolor of color table for hover state.
		/// </summary>
		public virtual Color BackHover
		{
			// Hover, pressed and normal backgrounds each read their own field. Nothing in this
			// class derives one from another.
			get
			{
				return this._backHover;
			}
		}

		/// <summary>
		/// Gets Backcolor of color table for normal state.
		/// </summary>
		public virtual Color BackNormal
		{
			// BorderedControl.BackColor returns this value on every read, so overriding it changes
			// what callers of that property see.
			get
			{
				return _backNormal;
			}
		}

		/// <summary>
		/// Gets Backcolor of color table for pressed state.
		/// </summary>
		public virtual Color BackPressed
		{
			get
			{
				return this._backPressed;
			}
		}

		/// <summary>
		/// Sets or Gets base color of color table.
		/// </summary>
		public virtual Color Base
		{
			// Base is the only colour with a setter. Setting it derives every other colour from it
			// again.
			get
			{
				return _base;
			}
			set
			{
				_base = GetBaseColor(value);
				SetColorsFromBaseColor();
			}
		}

		/// <summary>
		/// Gets border color of color table.
		/// </summary>
		public virtual Color Border
		{
			get
			{
				return this._border;
			}
		}

		/// <summary>
		/// Gets border buttonbox color of color table.
		/// </summary>
		public Color BoxButtonBorder
		{
			// Unlike most colours here this getter is not virtual, so a subclass can change it
			// only by assigning _boxButtonBorder.
			get
			{
				return this._boxButtonBorder;
			}
		}

		/// <summary>
		/// Gets title, text color of color table when form is active.
		/// </summary>
		public virtual Color CaptionActive
		{
			// Active and inactive caption colours are separate fields. The caller chooses between
			// them by the form's state, since nothing here tracks it.
			get
			{
				return this._captionActive;
			}
		}

		/// <summary>
		/// Gets title, text color of color table when form is not active.
		/// </summary>
		public virtual Color CaptionDeactive
		{
			get
			{
				return this._captionDeactive;
			}
		}

		/// <summary>
		/// Gets title text color of color table.
		/// </summary>
		public virtual Color CaptionText
		{
			get
			{
				return _captionText;
			}
		}

		/// <summary>
		/// Gets close button color of color table when form is active.
		/// </summary>
		public virtual Color ControlBoxActive
		{
			get
			{
				return _controlBoxActive;
			}
		}

		/// <summary>
		/// Gets close button color of color table when form is not active.
		/// </summary>
		public virtual Color ControlBoxDeactive
		{
			get
			{
				return this._controlBoxDeactive;
			}
		}

		/// <summary>
		/// Gets close button color of color table when form is hovering.
		/// </summary>
		public virtual Color ControlBoxHover
		{
			get
			{
				return this._controlBoxHover;
			}
		}

		/// <summary>
		/// Gets the close button color of color table when form is pressed.
		/// </summary>
		public virtual Color ControlBoxPressed
		{
			get
			{
				return _controlBoxPressed;
			}
		}

		/// <summary>
		/// Gets the close button color of color table for hover state.
		/// </summary>
		public virtual Color ControlCloseBoxHover
		{
			// This is kept apart from ControlBoxHover, so assigning one field leaves the other
			// unchanged.
			get
			{
				return this._controlCloseBoxHover;
			}
		}

		/// <summary>
		/// Gets the close button color of color table when form is under visit.
		/// </summary>
		public virtual Color ControlCloseBoxPressed
		{
			get
			{
				return _controlCloseBoxPressed;
			}
		}

		/// <summary>
		/// Gets the background color of dropdown image.
		/// </summary>
		public virtual Color DropDownImageBack
		{
			get
			{
				return _dropDownImageBack;
			}
		}

		/// <summary>
		/// Gets the fore color of color table.
		/// </summary>
		public virtual Color Fore
		{
			// Color is a value type, so every getter hands out a copy. Changing a returned value
			// never alters the table.
			get
			{
				return _fore;
			}
		}

		/// <summary>
		/// Gets the form border color of color table.
		/// </summary>
		public virtual Color FormBorder
		{
			get
			{
				return this._formBorder;
			}
		}

		/// <summary>
		/// Gets the form inner border color of color table.
		/// </summary>
		public virtual Color FormInnerBorder
		{
			get
			{
				return this._formInnerBorder;
			}
		}

		/// <summary>
		/// Gets inner border color of color table.
		/// </summary>
		public virtual Color InnerBorder
		{
			get
			{
				return this._innerBorder;
			}
		}

		/// <summary>
		/// Gets link color of color table.
		/// </summary>
		public Color LinkText
		{
			// This getter is not virtual either, so LinkText changes only through _linkText.
			get
			{
				return this._linkText;
			}
		}

		/// <summary>
		/// Gets Selected text color of color table.
		/// </summary>
		public virtual Color SelectedFore
		{
			get
			{
				return this._selectedFore;
			}
		}

		/// <summary>
		/// Gets separator color of color table.
		/// </summary>
		public virtual Color Separator
		{
			get
			{
				return _separator;
			}
		}

		/// <summary>
		/// Gets Separator shadow color of color table.
		/// </summary>
		public virtual Color SeparatorShadow
		{
			get
			{
				return this._separatorShadow;
			}
		}

		/// <summary>
		/// Gets the separator color of color table for toolstrip.
		/// </summary>
		public virtual Color ToolStripSeparator
		{
			// This is kept apart from Separator and SeparatorShadow, so toolstrip separators can
			// differ from other separators.
			get
			{
				return _toolStripSeparator;
			}
		}

		/// <summary>
		/// Gets the separator shadow color of color table for toolstrip.
		/// </summary>
		public virtual Color ToolStripSeparatorShadow
		{
			get
			{
				return this._toolStripSeparatorShadow;
			}
		}
	}

	#endregion																					
}
