/*
 * Builds rectangle outlines with any chosen corners rounded. CreatePath walks the corners
 * clockwise from top-left, and AddCorner adds either a quarter arc or a single point at the sharp
 * corner, before the figure is closed.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalreRio
{
    internal static class GraphicsPathHelper
    {
        /// <summary>
        /// A rectangle path whose corners named by style are rounded with the radius. With
        /// correction the right and bottom edges move in one pixel, for drawing with a pen.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // With correction, a 100x40 rectangle at the origin gets its right edge at 99 and its
            // bottom at 39.
            int fix = correction ? 1 : 0;
            // Each arc's box is the diameter wide, so radius 5 gives a 10x10 box; the top-right
            // box then starts at x = 99 - 10 = 89.
            int d = radius * 2;
            if (radius <= 0 || style == RoundStyle.None)
            {
                path.AddRectangle(new Rectangle(rect.X, rect.Y, rect.Width - fix, rect.Height - fix));
                return path;
            }
            int right = rect.Right - fix;
            int bottom = rect.Bottom - fix;
            bool all = style == RoundStyle.All;
            AddCorner(path, all || style == RoundStyle.Left || style == RoundStyle.Top, rect.X, rect.Y, d, 180, rect.X, rect.Y);
            AddCorner(path, all || style == RoundStyle.Right || style == RoundStyle.Top, right - d, rect.Y, d, 270, right, rect.Y);
            AddCorner(path, all || style == RoundStyle.Right || style == RoundStyle.Bottom, right - d, bottom - d, d, 0, right, bottom);
            AddCorner(path, all || style == RoundStyle.Left || style == RoundStyle.Bottom, rect.X, bottom - d, d, 90, rect.X, bottom);
            path.CloseFigure();
            return path;
        }

        private static void AddCorner(GraphicsPath path, bool round, int x, int y, int d, float startAngle, int cornerX, int cornerY)
        {
            if (round)
            {
                path.AddArc(x, y, d, d, startAngle, 90);
            }
            else
            {
                // A zero-length line puts the sharp corner into the figure, so the lines joining
                // the neighbouring arcs meet there.
                path.AddLine(cornerX, cornerY, cornerX, cornerY);
            }
        }
    }
}
