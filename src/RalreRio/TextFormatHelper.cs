/*
 * Turns alignment settings into text-drawing formats: a StringAlignment becomes a StringFormat or
 * TextRenderer flags, and a ContentAlignment grid position is split into a vertical flag and a
 * horizontal flag. The split tests the value against the row and column masks in
 * ContentAlignmentHelper, which its static constructor builds once by OR-ing the three members of
 * each row or column. Left and right swap when right-to-left is requested.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
    public class TextFormatHelper
    {
        public static StringFormat GetStringFormat(StringAlignment textAlign)
        {
            // The caller owns the returned StringFormat, which is disposable; text that does not
            // fit is cut at a character and ends with an ellipsis.
            return new StringFormat() { Alignment = textAlign, Trimming = StringTrimming.EllipsisCharacter };
        }

        public static TextFormatFlags GetTextFormat(StringAlignment textAlign)
        {
            switch (textAlign)
            {
                case StringAlignment.Near:
                    return TextFormatFlags.Left;
                case StringAlignment.Center:
                    return TextFormatFlags.HorizontalCenter;
                case StringAlignment.Far:
                    return TextFormatFlags.Right;
            }
            // Reached only for a value outside the three enum members, such as a cast integer; no
            // horizontal flag is returned then.
            return TextFormatFlags.WordBreak;
        }

        public static TextFormatFlags GetTextFormat(ContentAlignment alignment, bool rightToleft)
        {
            // NoPrefix draws '&' literally instead of as a mnemonic underline; if a value matches
            // no branch, such as zero, that axis gets no flag.
            TextFormatFlags flags = TextFormatFlags.NoPrefix;
            if (ContentAlignmentHelper.IsTopAlign(alignment))
            {
                flags |= TextFormatFlags.Top;
            }
            else if (ContentAlignmentHelper.IsBottomAlign(alignment))
            {
                flags |= TextFormatFlags.Bottom;
            }
            else if (ContentAlignmentHelper.IsMiddleAlign(alignment))
            {
                flags |= TextFormatFlags.VerticalCenter;
            }

            if (ContentAlignmentHelper.IsLeftAlign(alignment))
            {
                // Example: MiddleLeft with rightToleft true gives NoPrefix, VerticalCenter and
                // Right, mirroring the text to the opposite edge.
                flags |= rightToleft ? TextFormatFlags.Right : TextFormatFlags.Left;
            }
            else if (ContentAlignmentHelper.IsRightAlign(alignment))
            {
                flags |= rightToleft ? TextFormatFlags.Left : TextFormatFlags.Right;
            }
            else if (ContentAlignmentHelper.IsCenterAlign(alignment))
            {
                // Centering is symmetric, so it is not swapped for right-to-left.
                flags |= TextFormatFlags.HorizontalCenter;
            }
            return flags;
        }

        public TextFormatHelper()
        {
        }
    }
}

namespace RalreRio
{
    public static class ContentAlignmentHelper
    {
        public static bool IsBottomAlign(ContentAlignment align)
        {
            // Each ContentAlignment member is a distinct bit, so a nonzero AND means the value
            // contains a bottom-row member, e.g. BottomCenter.
            return (align & BottomAlign) != 0;
        }

        public static bool IsCenterAlign(ContentAlignment align)
        {
            return (align & CenterAlign) != 0;
        }

        public static bool IsLeftAlign(ContentAlignment align)
        {
            return (align & LeftAlign) != 0;
        }

        public static bool IsMiddleAlign(ContentAlignment align)
        {
            return (align & MiddleAlign) != 0;
        }

        public static bool IsRightAlign(ContentAlignment align)
        {
            return (align & RightAlign) != 0;
        }

        public static bool IsTopAlign(ContentAlignment align)
        {
            return (align & TopAlign) != 0;
        }

        public static readonly ContentAlignment BottomAlign;
        public static readonly ContentAlignment CenterAlign;
        public static readonly ContentAlignment LeftAlign;
        public static readonly ContentAlignment MiddleAlign;
        public static readonly ContentAlignment RightAlign;
        public static readonly ContentAlignment TopAlign;

        /// <summary>
        /// The six masks are set here before any Is method can read them; each is the union of one
        /// row or column.
        /// </summary>
        static ContentAlignmentHelper()
        {
            TopAlign = ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight;
            MiddleAlign = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
            BottomAlign = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;
            LeftAlign = ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft;
            CenterAlign = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
            RightAlign = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
        }
    }
}
