using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace RalreRio.Core
{
    /// <summary>
    /// A line of text with links in it. Each link follows the plain text that ends at its Length;
    /// LinkStringLength caches the widths: one slot (negative to force a new measure), then for
    /// each link its own width and the width of the plain text before it.
    /// </summary>
    public class LinkString
    {
        private readonly List<LinkInfo> _linkInfos = new List<LinkInfo>();
        private bool _calculateLength = true;
        private bool _useCache = true;
        private int[] _linkStringLength;
        private string _text = string.Empty;
        private int _textLine = 1;

        public List<LinkInfo> LinkInfos
        {
            get { return _linkInfos; }
        }

        public bool CalculateLength
        {
            get { return _calculateLength; }
            set { _calculateLength = value; }
        }

        public bool UseCache
        {
            get { return _useCache; }
            set { _useCache = value; }
        }

        public int[] LinkStringLength
        {
            get { return _linkStringLength; }
            set { _linkStringLength = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; }
        }

        /// <summary>
        /// The most lines the text may take.
        /// </summary>
        public int TextLine
        {
            get { return _textLine; }
            set { _textLine = value; }
        }

        /// <summary>
        /// The link under the point, from the cached widths; null when the point is on no link or
        /// nothing is measured yet.
        /// </summary>
        public LinkStringTextMouseInfo LocateMouse(Point point)
        {
            if (_linkStringLength == null || point.X < 0 || point.Y < 0)
            {
                return null;
            }
            int x = 0;
            for (int i = 1; i + 1 < _linkStringLength.Length; i += 2)
            {
                x += _linkStringLength[i + 1];
                if (point.X >= x && point.X < x + _linkStringLength[i])
                {
                    return new LinkStringTextMouseInfo(i / 2, new Point(x, 0));
                }
                x += _linkStringLength[i];
            }
            return null;
        }
    }

    /// <summary>
    /// A link of a LinkString: its text, the end offset in LinkString.Text of the plain text
    /// before it, and what a click on it calls.
    /// </summary>
    public class LinkInfo
    {
        public string Text { get; set; }

        public int Length { get; set; }

        public Action<object, object> Click { get; set; }

        public object ClickDelegateArg { get; set; }
    }

    /// <summary>
    /// Which link is under the mouse, and where it starts.
    /// </summary>
    public class LinkStringTextMouseInfo
    {
        private readonly int _index;
        private readonly Point _location;

        public LinkStringTextMouseInfo(int index, Point location)
        {
            _index = index;
            _location = location;
        }

        public int Index
        {
            get { return _index; }
        }

        public Point Location
        {
            get { return _location; }
        }
    }

    /// <summary>
    /// Measures text for a windowless control.
    /// </summary>
    public class AppGraphics
    {
        public AppGraphics(FormWndlessControl control)
        {
        }

        /// <summary>
        /// Trailing spaces count, since the text that follows is drawn after them.
        /// </summary>
        public Size MeasureString(string text, Font font)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (StringFormat format = new StringFormat(StringFormatFlags.MeasureTrailingSpaces) { HotkeyPrefix = HotkeyPrefix.None })
            {
                return graphics.MeasureString(text, font ?? SystemFonts.DefaultFont, PointF.Empty, format).ToSize();
            }
        }
    }
}
