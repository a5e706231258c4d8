/*
 * A WebBrowser subclass whose additions are static helpers that turn string and content alignments
 * into TextFormatFlags for TextRenderer, or into StringFormat flags for GDI+ drawing. The
 * ContentAlignment overload reduces its input to a StringAlignment and reuses the StringAlignment
 * overload for the horizontal part.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio {
    public class WebBrowserEx : WebBrowser{
        public static TextFormatFlags GetTextFormat(StringAlignment textAlign) {
            // Every result has NoPadding and VerticalCenter; a value outside the three members
            // throws ArgumentException.
            switch (textAlign) {
                case StringAlignment.Near:
                    return TextFormatFlags.NoPadding | TextFormatFlags.Left | TextFormatFlags.VerticalCenter;

                case StringAlignment.Center:
                    return TextFormatFlags.NoPadding | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

                case StringAlignment.Far:
                    return TextFormatFlags.NoPadding | TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
            }

            throw new ArgumentException("Undefined enumeration.", "textAlign");
        }

        /// <summary>
        /// Converts the specified content alignment to the appropriate text format.
        /// </summary>
        /// <param name="alignment">The System.Drawing.ContentAlignment.</param>
        /// <returns>The appropriate System.Windows.Forms.TextFormatFlags.</returns>
        public static TextFormatFlags GetTextFormat(ContentAlignment alignment, bool rightToleft) {
            StringAlignment horizontalTextAlignment;
            // The horizontal side is read from the enum name, so TopLeft, MiddleLeft and
            // BottomLeft all count as Left; right-to-left swaps Left and Right.
            if (alignment.ToString().Contains("Left")) {
                horizontalTextAlignment = rightToleft ? StringAlignment.Far : StringAlignment.Near;
            } else if (alignment.ToString().Contains("Right")) {
                horizontalTextAlignment = rightToleft ? StringAlignment.Near : StringAlignment.Far;
            } else {
                horizontalTextAlignment = StringAlignment.Center;
            }
            // VerticalCenter is removed so top-aligned values end with neither VerticalCenter nor
            // Bottom, which TextRenderer treats as top. Example: BottomRight with rightToleft true
            // gives Left | Bottom | NoPadding.
            TextFormatFlags flags = GetTextFormat(horizontalTextAlignment) & ~TextFormatFlags.VerticalCenter;
            switch (alignment) {
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleRight:
                    return flags | TextFormatFlags.VerticalCenter;

                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomRight:
                    return flags | TextFormatFlags.Bottom;
            }

            return flags;
        }

        public static StringFormat GetStringFormat(StringAlignment textAlign) {
            switch (textAlign) {
                case StringAlignment.Near:
                    // All three use vertical, non-wrapping text; Center and Far add NoClip, and
                    // Far also reads right to left. Only flags are set, so Alignment stays at its
                    // default, and each call returns a new StringFormat for the caller to dispose.
                    return new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.DirectionVertical);

                case StringAlignment.Center:
                    return new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.DirectionVertical | StringFormatFlags.NoClip);
                case StringAlignment.Far: {
                        StringFormat form = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.DirectionVertical | StringFormatFlags.NoClip);
                        form.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                        return form;
                    }
            }

            throw new ArgumentException("Undefined enumeration.", "textAlign");
        }

        public WebBrowserEx() {
        }
    }
}
