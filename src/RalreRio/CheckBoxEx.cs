/*
 * Check box that draws its own square box, check mark or indeterminate fill, and text instead of
 * using the system look. The mouse overrides move CurrentState between Normal, Highlight and
 * Pressed, and each change invalidates the control. OnPaint then picks the box fill from that
 * state and BaseColor. CalculateRect splits the client area into box and text rectangles,
 * honouring CheckAlign and RightToLeft. GetTextFormatFlags turns TextAlign into TextRenderer
 * flags.
 */
namespace RalreRio
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(CheckBox))]
    public class CheckBoxEx : CheckBox
    {
        private Color baseColor;
        /// <summary>
        /// Bit masks matching any right-column or any left-column ContentAlignment, set in the
        /// static constructor; each ContentAlignment member is a distinct bit, so ANDing with a
        /// mask tests the column.
        /// </summary>
        private static readonly ContentAlignment AnyRight;
        private static readonly ContentAlignment AnyLeft;
        private ControlState currentState;

        public CheckBoxEx()
        {
            // UserPaint hands all drawing to OnPaint; SupportsTransparentBackColor must be on
            // before the next line can set BackColor to Transparent.
            base.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.BackColor = Color.Transparent;
            this.CurrentState = ControlState.Normal;
            this.BaseColor = SystemColors.Highlight;
        }

        /// <summary>
        /// Shrinks the client area by one pixel because DrawRectangle covers width + 1 pixels, then
        /// centres a square box vertically and starts the text 4 pixels past it. Example: a 100x20
        /// control gives a 12x12 box at (1,3) and text from x 17, 82 wide; with the box on the
        /// right it moves to x 86 and the text starts at 0.
        /// </summary>
        private void CalculateRect(out Rectangle checkButtonRect, out Rectangle textRect)
        {
            Rectangle rect = this.ClientRectangle;
            --rect.Height;
            --rect.Width;
            int size = this.DefaultCheckButtonWidth;
            checkButtonRect = new Rectangle(rect.Left + 1, rect.Top + (rect.Height - size) / 2, size, size);
            textRect = new Rectangle(checkButtonRect.Right + 4, rect.Top, rect.Width - size - 5, rect.Height);
            // RightToLeft mirrors the chosen side, so a right CheckAlign in a right-to-left
            // control puts the box on the left.
            bool checkOnRight = (base.CheckAlign & AnyRight) != 0;
            if (base.RightToLeft == RightToLeft.Yes)
            {
                checkOnRight = !checkOnRight;
            }
            if (checkOnRight)
            {
                checkButtonRect.X = rect.Right - size - 1;
                textRect.X = rect.Left;
            }
        }

        public Color BaseColor
        {
            get
            {
                return this.baseColor;
            }
            set
            {
                this.baseColor = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// The setter invalidates only when the value changes, so repeated mouse events for the
        /// same state cause no extra repaints.
        /// </summary>
        internal ControlState CurrentState
        {
            get
            {
                return this.currentState;
            }
            set
            {
                if (this.currentState != value)
                {
                    this.currentState = value;
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Used as both width and height of the square box; a subclass overrides it to resize the
        /// box.
        /// </summary>
        protected virtual int DefaultCheckButtonWidth
        {
            get
            {
                return 12;
            }
        }

        static CheckBoxEx()
        {
            AnyRight = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
            AnyLeft = ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft;
        }

        /// <summary>
        /// Draws a two-segment tick scaled to r with integer division; for a 12x12 box at (1,3) the
        /// points are (3,9), (5,12) and (11,6).
        /// </summary>
        private void DrawCheckMark(Graphics gr, Rectangle r, Color baseColor)
        {
            using (Pen pen = new Pen(baseColor, 2f))
            {
                Point[] pointArray = new Point[]
                {
                    new Point(r.Left + r.Width / 5, r.Top + r.Height / 2),
                    new Point(r.Left + r.Width * 2 / 5, r.Bottom - r.Height / 4),
                    new Point(r.Right - r.Width / 5, r.Top + r.Height / 4)
                };
                gr.DrawLines(pen, pointArray);
            }
        }

        /// <summary>
        /// Adds each offset to the matching channel of colorBase and clamps the sum to 0..255, so a
        /// large negative offset yields 0 instead of an out-of-range argument.
        /// </summary>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            a = Math.Max(0, Math.Min(255, colorBase.A + a));
            r = Math.Max(0, Math.Min(255, colorBase.R + r));
            g = Math.Max(0, Math.Min(255, colorBase.G + g));
            b = Math.Max(0, Math.Min(255, colorBase.B + b));
            return Color.FromArgb(a, r, g, b);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Only a single left click counts as a press; double clicks leave the state unchanged.
            if (mevent.Button == MouseButtons.Left && mevent.Clicks == 1)
            {
                this.CurrentState = ControlState.Pressed;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.CurrentState = ControlState.Highlight;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.CurrentState = ControlState.Normal;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (mevent.Button == MouseButtons.Left && mevent.Clicks == 1)
            {
                // Releasing with the pointer still inside keeps the hover look; releasing outside
                // falls back to Normal.
                if (this.ClientRectangle.Contains(mevent.Location))
                {
                    this.CurrentState = ControlState.Highlight;
                }
                else
                {
                    this.CurrentState = ControlState.Normal;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            base.OnPaintBackground(e);
            // A zero width or height skips all drawing after the background.
            if (base.Width == 0)
            {
                return;
            }
            if (base.Height == 0)
            {
                return;
            }
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle checkButtonRect;
            Rectangle textRect;
            this.CalculateRect(out checkButtonRect, out textRect);

            // A disabled control draws its border, tick and indeterminate fill in ControlDark.
            Color borderColor = base.Enabled ? this.BaseColor : SystemColors.ControlDark;
            Color fillColor = Color.White;
            // Normal keeps the white fill; hover and pressed use BaseColor with lowered alpha,
            // e.g. an opaque color's alpha 255 becomes 75 on hover and 125 when pressed, so
            // pressing shows a stronger tint.
            switch (this.CurrentState)
            {
                case ControlState.Highlight:
                    fillColor = this.GetColor(this.BaseColor, -180, 0, 0, 0);
                    break;
                case ControlState.Pressed:
                    fillColor = this.GetColor(this.BaseColor, -130, 0, 0, 0);
                    break;
            }

            using (SolidBrush brush = new SolidBrush(fillColor))
            {
                graphics.FillRectangle(brush, checkButtonRect);
            }
            using (Pen pen = new Pen(borderColor))
            {
                graphics.DrawRectangle(pen, checkButtonRect);
            }

            if (base.CheckState == CheckState.Checked)
            {
                this.DrawCheckMark(graphics, checkButtonRect, borderColor);
            }
            else if (base.CheckState == CheckState.Indeterminate)
            {
                // Indeterminate shows a square inset 3 pixels on each side, filled with the border
                // color at alpha reduced by 60.
                Rectangle inner = checkButtonRect;
                inner.Inflate(-3, -3);
                using (SolidBrush brush = new SolidBrush(this.GetColor(borderColor, -60, 0, 0, 0)))
                {
                    graphics.FillRectangle(brush, inner);
                }
            }

            Color textColor = base.Enabled ? base.ForeColor : SystemColors.GrayText;
            TextFormatFlags flags = CheckBoxEx.GetTextFormatFlags(base.TextAlign, base.RightToLeft == RightToLeft.Yes);
            TextRenderer.DrawText(graphics, base.Text, base.Font, textRect, textColor, flags);
        }

        /// <summary>
        /// The vertical flag comes from the alignment's row and the horizontal flag from its
        /// column, with left and right swapped when rightToLeft is true; EndEllipsis cuts over-long
        /// text with an ellipsis. A value matching no single alignment gets no vertical flag, which
        /// TextRenderer treats as top.
        /// </summary>
        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToLeft)
        {
            TextFormatFlags flags = TextFormatFlags.EndEllipsis;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    {
                        flags |= TextFormatFlags.Top;
                        break;
                    }
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    {
                        flags |= TextFormatFlags.VerticalCenter;
                        break;
                    }
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    {
                        flags |= TextFormatFlags.Bottom;
                        break;
                    }
            }
            if ((alignment & AnyLeft) != 0)
            {
                flags |= rightToLeft ? TextFormatFlags.Right : TextFormatFlags.Left;
            }
            else if ((alignment & AnyRight) != 0)
            {
                flags |= rightToLeft ? TextFormatFlags.Left : TextFormatFlags.Right;
            }
            else
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }
            return flags;
        }
    }
}
