/*
 * A windowless button that its host form drives through the mouse overrides. Mouse down, move, up
 * and leave set State; each real change of State invalidates the button's bounds on the host, and
 * the next OnPaint draws the hover or pressed fill. Click is raised from OnMouseUp only after a
 * left press that is released inside the button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// A windowless button: its image on the button colour when hovered, darker when pressed. A
    /// left click inside it raises Click.
    /// </summary>
    public class FormWndlessButton : FormWndlessControl
    {
        private Image _image;
        private RendererBase _renderer;
        private ControlState _state;

        public event EventHandler Click;

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The button's own renderer, on the current colour table; its ButtonStyle gives the
        /// button's colours.
        /// </summary>
        public RendererBase Renderer
        {
            get
            {
                if (_renderer == null)
                {
                    // The renderer is made on first use from whatever colour table is current
                    // then; a later change of the current table does not replace it.
                    _renderer = new Style2Renderer(RendererFactory.Current.ColorTable);
                }
                return _renderer;
            }
            set { _renderer = value; }
        }

        protected ControlState State
        {
            get { return _state; }
            set
            {
                // Invalidating only on a real change keeps repeated mouse moves from repainting
                // the button.
                if (_state != value)
                {
                    _state = value;
                    Invalidate();
                }
            }
        }

        public override bool OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only the left button presses; a right press leaves the state as it was and the
                // method still reports the event as handled.
                this.State = ControlState.Pressed;
            }
            return true;
        }

        public override bool OnMouseMove(MouseEventArgs e)
        {
            // While the left button is held, moves keep Pressed, so dragging off and back on still
            // ends in a click.
            if (_state != ControlState.Pressed)
            {
                this.State = ControlState.Hover;
            }
            return true;
        }

        public override bool OnMouseUp(MouseEventArgs e)
        {
            // The point is relative to the button, so it is tested against a rectangle at the
            // origin; with a 24x24 button, a release at (30, 5) gives no Click.
            bool click = _state == ControlState.Pressed && e.Button == MouseButtons.Left
                && new Rectangle(Point.Empty, this.ClientSize).Contains(e.Location);
            // The state goes back to Hover before Click is raised, so the handler already sees the
            // button unpressed.
            this.State = ControlState.Hover;
            if (click)
            {
                OnClick(EventArgs.Empty);
            }
            return true;
        }

        public override void OnMouseLeave(EventArgs e)
        {
            this.State = ControlState.Normal;
        }

        protected virtual void OnClick(EventArgs e)
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public override void OnPaint(Graphics graphics)
        {
            Rectangle rect = this.Bounds;
            if (_state != ControlState.Normal)
            {
                Color back = this.Renderer.Style.ButtonStyle().BackColor;
                // Pressed fills the button colour 10% darker, and hover fills it 30% lighter.
                using (SolidBrush brush = new SolidBrush(_state == ControlState.Pressed ? ControlPaint.Dark(back, 0.1f) : ControlPaint.Light(back, 0.3f)))
                {
                    graphics.FillRectangle(brush, rect);
                }
            }
            if (_image != null)
            {
                // The image is centred at its own size; a 16-pixel image in a 30-pixel-wide button
                // starts 7 pixels in.
                graphics.DrawImage(_image, rect.X + (rect.Width - _image.Width) / 2, rect.Y + (rect.Height - _image.Height) / 2, _image.Width, _image.Height);
            }
        }
    }
}
