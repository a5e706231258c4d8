/*
 * Checks that TreeViewEx, DataGridViewEx, LineControl, SplitContainerEx and TrackBarEx still work
 * as their Windows Forms bases when shown together, along with the defaults and drawing they add.
 * It also checks that TextBoxEx accepts a second Dispose.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RalreRio.Tests
{
    public class ExtendedControlTests
    {
        [Fact]
        public void ExtendedControlsWorkAsTheirBasesWithTheirAdditions()
        {
            var tree = new TreeViewEx { Size = new Size(150, 100) };
            tree.Nodes.Add("Root").Nodes.Add("Child");
            var grid = new DataGridViewEx { Location = new Point(160, 0), Size = new Size(200, 100) };
            grid.Columns.Add("Name", "Name");
            grid.Rows.Add("Alpha");
            var line = new LineControl { Location = new Point(0, 120), Size = new Size(100, 9), ForeColor = Color.FromArgb(255, 0, 0) };
            var split = new SplitContainerEx { Location = new Point(0, 140), Size = new Size(200, 60) };
            var track = new TrackBarEx { Location = new Point(210, 140), Maximum = 10, Value = 4 };
            using (Ui.Show(tree, grid, line, split, track))
            {
                // TreeViewEx is expected to default ItemHeight to 20 and turn ShowLines off.
                Assert.Equal(20, tree.ItemHeight);
                Assert.False(tree.ShowLines);
                Assert.True(Ui.Contains(Ui.Capture(line), line.ForeColor));
                // At height 21 the line must be exactly one pixel thick, on row 10, the middle of
                // rows 0 to 20 (21 / 2 = 10).
                line.Height = 21;
                Bitmap resized = Ui.Capture(line);
                Assert.Equal(new[] { 10 }, Enumerable.Range(0, 21).Where(y => resized.GetPixel(50, y).ToArgb() == line.ForeColor.ToArgb()));
                Assert.Equal(4, track.Value);
                Assert.Equal(2, split.Controls.Count);

                // Renderer is non-public, so reflection reads it. The grid must hold the very
                // instance RendererManager shares.
                var renderer = (RendererBase)typeof(DataGridViewEx).GetProperty("Renderer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                Assert.Same(RendererManager.Renderer, renderer);
            }
            var box = new TextBoxEx();
            // A second Dispose must not throw.
            box.Dispose();
            box.Dispose();
            Assert.True(box.IsDisposed);
        }
    }
}
