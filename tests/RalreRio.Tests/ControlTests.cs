/*
 * Shows three custom controls on a form, drives them with mouse and keyboard input, and checks
 * their state and painted pixels. The controls are CheckBoxEx with its static text-format mapping,
 * WatermarkTextBox with its hint and a ToolTip shared with another control, and
 * LoadingControlContainer moving between loading, completed and error states. Each test builds its
 * controls first and runs its checks inside a using block, so the shown form is disposed even when
 * an assertion fails.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalreRio.Tests
{
    public class ControlTests
    {
        [Fact]
        public void CheckBoxExTogglesOnClickAndMirrorsItsTextInRightToLeft()
        {
            var box = new CheckBoxEx { Text = "Remember", Size = new Size(120, 24) };
            using (Ui.Show(box))
            {
                // The same point is clicked twice, so Checked must go on and then off again.
                Ui.Click(box, new Point(6, 12));
                Assert.True(box.Checked);
                Ui.Click(box, new Point(6, 12));
                Assert.False(box.Checked);
            }
            // GetTextFormatFlags is static and needs no shown control. EndEllipsis is present in
            // all three cases, and right-to-left turns MiddleLeft's Left into Right while
            // VerticalCenter stays.
            Assert.Equal(TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.Left,
                CheckBoxEx.GetTextFormatFlags(ContentAlignment.MiddleLeft, false));
            Assert.Equal(TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.Right,
                CheckBoxEx.GetTextFormatFlags(ContentAlignment.MiddleLeft, true));
            // Centre columns are not mirrored: TopCenter in right-to-left still gives
            // HorizontalCenter, with Top for the row.
            Assert.Equal(TextFormatFlags.EndEllipsis | TextFormatFlags.Top | TextFormatFlags.HorizontalCenter,
                CheckBoxEx.GetTextFormatFlags(ContentAlignment.TopCenter, true));
        }

        [Fact]
        public void WatermarkTextBoxDrawsItsHintOnlyWhileEmptyAndUnfocused()
        {
            Color hint = Color.FromArgb(255, 0, 0);
            var box = new WatermarkTextBox { EmptyTextTip = "Search here", EmptyTextTipColor = hint, Width = 150, Font = new Font(FontFamily.GenericSansSerif, 12), TipText = "Words to find" };
            var tip = new ToolTip { InitialDelay = 100 };
            int popups = 0;
            // One ToolTip serves both the text box, through its ToolTip property and TipText, and
            // the button, through SetToolTip. Popup events are counted here.
            tip.Popup += delegate { popups++; };
            box.ToolTip = tip;
            var other = new Button { Top = 50 };
            tip.SetToolTip(other, "Press");
            using (Form form = Ui.Show(box, other))
            {
                // Focus goes to the button first because the hint is expected only while the box
                // is unfocused. Invalidate forces a repaint before the capture.
                other.Focus();
                box.Invalidate();
                Assert.True(Ui.Contains(Ui.Capture(box), hint));
                // Waiting 500 ms, well past the 100 ms InitialDelay, lets one popup show over the
                // box. A second popup over the button shows the shared ToolTip still serves other
                // controls.
                Ui.MoveTo(box, new Point(20, 5));
                Ui.Pump(500);
                Assert.Equal(1, popups);
                Ui.MoveTo(other, new Point(5, 5));
                Ui.Pump(500);
                Assert.Equal(2, popups);
                // Parks the pointer on the form, away from both controls.
                Ui.MoveTo(form, new Point(300, 250));

                // With focus in the box the hint must be gone, even though the text is still
                // empty.
                box.Focus();
                box.Invalidate();
                Assert.False(Ui.Contains(Ui.Capture(box), hint));

                // Focus leaves again but the box now holds text, so the hint must stay hidden.
                // Emptiness and lack of focus are both required.
                other.Focus();
                box.Text = "typed";
                Assert.False(Ui.Contains(Ui.Capture(box), hint));
            }
        }

        [Fact]
        public void LoadingControlContainerShowsLoadingCompletedAndError()
        {
            int clicks = 0;
            var under = new Button { Location = new Point(150, 130) };
            under.Click += delegate { clicks++; };
            var container = new LoadingControlContainer { ErrorText = "The page could not be loaded, please try again later" };
            // The button at (150,130) is added first. While loading, the container must take the
            // click over it, so clicks stays 0.
            using (Form form = Ui.Show(under, container))
            {
                Assert.False(container.Visible);
                container.Loading();
                Ui.Click(under, new Point(5, 5));
                Assert.Equal(0, clicks);
                Assert.False(container.Loaded);

                // Completed(true) with no Control assigned hides the container and sets Loaded.
                container.Completed(true);
                Assert.False(container.Visible);
                Assert.True(container.Loaded);

                // Error shows the container again and clears Loaded. The message label sits inside
                // the container's first child control.
                container.Error();
                Label label = container.Controls[0].Controls.OfType<Label>().Single();
                Assert.True(container.Visible);
                Assert.False(container.Loaded);
                Assert.Equal(container.ErrorText, label.Text);
                // The long error message must fit within the label's width.
                Assert.True(label.PreferredWidth <= label.Width);

                var image = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.FromArgb(255, 0, 0));
                }
                // A solid red 16x16 image set as LoadingImage must show on the form after Loading.
                // The label also switches back to LoadingText.
                container.LoadingImage = image;
                container.Loading();
                Assert.Equal(container.LoadingText, label.Text);
                Assert.True(Ui.Contains(Ui.Capture(form), Color.FromArgb(255, 0, 0)));

                var page = new TextBox();
                // Assigning a page keeps the container parented to the form. Completed(true) then
                // leaves both visible, unlike the earlier case with no Control, where it hid the
                // container.
                container.Control = page;
                Assert.Same(form, container.Parent);
                container.Completed(true);
                Assert.True(container.Visible && page.Visible);

                container.Loading();
                // Escape pressed in the page during loading hides the container and leaves Loaded
                // false.
                Ui.Key(page, "Escape");
                Assert.False(container.Visible);
                Assert.False(container.Loaded);

                // Replacing the page must keep the custom LoadingImage for the next Loading.
                container.Control = new TextBox();
                container.Loading();
                Assert.True(Ui.Contains(Ui.Capture(form), Color.FromArgb(255, 0, 0)));
            }
        }
    }
}
