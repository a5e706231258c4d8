/*
 * Uses SkinSelectForm as a colour picker anchored to a point. It must open with its client area's
 * bottom-left corner on that point, raise ColorChanged with a clicked swatch's colour, and raise
 * it again with a new red channel when the topmost TrackBar is dragged. It must hide when another
 * window is clicked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalreRio.Tests
{
    public class SkinSelectFormTests
    {
        [Fact]
        public void PickingASwatchOrMovingATrackBarRaisesColorChangedAndAClickOutsideHides()
        {
            var other = new Button { Location = new Point(300, 250) };
            var colors = new List<Color>();
            using (Form owner = Ui.Show(other))
            using (var picker = new SkinSelectForm(owner))
            {
                picker.ColorChanged += (s, e) => colors.Add(e.Color);
                picker.Show(owner.PointToScreen(new Point(20, 230)), Rectangle.Empty);
                Ui.Pump();
                Rectangle shown = picker.RectangleToScreen(picker.ClientRectangle);
                // The anchor becomes the client area's bottom-left corner, so the picker opens
                // above the point.
                Assert.Equal(owner.PointToScreen(new Point(20, 230)), new Point(shown.Left, shown.Bottom));

                var swatches = picker.ItemBackground;
                // No black may appear in the picker's SkinControl.
                Assert.False(Ui.Contains(Ui.Capture(swatches.Controls.OfType<SkinControls.SkinControl>().Single()), Color.Black));
                // The third swatch is index 2. A click 8 px inside its bounds must raise exactly
                // one event with that swatch's colour.
                Rectangle third = swatches.GetSwatchBounds(2);
                Ui.Click(swatches, new Point(third.X + 8, third.Y + 8));
                Assert.Equal(new[] { swatches.Colors[2] }, colors);

                // The topmost TrackBar is taken as the red channel. Dragging its thumb 40 px right
                // must raise Value, and the last colour must keep the swatch's green and blue.
                TrackBar red = swatches.Controls.OfType<TrackBar>().OrderBy(t => t.Top).First();
                int before = red.Value;
                Point thumb = red.PointToScreen(new Point(8, red.Height / 2));
                Ui.Drag(thumb, new Point(thumb.X + 40, thumb.Y));
                Assert.True(red.Value > before);
                Assert.Equal(Color.FromArgb(red.Value, colors[0].G, colors[0].B), colors.Last());

                Ui.Click(other, new Point(5, 5));
                Assert.False(picker.Visible);
            }
        }
    }
}
