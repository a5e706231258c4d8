/*
 * Draws bold text with the outline, double-outline and extrude strategies onto a white bitmap and
 * checks that each expected colour appears. It also checks that MeasureString reports a size that
 * grows with the text. Text is blue, Outline red and Outer green, each with one nonzero channel,
 * so Near can tell them apart by their dominant channel.
 */
using System.Drawing;
using RalreRio.Drawing;
using Xunit;

namespace RalreRio.Tests
{
    public class TextStrategyTests
    {
        private static readonly Color Text = Color.FromArgb(0, 0, 255);
        private static readonly Color Outline = Color.FromArgb(255, 0, 0);
        private static readonly Color Outer = Color.FromArgb(0, 200, 0);

        /// <summary>
        /// Each call draws "HI" at size 40 at (10,5) on a fresh 200x80 white bitmap. DrawString
        /// must return true.
        /// </summary>
        private static Bitmap Draw(TextStrategyBase strategy)
        {
            var bitmap = new Bitmap(200, 80);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                Assert.True(strategy.DrawString(g, FontFamily.GenericSansSerif, FontStyle.Bold, 40, "HI", new Point(10, 5), null));
            }
            return bitmap;
        }

        /// <summary>
        /// Whether some pixel leans clearly to the primary colour; outlines are drawn anti-aliased
        /// and partly under the fill, so their pixels are blends.
        /// </summary>
        private static bool Near(Bitmap bitmap, Color primary)
        {
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Color p = bitmap.GetPixel(x, y);
                    int[] c = { p.R, p.G, p.B };
                    // Picks the channel the primary colour uses: red if R > 0, else green if G >
                    // 0, else blue. This holds only for colours with a single nonzero channel,
                    // like the three above.
                    int i = primary.R > 0 ? 0 : primary.G > 0 ? 1 : 2;
                    // A pixel counts when that channel beats both others by more than 60. For red,
                    // (200,90,90) gives 110 and counts, while white gives 0.
                    if (c[i] - System.Math.Max(c[(i + 1) % 3], c[(i + 2) % 3]) > 60)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void StrategiesDrawTheirOutlineAndFillColours()
        {
            Assert.True(Near(Draw(new TextOutlineStrategy(Text, Outline, 1)), Text));
            // With a null fill brush only the outline is drawn, so red must still show.
            Assert.True(Near(Draw(new TextOutlineStrategy((Brush)null, Outline, 1)), Outline));

            // With widths 2 and 4, the fill and both outline colours must all be visible.
            Bitmap doubled = Draw(new TextDoubleOutlineStrategy(Text, Outline, Outer, 2, 4));
            Assert.True(Near(doubled, Text));
            Assert.True(Near(doubled, Outline));
            Assert.True(Near(doubled, Outer));

            // The extruded text must show both the fill and the second colour.
            Bitmap extruded = Draw(new ExtrudeStrategy(Text, Outline, 1, 4, 4));
            Assert.True(Near(extruded, Text));
            Assert.True(Near(extruded, Outline));
        }

        [Fact]
        public void MeasureStringGivesTheSizeOfTheDrawnText()
        {
            var strategy = new TextOutlineStrategy(Text, Outline, 1);
            float width = 0, height = 0;
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // MeasureString returns true and writes width and height through its ref
                // parameters.
                Assert.True(strategy.MeasureString(g, FontFamily.GenericSansSerif, FontStyle.Bold, 40, "HI", new Point(10, 5), null, ref width, ref height));
                float wide = 0, high = 0;
                strategy.MeasureString(g, FontFamily.GenericSansSerif, FontStyle.Bold, 40, "HIHI", new Point(10, 5), null, ref wide, ref high);
                Assert.InRange(width, 40, 100);
                Assert.InRange(height, 20, 45);
                // Doubling the text must make it more than 1.8 times wider, while the height
                // agrees to one decimal place.
                Assert.True(wide > width * 1.8);
                Assert.Equal(height, high, 1);
                // An empty string makes MeasureString return false.
                Assert.False(strategy.MeasureString(g, FontFamily.GenericSansSerif, FontStyle.Bold, 40, "", new Point(10, 5), null, ref width, ref height));
            }
        }
    }
}
