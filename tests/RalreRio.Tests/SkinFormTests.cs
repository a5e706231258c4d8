/*
 * Tests the skinned forms: MessageBoxEx's result, default focus and layout under a temporarily
 * changed style; SkinForm's control-box buttons and caption dragging; DialogSkinForm without a
 * maximize button; FormEx's region following a new size; and NoActiveForm hiding on an outside
 * click. The control-box buttons are not child controls but entries in WndlessControls, so they
 * are found by BoxStyle and clicked at the centre of their Bounds.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalreRio.Tests
{
    public class SkinFormTests
    {
        /// <summary>
        /// Returns the one button with the given style; Single throws if there is none or more than
        /// one.
        /// </summary>
        private static FormWndlessBoxButton Box(SkinForm form, ControlBoxStyle style)
        {
            return form.WndlessControls.OfType<FormWndlessBoxButton>().Single(b => b.BoxStyle == style);
        }

        /// <summary>
        /// Integer division gives the centre: (10,20,31,11) gives (25,25).
        /// </summary>
        private static Point Centre(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        [Fact]
        public void MessageBoxExReturnsTheClickedButtonAndFocusesTheDefaultOne()
        {
            string focused = null;
            string caption = null;
            Control icon = null, prompt = null;
            Size client = Size.Empty;
            // The renderer is captured after switching style, so the check after Show proves the
            // dialog left the shared renderer as it found it.
            RendererManager.SetStyle(SkinStyle.Styler);
            RendererBase renderer = RendererManager.Renderer;
            // MessageBoxEx.Show blocks in a modal loop, so this timer ticks inside that loop. Each
            // tick returns early until the dialog is open, then stops the timer, records the
            // dialog's state and clicks Cancel.
            var timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                MessageBoxEx box = Application.OpenForms.OfType<MessageBoxEx>().FirstOrDefault();
                if (box == null)
                {
                    return;
                }
                timer.Stop();
                focused = box.ActiveControl?.Text;
                caption = box.Text;
                icon = box.Controls.OfType<PictureBox>().Single();
                prompt = box.Controls.OfType<Label>().Single();
                client = box.ClientSize;
                Button cancel = box.Controls.OfType<Button>().Single(b => b.Text == "&Cancel");
                Ui.ClickLater(cancel, new Point(cancel.Width / 2, cancel.Height / 2));
            };
            timer.Start();
            // Five repeats give a prompt long enough to wrap, which the last assertion checks as a
            // height above two lines.
            string text = string.Concat(Enumerable.Repeat("Save the changes made to the document? ", 5));
            DialogResult result = MessageBoxEx.Show(text, "Editor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            timer.Dispose();
            Assert.Same(renderer, RendererManager.Renderer);
            RendererManager.SetStyle(SkinStyle.Default);
            Assert.Equal(DialogResult.Cancel, result);
            // Button2 of YesNoCancel is No, so No must hold focus.
            Assert.Equal("&No", focused);
            Assert.Equal("Editor", caption);
            // The icon sits at least 24 px down, the client area is at most 640 wide, and the
            // prompt wraps while staying inside the client width.
            Assert.True(icon.Top >= 24);
            Assert.True(client.Width <= 640);
            Assert.True(prompt.Height > 2 * prompt.Font.Height && prompt.Right <= client.Width);
        }

        [Fact]
        public void ControlBoxClosesAndMinimizesTheForm()
        {
            var form = new SkinForm { Text = "Skinned", StartPosition = FormStartPosition.Manual, Location = new Point(60, 60), Size = new Size(400, 300) };
            Ui.Show(form);
            // Clicking the centre of the Minimize button minimizes the form.
            Ui.Click(form, Centre(Box(form, ControlBoxStyle.Minimize).Bounds));
            Assert.Equal(FormWindowState.Minimized, form.WindowState);
            form.WindowState = FormWindowState.Normal;
            // With MaximizeBox off, the maximize button hides and Minimize moves next to Close,
            // its right edge on Close's left edge.
            form.MaximizeBox = false;
            Ui.Pump();
            Assert.False(Box(form, ControlBoxStyle.Maximize).Visible);
            Assert.Equal(Box(form, ControlBoxStyle.Close).Bounds.Left, Box(form, ControlBoxStyle.Minimize).Bounds.Right);

            bool closed = false;
            form.FormClosed += delegate { closed = true; };
            // Clicking Close must both raise FormClosed and dispose the form.
            Ui.Click(form, Centre(form.WndlessControls.OfType<FormWndlessBoxButton>().Single(b => b.BoxStyle == ControlBoxStyle.Close).Bounds));
            Assert.True(closed);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void DialogSkinFormHasNoMaximizeBox()
        {
            using (var dialog = new DialogSkinForm())
            {
                Assert.False(Box(dialog, ControlBoxStyle.Maximize).Visible);
                Assert.True(Box(dialog, ControlBoxStyle.Close).Visible);
            }
        }

        [Fact]
        public void DraggingTheCaptionMovesTheForm()
        {
            using (var form = new SkinForm { StartPosition = FormStartPosition.Manual, Location = new Point(60, 60), Size = new Size(300, 200) })
            {
                Ui.Show(form);
                // (40,10) lies in the caption. Dragging 50 right and 30 down moves the form from
                // (60,60) to (110,90).
                Point start = form.PointToScreen(new Point(40, 10));
                Ui.Drag(start, new Point(start.X + 50, start.Y + 30));
                Assert.Equal(new Point(110, 90), form.Location);
            }
        }

        [Fact]
        public void FormExTakesANewSizeAndItsRegionFollows()
        {
            using (var form = new FormEx { StartPosition = FormStartPosition.Manual, Location = new Point(60, 60) })
            {
                Ui.Show(form);
                // A size set after showing must stick, and the region's bounds must follow it to
                // 320x180.
                form.Size = new Size(320, 180);
                Assert.Equal(new Size(320, 180), form.Size);
                using (Graphics g = form.CreateGraphics())
                {
                    Assert.Equal(new Rectangle(0, 0, 320, 180), Rectangle.Round(form.Region.GetBounds(g)));
                    // The corner (0,0) is outside the region while the centre (160,90) is inside,
                    // so the region is cut at the corners.
                    Assert.False(form.Region.IsVisible(0, 0));
                    Assert.True(form.Region.IsVisible(160, 90));
                }
            }
        }

        [Fact]
        public void NoActiveFormHidesOnAClickOutsideIt()
        {
            var other = new Button { Location = new Point(300, 250) };
            using (Form owner = Ui.Show(other))
            using (var popup = new NoActiveForm { Location = new Point(80, 80), Size = new Size(100, 60) })
            {
                // The popup stays visible after a click inside it and hides after a click on a
                // button in another form.
                popup.Show();
                Ui.Pump();
                Ui.Click(popup, new Point(50, 30));
                Assert.True(popup.Visible);
                Ui.Click(other, new Point(5, 5));
                Assert.False(popup.Visible);
            }
        }
    }
}
