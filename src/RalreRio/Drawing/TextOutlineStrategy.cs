/*
 * Draws text as a vector outline with an optional fill, laid out at a point or inside a rectangle.
 * Both DrawString overloads turn the string into a GraphicsPath, stroke it with a round-joined
 * 1-pixel pen in the outline colour, then fill it. Which constructor ran decides the fill: a solid
 * brush made from the text colour, the caller's brush, or none.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalreRio.Drawing
{
	public class TextOutlineStrategy : TextStrategyBase
	{
		/// <summary>
		/// Set only by the colour constructor; it makes the solid-colour fill win over _textBrush.
		/// </summary>
		protected bool _isDrawColorText = false;

		protected Color _outlineColor = Color.Black;

		/// <summary>
		/// The brush belongs to the caller and this class never disposes it; when it is null and no
		/// colour was given, only the outline is drawn.
		/// </summary>
		protected Brush _textBrush = null;

		protected Color _textColor = Color.Black;

		public TextOutlineStrategy(Color textColor, Color outlineColor, int thickness)
			: base(thickness)
		{
			this._textColor = textColor;
			this._outlineColor = outlineColor;
			this._isDrawColorText = true;
		}

		public TextOutlineStrategy(Brush textBrush, Color outlineColor, int thickness)
			: base(thickness)
		{
			this._textBrush = textBrush;
			this._outlineColor = outlineColor;
		}

		public override bool DrawString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Point point, StringFormat textFormat)
		{
			// Pen, path and the fill brush of the color branch are disposed on exit.
			using (Pen pen = new Pen(this._outlineColor, 1f))
			{
				using (GraphicsPath graphicsPath = new GraphicsPath())
				{
					pen.LineJoin = LineJoin.Round;
					// Changes smoothing on the caller's Graphics without restoring it, so later
					// drawing on that Graphics stays anti-aliased.
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					graphicsPath.AddString(text, fontFamily, (int)fontStyle, fontSize, point, textFormat);
					// The stroke comes before the fill, so the fill covers the inner half of the
					// outline.
					graphics.DrawPath(pen, graphicsPath);
					if (this._isDrawColorText)
					{
						using (SolidBrush brush = new SolidBrush(this._textColor))
						{
							graphics.FillPath(brush, graphicsPath);
						}
					}
					else if (this._textBrush != null)
					{
						graphics.FillPath(this._textBrush, graphicsPath);
					}
					// Returns true on both fill branches and when there is no fill.
					return true;
				}
			}
		}

		/// <summary>
		/// Same steps as the point overload, except that AddString lays the text out inside rect,
		/// so the alignment and wrapping in textFormat apply within it.
		/// </summary>
		public override bool DrawString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Rectangle rect, StringFormat textFormat)
		{
			using (Pen pen = new Pen(this._outlineColor, 1f))
			{
				using (GraphicsPath graphicsPath = new GraphicsPath())
				{
					pen.LineJoin = LineJoin.Round;
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					graphicsPath.AddString(text, fontFamily, (int)fontStyle, fontSize, rect, textFormat);
					graphics.DrawPath(pen, graphicsPath);
					if (this._isDrawColorText)
					{
						using (SolidBrush brush = new SolidBrush(this._textColor))
						{
							graphics.FillPath(brush, graphicsPath);
						}
					}
					else if (this._textBrush != null)
					{
						graphics.FillPath(this._textBrush, graphicsPath);
					}
					return true;
				}
			}
		}
	}
}
