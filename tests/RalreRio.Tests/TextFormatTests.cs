/*
 * Pins the alignment-to-flags mappings of TextFormatHelper, ContentAlignmentHelper and
 * WebBrowserEx's static helpers, including right-to-left mirroring and how values outside the
 * enums are handled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace RalreRio.Tests
{
    public class TextFormatTests
    {
        [Fact]
        public void TextFormatHelperMapsAlignmentsAndMirrorsRightToLeft()
        {
            Assert.Equal(TextFormatFlags.Right, TextFormatHelper.GetTextFormat(StringAlignment.Far));
            // An undefined StringAlignment gives WordBreak here instead of throwing, unlike
            // WebBrowserEx below.
            Assert.Equal(TextFormatFlags.WordBreak, TextFormatHelper.GetTextFormat((StringAlignment)7));
            Assert.Equal(TextFormatFlags.NoPrefix | TextFormatFlags.Bottom | TextFormatFlags.Left,
                TextFormatHelper.GetTextFormat(ContentAlignment.BottomLeft, false));
            // Right-to-left mirrors TopRight to Left. Top and Left are both zero in
            // TextFormatFlags, so this expected value equals NoPrefix alone, the same as for
            // alignment 0.
            Assert.Equal(TextFormatFlags.NoPrefix | TextFormatFlags.Top | TextFormatFlags.Left,
                TextFormatHelper.GetTextFormat(ContentAlignment.TopRight, true));
            Assert.Equal(TextFormatFlags.NoPrefix, TextFormatHelper.GetTextFormat((ContentAlignment)0, false));
        }

        [Fact]
        public void ContentAlignmentHelperTestsRowsAndColumns()
        {
            Assert.True(ContentAlignmentHelper.IsMiddleAlign(ContentAlignment.MiddleRight));
            Assert.True(ContentAlignmentHelper.IsRightAlign(ContentAlignment.MiddleRight));
            Assert.False(ContentAlignmentHelper.IsCenterAlign(ContentAlignment.MiddleRight));
            Assert.False(ContentAlignmentHelper.IsTopAlign(ContentAlignment.BottomCenter));
        }

        [Fact]
        public void WebBrowserExFormatsByRowAndRejectsUndefinedAlignments()
        {
            // WebBrowserEx adds NoPadding. Top and Left are zero, so TopLeft gives NoPadding
            // alone.
            Assert.Equal(TextFormatFlags.NoPadding | TextFormatFlags.Left,
                WebBrowserEx.GetTextFormat(ContentAlignment.TopLeft, false));
            // BottomRight mirrored in right-to-left gives Left with Bottom.
            Assert.Equal(TextFormatFlags.NoPadding | TextFormatFlags.Left | TextFormatFlags.Bottom,
                WebBrowserEx.GetTextFormat(ContentAlignment.BottomRight, true));
            Assert.Equal(TextFormatFlags.NoPadding | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                WebBrowserEx.GetTextFormat(ContentAlignment.MiddleCenter, false));
            // Both WebBrowserEx helpers throw ArgumentException for an undefined alignment.
            Assert.Throws<ArgumentException>(() => WebBrowserEx.GetTextFormat((StringAlignment)7));
            Assert.Throws<ArgumentException>(() => WebBrowserEx.GetStringFormat((StringAlignment)7));
        }
    }
}
