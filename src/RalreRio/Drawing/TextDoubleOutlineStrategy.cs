/*
 * Draws text as a GraphicsPath with two outline rings and a fill. The public DrawString overloads
 * turn the text into a path, placed either at a point or inside a rectangle, and pass it to the
 * private DrawString. They return false if any step throws and dispose the path in every case. The
 * constructor chosen decides the fill: the colour constructor sets _isDrawColorText and fills with
 * _textColor, while the brush constructor fills with _textBrush.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalreRio.Drawing
{
    public class TextDoubleOutlineStrategy : TextStrategyBase
    {
        /// <summary>
        /// True only when the colour constructor was used; a solid fill with _textColor then wins
        /// over _textBrush.
        /// </summary>
        protected bool _isDrawColorText;
        protected Color _outlineColor1;
        protected Color _outlineColor2;
        /// <summary>
        /// The caller supplies this brush, and this class never disposes it.
        /// </summary>
        protected Brush _textBrush;
        protected Color _textColor;
        protected int _thickness1;
        protected int _thickness2;

        public TextDoubleOutlineStrategy(Color textColor, Color outlineColor1, Color outlineColor2, int thickness1, int thickness2)
            : base(thickness1)
        {
            this._textColor = textColor;
            this._outlineColor1 = outlineColor1;
            this._outlineColor2 = outlineColor2;
            this._thickness1 = thickness1;
            this._thickness2 = thickness2;
            this._isDrawColorText = true;
        }

        public TextDoubleOutlineStrategy(Brush textBrush, Color outlineColor1, Color outlineColor2, int thickness1, int thickness2)
            : base(thickness1)
        {
            this._textBrush = textBrush;
            this._outlineColor1 = outlineColor1;
            this._outlineColor2 = outlineColor2;
            this._thickness1 = thickness1;
            this._thickness2 = thickness2;
        }

        public override bool DrawString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Point point, StringFormat textFormat)
        {
            GraphicsPath path = null;
            try
            {
                path = new GraphicsPath();
                if (textFormat == null)
                {
                    // A null format becomes GenericTypographic, which adds no extra padding around
                    // the glyphs.
                    textFormat = StringFormat.GenericTypographic;
                }
                // AddString takes the style as an int, so the FontStyle flags are cast.
                path.AddString(text, fontFamily, (int)fontStyle, fontSize, point, textFormat);
                this.DrawString(graphics, path);
                return true;
            }
            catch
            {
                // Any exception from building or drawing the path yields false instead of
                // propagating.
                return false;
            }
            finally
            {
                if (path != null)
                {
                    path.Dispose();
                }
            }
        }

        public override bool DrawString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Rectangle rect, StringFormat textFormat)
        {
            GraphicsPath path = null;
            try
            {
                path = new GraphicsPath();
                if (textFormat == null)
                {
                    textFormat = StringFormat.GenericTypographic;
                }
                path.AddString(text, fontFamily, (int)fontStyle, fontSize, rect, textFormat);
                this.DrawString(graphics, path);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (path != null)
                {
                    path.Dispose();
                }
            }
        }


        /// <summary>
        /// Draws the outer outline, then the inner one over it, then the fill.
        /// </summary>
        void DrawString(Graphics graphics, GraphicsPath path)
        {
            // The smoothing mode is set on the caller's Graphics and remains set after return.
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The outer pen is centred on the path like the inner one. Example: thickness1 4 and
            // thickness2 2 give a 6-pixel pen, so it reaches 1 pixel beyond the inner pen on each
            // side.
            using (Pen outer = new Pen(this._outlineColor2, this._thickness1 + this._thickness2))
            {
                // Round joins stop sharp corners from forming spikes in the wide pen.
                outer.LineJoin = LineJoin.Round;
                graphics.DrawPath(outer, path);
            }
            using (Pen inner = new Pen(this._outlineColor1, this._thickness1))
            {
                inner.LineJoin = LineJoin.Round;
                graphics.DrawPath(inner, path);
            }
            // The fill is drawn last and covers the inner half of both outlines.
            if (this._isDrawColorText)
            {
                using (SolidBrush brush = new SolidBrush(this._textColor))
                {
                    graphics.FillPath(brush, path);
                }
            }
            else if (this._textBrush != null)
            {
                graphics.FillPath(this._textBrush, path);
            }
        }
    }
}
