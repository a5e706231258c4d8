/*
 * Tests the colour side of rendering: HSLColor conversion, hue wrapping and equality;
 * DefaultColorTable colours derived from its Base; RendererManager.SetBaseColor repainting
 * controls and raising RendererChanged only on a real change; and WatermarkSearchBox's drop-down
 * button and menu. SetBaseColor changes process-wide state, so the test that calls it removes its
 * handler and restores the starting base colour in finally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalreRio.ColorManager;
using Xunit;

namespace RalreRio.Tests
{
    public class RendererTests
    {
        [Fact]
        public void HslColorRoundTripsAndCompares()
        {
            var grey = new HSLColor(Color.FromArgb(128, 128, 128));
            // A grey has zero saturation, and converting back must give the same ARGB.
            Assert.Equal(0, grey.Saturation);
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), grey.Color.ToArgb());

            var red = new HSLColor(Color.FromArgb(200, 30, 30));
            // Red is the largest channel and green equals blue, so hue is 0; the round trip keeps
            // (200,30,30).
            Assert.Equal(0, red.Hue);
            Assert.Equal(Color.FromArgb(200, 30, 30).ToArgb(), red.Color.ToArgb());

            // Hue 480 wraps by 360 to 120. Full saturation at lightness 0.5 gives pure green
            // (0,255,0).
            var wrapped = new HSLColor(480, 1, 0.5);
            Assert.Equal(120, wrapped.Hue);
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), wrapped.Color.ToArgb());

            var same = new HSLColor(120, 1, 0.5);
            // == compares values rather than references and accepts null on either side.
            Assert.True(wrapped == same);
            Assert.Equal(wrapped.GetHashCode(), same.GetHashCode());
            Assert.True(wrapped != red);
            Assert.False(wrapped == null);
            Assert.True((HSLColor)null == null);
        }

        [Fact]
        public void TableColoursFollowTheBaseColour()
        {
            var table = new DefaultColorTable(Color.FromArgb(0, 122, 204));
            Color border = table.Border;
            Color hover = table.BackHover;
            Assert.NotEqual(Color.Empty, border);

            // A red Base changes Border and BackHover, and BackHover takes the base's hue of 0.
            table.Base = Color.FromArgb(200, 30, 30);
            Assert.NotEqual(border, table.Border);
            Assert.NotEqual(hover, table.BackHover);
            Assert.Equal(0, new HSLColor(table.BackHover).Hue);
            // CaptionText is white on this dark base and black on the light base (250,240,200).
            Assert.Equal(Color.White.ToArgb(), table.CaptionText.ToArgb());

            table.Base = Color.FromArgb(250, 240, 200);
            Assert.Equal(Color.Black.ToArgb(), table.CaptionText.ToArgb());
        }

        [Fact]
        public void SetBaseColorRepaintsControlsAndRaisesRendererChangedOnChange()
        {
            int raised = 0;
            EventHandler handler = (s, e) => raised++;
            // RendererChanged is static, so the handler is removed in finally and does not count
            // events from other tests.
            RendererManager.RendererChanged += handler;
            var box = new WatermarkSearchBox();
            try
            {
                using (Form form = Ui.Show(box))
                {
                    Ui.MoveTo(form, new Point(390, 290));
                    // After the change, the new table's BackNormal must show in the repainted box,
                    // and the event fires once.
                    RendererManager.SetBaseColor(Color.FromArgb(0, 160, 0), SkinStyle.Default);
                    box.Invalidate();
                    Assert.True(Ui.Contains(Ui.Capture(box), RendererManager.Renderer.ColorTable.BackNormal));
                    Assert.Equal(1, raised);

                    // Setting the same colour and style again does not raise the event.
                    RendererManager.SetBaseColor(Color.FromArgb(0, 160, 0), SkinStyle.Default);
                    Assert.Equal(1, raised);

                    // A different colour raises the event a second time, and the repaint uses the
                    // new table's BackNormal.
                    RendererManager.SetBaseColor(Color.FromArgb(160, 0, 160), SkinStyle.Default);
                    box.Invalidate();
                    Bitmap shot = Ui.Capture(box);
                    Assert.Equal(2, raised);
                    Assert.True(Ui.Contains(shot, RendererManager.Renderer.ColorTable.BackNormal));
                }
            }
            finally
            {
                RendererManager.RendererChanged -= handler;
                // Restores the starting base so later tests see the default table.
                RendererManager.SetBaseColor(Color.FromArgb(0, 122, 204), SkinStyle.Default);
            }
        }

        [Fact]
        public void WatermarkSearchBoxButtonOpensItsMenuAndAChosenItemBecomesText()
        {
            var box = new WatermarkSearchBox { Width = 200 };
            box.DropDownMenu.Items.Add("Alpha");
            box.DropDownMenu.Items.Add("Beta");
            int clicks = 0, enters = 0, moves = 0;
            box.DropDownButtonClick += delegate { clicks++; };
            box.EnterKeyPressed += delegate { enters++; };
            box.MouseMove += delegate { moves++; };
            var other = new Button { Top = 50 };
            using (Form form = Ui.Show(box, other))
            {
                other.Focus();
                box.Invalidate();
                Ui.Pump();
                // Two nearby moves over the box must raise MouseMove at least once for outside
                // subscribers.
                Ui.MoveTo(box, new Point(20, box.Height / 2));
                Ui.MoveTo(box, new Point(24, box.Height / 2));
                // The pixel at the left edge, at mid-height, is expected in the table's Base
                // colour.
                Assert.Equal(RendererManager.Renderer.ColorTable.Base.ToArgb(), Ui.Capture(box).GetPixel(0, box.Height / 2).ToArgb());
                Assert.NotEqual(0, moves);

                // A click 8 px in from the right edge hits the drop-down button:
                // DropDownButtonClick fires once and the menu opens.
                Ui.Click(box, new Point(box.Width - 8, box.Height / 2));
                Assert.Equal(1, clicks);
                Assert.True(box.DropDownMenu.Visible);

                ToolStripItem beta = box.DropDownMenu.Items[1];
                // Clicking the middle of Beta's bounds sets Text to "Beta" and SelectedItem to
                // that item.
                Ui.Click(box.DropDownMenu, new Point(beta.Bounds.X + 10, beta.Bounds.Y + beta.Bounds.Height / 2));
                Assert.Equal("Beta", box.Text);
                Assert.Same(beta, box.SelectedItem);

                // A click puts focus back in the box before Return, so EnterKeyPressed counts
                // exactly one press.
                Ui.Click(box, new Point(20, box.Height / 2));
                Ui.Key("Return");
                Assert.Equal(1, enters);
            }
        }
    }
}
