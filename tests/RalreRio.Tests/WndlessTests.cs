/*
 * Exercises windowless controls drawn on skinned forms: link hit testing by real clicks, caption
 * drawing checked by screen captures, dragging the form by its caption, and the index reported
 * when a windowless control is added. Pixel positions come from AppGraphics measurements in the
 * label's font, so the tests follow the font in use rather than fixed widths.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RalreRio.Core;
using Xunit;

namespace RalreRio.Tests
{
    public class WndlessTests
    {
        [Fact]
        public void AClickOnALinkCallsItsClickAndAClickBesideItCallsNone()
        {
            var calls = new List<object>();
            var link = new LinkString { Text = "See , then ." };
            link.LinkInfos.Add(new LinkInfo { Text = "terms", Length = 4, Click = (s, arg) => calls.Add(arg), ClickDelegateArg = "terms" });
            link.LinkInfos.Add(new LinkInfo { Text = "policy", Length = 11, Click = (s, arg) => calls.Add(arg), ClickDelegateArg = "policy" });
            var label = new FormWndlessLinkStringLabel { LinkString = link, Bounds = new Rectangle(10, 40, 300, 20) };
            using (var form = new SkinForm { StartPosition = FormStartPosition.Manual, Location = new Point(60, 60), Size = new Size(400, 200) })
            {
                form.WndlessControls.Add(label);
                Ui.Show(form);
                var app = new AppGraphics(label);
                // The label starts at x = 10, so the first link is taken to begin at 10 plus the
                // width of "See ", and the second after a further "terms" and ", then ".
                int plain = app.MeasureString("See ", label.Font).Width;
                int terms = app.MeasureString("terms", label.Font).Width;
                int between = app.MeasureString(", then ", label.Font).Width;

                // y = 50 is the middle of the label's 40 to 60 band; x is the centre of the first
                // link.
                Ui.Click(form, new Point(10 + plain + terms / 2, 50));
                Assert.Equal(new object[] { "terms" }, calls);

                // Five pixels past the start of the second link, so its Click runs with "policy".
                Ui.Click(form, new Point(10 + plain + terms + between + 5, 50));
                Assert.Equal(new object[] { "terms", "policy" }, calls);

                // x = 12 falls inside "See" and the next point in the space after it; neither may
                // add a call, so the count stays 2.
                Ui.Click(form, new Point(12, 50));
                Ui.Click(form, new Point(10 + app.MeasureString("See", label.Font).Width + 2, 50));
                Assert.Equal(2, calls.Count);

                link.TextLine = 2;
                link.UseCache = false;
                label.Text = "See terms";
                label.SetClientSizeFromText(20);
                Assert.Equal(20, label.ClientSize.Height);
            }
        }

        [Fact]
        public void SetUserInfoShowsThePictureAndNamesOnTheCaption()
        {
            Color picture = Color.FromArgb(255, 0, 255);
            var avatar = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(avatar))
            {
                g.Clear(picture);
            }
            using (var form = new ZenvidexMainSkinForm { StartPosition = FormStartPosition.Manual, Location = new Point(60, 60), Size = new Size(400, 200) })
            {
                Ui.Show(form);
                Bitmap before = Ui.Capture(form);
                form.SetUserInfo(avatar, "Alice", "Wonder");
                Bitmap after = Ui.Capture(form);
                // The avatar's solid color is absent before SetUserInfo and present after; the
                // caption spans starting at x = 32 and 152 must change too.
                Assert.False(Ui.Contains(before, picture));
                Assert.True(Ui.Contains(after, picture));
                Assert.True(Differs(before, after, new Rectangle(32, 0, 100, form.CaptionHeight)));
                Assert.True(Differs(before, after, new Rectangle(152, 0, 100, form.CaptionHeight)));
            }
        }

        [Fact]
        public void TheTitleStaysBetweenTheCaptionItemsAndTheBoxesAndTheItemsDragTheForm()
        {
            using (var form = new ZenvidexMainSkinForm { StartPosition = FormStartPosition.Manual, Location = new Point(60, 60), Size = new Size(500, 200) })
            {
                form.SetUserInfo(new Bitmap(20, 20), "Alice", "Wonder");
                Ui.Show(form);
                Bitmap before = Ui.Capture(form);
                // Eighty W characters are far wider than the caption, so only the band from x =
                // 272 to 387 may change, leaving the items on the left and the boxes on the right
                // untouched.
                form.Text = new string('W', 80);
                Bitmap after = Ui.Capture(form);
                Assert.False(Differs(before, after, new Rectangle(0, 0, 272, form.CaptionHeight)));
                Assert.True(Differs(before, after, new Rectangle(272, 0, 115, form.CaptionHeight)));
                Assert.False(Differs(before, after, new Rectangle(387, 0, 113, form.CaptionHeight)));

                Point start = form.PointToScreen(new Point(50, 10));
                // Dragging from client point (50, 10) by (50, 30) must move a form placed at (60,
                // 60) to (110, 90).
                Ui.Drag(start, new Point(start.X + 50, start.Y + 30));
                Assert.Equal(new Point(110, 90), form.Location);
            }
        }

        [Fact]
        public void WndlessControlAddedReportsEachIndex()
        {
            var collection = new FormWndlessControlCollection();
            var indexes = new List<int>();
            collection.WndlessControlAdded += (s, e) => indexes.Add(e.Index);
            var first = new FormWndlessLabel();
            collection.Add(first);
            collection.Add(new FormWndlessAvatar());
            // Each Add reports the position the control took, 0 then 1, and indexing returns the
            // same instance.
            Assert.Equal(new[] { 0, 1 }, indexes);
            Assert.Same(first, collection[0]);
        }

        private static bool Differs(Bitmap a, Bitmap b, Rectangle area)
        {
            // The area must lie within both bitmaps, or GetPixel throws.
            for (int x = area.Left; x < area.Right; x++)
            {
                for (int y = area.Top; y < area.Bottom; y++)
                {
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
