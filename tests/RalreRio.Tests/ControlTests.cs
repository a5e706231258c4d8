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
                Ui.Click(box, new Point(6, 12));
                Assert.True(box.Checked);
                Ui.Click(box, new Point(6, 12));
                Assert.False(box.Checked);
            }
            Assert.Equal(TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.Left,
                CheckBoxEx.GetTextFormatFlags(ContentAlignment.MiddleLeft, false));
            Assert.Equal(TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.Right,
                CheckBoxEx.GetTextFormatFlags(ContentAlignment.MiddleLeft, true));
            Assert.Equal(TextFormatFlags.EndEllipsis | TextFormatFlags.Top | TextFormatFlags.HorizontalCenter,
                CheckBoxEx.GetTextFormatFlags(ContentAlignment.TopCenter, true));
        }

        [Fact]
        public void WatermarkTextBoxDrawsItsHintOnlyWhileEmptyAndUnfocused()
        {
            Color hint = Color.FromArgb(255, 0, 0);
            var box = new WatermarkTextBox { EmptyTextTip = "Search here", EmptyTextTipColor = hint, Width = 150, Font = new Font(FontFamily.GenericSansSerif, 12) };
            var other = new Button { Top = 50 };
            using (Form form = Ui.Show(box, other))
            {
                other.Focus();
                box.Invalidate();
                Assert.True(Ui.Contains(Ui.Capture(box), hint));

                box.Focus();
                box.Invalidate();
                Assert.False(Ui.Contains(Ui.Capture(box), hint));

                other.Focus();
                box.Text = "typed";
                Assert.False(Ui.Contains(Ui.Capture(box), hint));
            }
        }

        [Fact]
        public void LoadingControlContainerShowsLoadingCompletedAndError()
        {
            var page = new TextBox();
            var container = new LoadingControlContainer { Control = page };
            using (Form form = Ui.Show(container))
            {
                Assert.False(container.Visible);
                container.Loading();
                Ui.Pump();
                Assert.True(container.Visible);
                Assert.False(container.Loaded);

                container.Completed(true);
                Assert.False(container.Visible);
                Assert.True(container.Loaded);

                container.Error();
                Assert.True(container.Visible);
                Assert.False(container.Loaded);
                Assert.Contains(container.Controls[0].Controls.Cast<Control>(), c => c is Label && c.Text == container.ErrorText);

                container.Loading();
                Ui.Key(page, "Escape");
                Assert.False(container.Visible);
                Assert.False(container.Loaded);
            }
        }
    }
}
