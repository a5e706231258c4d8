using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio.Drawing
{
    /// <summary>
    /// Base for text drawing strategies; subclasses must supply both DrawString overloads and may
    /// override measuring and font sizing.
    /// </summary>
    public abstract class TextStrategyBase : ITextStrategy
    {
        #region ctor

        /// <summary>
        /// The thickness is kept in a protected field for subclasses; the base class itself never
        /// reads it.
        /// </summary>
        protected TextStrategyBase(int thickness)
        {
            _thickness = thickness;
        }

        #endregion ctor

        protected int _thickness;

        /// <summary>
        /// Method for changing font size.
        /// </summary>
        /// <param name="fontSize">Original font size.</param>
        /// <returns>Changed font size.</returns>
        public virtual float ChangeFontSize(float fontSize)
        {
            // By default the size passes through unchanged, e.g. 9.75 stays 9.75.
            return fontSize;
        }
        /// <summary>
        /// Method for measuring text.
        /// </summary>
        /// <param name="graphics">Graphics object.</param>
        /// <param name="fontFamily">FontFamily for use.</param>
        /// <param name="fontStyle">Font style.</param>
        /// <param name="fontSize">Font size.</param>
        /// <param name="text">Text to measure.</param>
        /// <param name="point">Point where the text should be drawn.</param>
        /// <param name="textFormat">StringFormat for use.</param>
        /// <param name="destWidth">Destinated text width - for returning.</param>
        /// <param name="destHeight">Desrinated text height - for returning.</param>
        /// <returns>Returns True when measuring is successful.</returns>
        public virtual bool MeasureString(Graphics graphics, FontFamily fontFamily, 
            FontStyle fontStyle, float fontSize, string text, Point point, StringFormat textFormat, 
            ref float destWidth, ref float destHeight)
        {
            // The text is laid out as a path, and its bounds are the measured size.
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(text, fontFamily, (int)fontStyle, fontSize, point, textFormat);
                return TryMeasureGraphicsPath(graphics, path, ref destWidth, ref destHeight);
            }
        }
        /// <summary>
        /// Method for measuring text.
        /// </summary>
        /// <param name="graphics">Graphics object.</param>
        /// <param name="fontFamily">FontFamily for use.</param>
        /// <param name="fontStyle">Font style.</param>
        /// <param name="fontSize">Font size.</param>
        /// <param name="text">Text to measure.</param>
        /// <param name="rect">Rectangle where the text should be drawn.</param>
        /// <param name="textFormat">StringFormat for use.</param>
        /// <param name="destWidth">Destinated text width - for returning.</param>
        /// <param name="destHeight">Desrinated text height - for returning.</param>
        /// <returns>Returns True when measuring is successful.</returns>
        public virtual bool MeasureString(Graphics graphics, FontFamily fontFamily, 
            FontStyle fontStyle, float fontSize, string text, Rectangle rect, StringFormat textFormat, 
            ref float destWidth, ref float destHeight)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(text, fontFamily, (int)fontStyle, fontSize, rect, textFormat);
                return TryMeasureGraphicsPath(graphics, path, ref destWidth, ref destHeight);
            }
        }
        /// <summary>
        /// Drawing string at specific point.
        /// </summary>
        /// <param name="graphics">Graphics object.</param>
        /// <param name="fontFamily">FontFamily for text.</param>
        /// <param name="fontSize">Font size.</param>
        /// <param name="text">Drawed text.</param>
        /// <param name="point">Point where the text should be drawn.</param>
        /// <param name="textFormat">StringFormat for use.</param>
        /// <returns>Returns True when drawing is successful.</returns>
        public abstract bool DrawString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Point point, StringFormat textFormat);
        /// <summary>
        /// Drawing string at specific area.
        /// </summary>
        /// <param name="graphics">Graphics object.</param>
        /// <param name="fontFamily">FontFamily for use</param>
        /// <param name="fontSize">Font size.</param>
        /// <param name="text">Drawed text.</param>
        /// <param name="rect">Rectangle where the text should be drawn.</param>
        /// <param name="textFormat">StringFormat for use.</param>
        /// <returns>Returns True when drawing is successful.</returns>
        public abstract bool DrawString(Graphics graphics, FontFamily fontFamily, 
            FontStyle fontStyle, float fontSize, string text, Rectangle rect, 
            StringFormat textFormat);
        /// <summary>
        /// Method for measuring a graphics path.
        /// </summary>
        /// <returns>Returns True when measuring is successful.</returns>
        protected bool TryMeasureGraphicsPath(Graphics graphics, GraphicsPath path, ref float width, ref float height)
        {
            // An empty path measures nothing and leaves width and height as they were.
            if (path.PointCount == 0)
            {
                return false;
            }
            RectangleF bounds = path.GetBounds();
            width = bounds.Width;
            height = bounds.Height;
            return true;
        }
    }
}
