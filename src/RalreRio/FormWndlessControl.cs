using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// An item painted by the form that hosts it, without a window of its own. The host paints it
    /// and passes it the mouse in coordinates relative to its Bounds.
    /// </summary>
    public class FormWndlessControl : IDisposable
    {
        /// <summary>
        /// The form that hosts and paints the item.
        /// </summary>
        protected internal Control _drawSurface;
        private Rectangle _bounds;
        private bool _visible = true;
        private string _text = string.Empty;
        private Point _textLocation;

        public FormWndlessControl()
        {
        }

        public Rectangle Bounds
        {
            get { return _bounds; }
            set
            {
                Invalidate();
                _bounds = value;
                Invalidate();
            }
        }

        public Size ClientSize
        {
            get { return _bounds.Size; }
            set { this.Bounds = new Rectangle(_bounds.Location, value); }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Invalidate();
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// Where the text starts, relative to the bounds.
        /// </summary>
        public Point TextLocation
        {
            get { return _textLocation; }
            set { _textLocation = value; }
        }

        public Size GetExtent()
        {
            return _bounds.Size;
        }

        public void Invalidate()
        {
            if (_drawSurface != null)
            {
                _drawSurface.Invalidate(_bounds, false);
            }
        }

        /// <summary>
        /// Paints the item at its Bounds, in the host's coordinates.
        /// </summary>
        public virtual void OnPaint(Graphics graphics)
        {
        }

        public virtual bool OnMouseDown(MouseEventArgs e)
        {
            return false;
        }

        public virtual bool OnMouseMove(MouseEventArgs e)
        {
            return false;
        }

        public virtual bool OnMouseUp(MouseEventArgs e)
        {
            return false;
        }

        public virtual void OnMouseLeave(EventArgs e)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
