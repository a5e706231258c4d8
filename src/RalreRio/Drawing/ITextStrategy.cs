using System.Drawing;

namespace RalreRio.Drawing
{
    /// <summary>
    /// A way of drawing and measuring text: the font size it uses, the measured size, and the
    /// drawing at a point or in a rectangle.
    /// </summary>
    public interface ITextStrategy
    {
        float ChangeFontSize(float fontSize);

        bool MeasureString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Point point, StringFormat textFormat, ref float destWidth, ref float destHeight);

        bool MeasureString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Rectangle rect, StringFormat textFormat, ref float destWidth, ref float destHeight);

        bool DrawString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Point point, StringFormat textFormat);

        bool DrawString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Rectangle rect, StringFormat textFormat);
    }
}
