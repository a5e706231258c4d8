using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalreRio
{
    /// <summary>
    /// The region of a window of a given size whose corners are rounded by radius and style.
    /// </summary>
    internal class WindowRegion : IDisposable
    {
        private readonly Size _size;
        private readonly Region _region;

        public WindowRegion(Size size, int radius, RoundStyle style)
        {
            _size = size;
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(new Rectangle(Point.Empty, size), radius, style, false))
            {
                _region = new Region(path);
            }
        }

        public Size Size
        {
            get { return _size; }
        }

        public Region CreateRegion()
        {
            return _region.Clone();
        }

        public void Dispose()
        {
            _region.Dispose();
        }
    }
}
