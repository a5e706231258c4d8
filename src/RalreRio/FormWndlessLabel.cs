using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// A windowless label: its Text in Font and ForeColor, from TextLocation.
    /// </summary>
    public class FormWndlessLabel : FormWndlessControl
    {
        private Font _font = SystemFonts.CaptionFont;
        private Color _foreColor = Color.White;

        public Font Font
        {
            get { return _font; }
            set
            {
                _font = value;
                Invalidate();
            }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                Invalidate();
            }
        }

        public override void OnPaint(Graphics graphics)
        {
            Rectangle rect = new Rectangle(this.Bounds.X + this.TextLocation.X, this.Bounds.Y + this.TextLocation.Y, this.Bounds.Width - this.TextLocation.X, this.Bounds.Height - this.TextLocation.Y);
            TextRenderer.DrawText(graphics, this.Text, _font, rect, _foreColor, TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// A windowless picture: its Image drawn to fill its bounds.
    /// </summary>
    public class FormWndlessAvatar : FormWndlessControl
    {
        private Image _image;

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                Invalidate();
            }
        }

        public override void OnPaint(Graphics graphics)
        {
            if (_image != null)
            {
                graphics.DrawImage(_image, this.Bounds);
            }
        }
    }

    public delegate void FormWndlessControlAddEventHandler(object sender, FormWndlessControlAddEventArgs e);

    /// <summary>
    /// The kind of a control box.
    /// </summary>
    public enum ControlBoxStyle
    {
        Close,
        Maximize,
        Minimize,
        Help
    }

    /// <summary>
    /// A control box's place in the caption, counted from the right.
    /// </summary>
    public enum BoxOrder
    {
        First,
        Second,
        Third,
        Fourth
    }
}
