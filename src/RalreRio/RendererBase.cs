using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
	/// <summary>
	/// Paints framed boxes with a drop-down button, and grid cell backgrounds, in the colours of a
	/// table; the colours are read at each paint, so a changed table shows on the next paint.
	/// </summary>
	public abstract class RendererBase
	{
		private readonly DefaultColorTable _colorTable;
		private readonly RendererStyle _style;

		protected RendererBase(DefaultColorTable colorTable)
		{
			_colorTable = colorTable;
			_style = new RendererStyle(colorTable);
		}

		public DefaultColorTable ColorTable
		{
			get { return _colorTable; }
		}

		public RendererStyle Style
		{
			get { return _style; }
		}

		public virtual void Paint(ControlState state, Graphics graphics, Rectangle bounds, bool focused, Rectangle buttonRect)
		{
			bool disabled = (state & ControlState.Disable) != 0;
			using (SolidBrush back = new SolidBrush(disabled ? SystemColors.Control : Color.White))
			{
				graphics.FillRectangle(back, bounds);
			}
			if (buttonRect.Width > 0 && buttonRect.Height > 0)
			{
				Color buttonBack = (state & ControlState.Pressed) != 0 ? _colorTable.BackPressed
					: (state & ControlState.Hover) != 0 ? _colorTable.BackHover : _colorTable.BackNormal;
				using (SolidBrush brush = new SolidBrush(buttonBack))
				{
					graphics.FillRectangle(brush, buttonRect);
				}
				// A downward arrow, 7 pixels wide, in the middle of the button.
				int x = buttonRect.X + (buttonRect.Width - 7) / 2;
				int y = buttonRect.Y + (buttonRect.Height - 4) / 2;
				using (Brush glyph = CreateGlyphBrush())
				{
					graphics.FillPolygon(glyph, new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
				}
			}
			Color border = disabled ? SystemColors.ControlDark
				: (focused || state != ControlState.Normal) ? _colorTable.Base : _colorTable.Border;
			using (Pen pen = new Pen(border))
			{
				graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			}
		}

		public virtual void PaintBackground(DataGridViewCellPaintingEventArgs e)
		{
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			using (SolidBrush brush = new SolidBrush(selected ? _colorTable.BackHover : _colorTable.Back))
			{
				e.Graphics.FillRectangle(brush, e.CellBounds);
			}
		}

		protected virtual Brush CreateGlyphBrush()
		{
			return new SolidBrush(_colorTable.Fore);
		}
	}

	/// <summary>
	/// The renderer's style settings for the items it paints.
	/// </summary>
	public class RendererStyle
	{
		private readonly ButtonColors _button;

		internal RendererStyle(DefaultColorTable colorTable)
		{
			_button = new ButtonColors(colorTable);
		}

		public ButtonColors ButtonStyle()
		{
			return _button;
		}
	}

	/// <summary>
	/// A button's colours; an unset colour follows the table.
	/// </summary>
	public class ButtonColors
	{
		private readonly DefaultColorTable _colorTable;
		private Color _backColor;
		private Color _fontColor;

		internal ButtonColors(DefaultColorTable colorTable)
		{
			_colorTable = colorTable;
		}

		public Color BackColor
		{
			get { return _backColor.IsEmpty ? _colorTable.Base : _backColor; }
			set { _backColor = value; }
		}

		public Color FontColor
		{
			get { return _fontColor.IsEmpty ? _colorTable.CaptionText : _fontColor; }
			set { _fontColor = value; }
		}
	}
}
