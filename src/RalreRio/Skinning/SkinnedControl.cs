/*
 * A user-painted control that draws a rounded skin-coloured panel and a grid of colour swatches.
 * Mouse enter, leave, down and up set the control state and invalidate, and the background shade
 * follows that state. SelectSwatch maps a point to a swatch through GetSwatchBounds, either
 * marking it as hovered or taking its colour as SkinColor. OnPaint draws the swatches with the
 * same bounds, so hit-testing and drawing stay aligned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalreRio.Skinning {
    class SkinnedControl : Control {
        private bool _useSkinBackground;
        private Color _skinColor;
        private RalreRio.ControlState _state;
        private List<Color> _colors = new List<Color>();
        private int _hoverIndex = -1;
        public SkinnedControl() {
            base.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
            base.SetStyle(ControlStyles.UserPaint,true);
            base.SetStyle(ControlStyles.ResizeRedraw,true);
            base.SetStyle(ControlStyles.StandardClick,true);
            base.SetStyle(ControlStyles.SupportsTransparentBackColor,true);
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            // Only the left button sets Down; OnPaintBackground shades Down the same as Normal.
            if (e.Button==MouseButtons.Left) {
                _state=RalreRio.ControlState.Down;
                base.Invalidate();
            }
        }

        protected override void OnMouseEnter(System.EventArgs e) {
            base.OnMouseEnter(e);
            _state=RalreRio.ControlState.Hover;
            base.Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e) {
            base.OnMouseLeave(e);
            _state=RalreRio.ControlState.Normal;
            base.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            _state=RalreRio.ControlState.Normal;
            base.Invalidate();
        }

        /// <summary>
        ///    <para>Renders the background.</para>
        /// </summary>
        /// <param name="e"> A <see cref="System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e) {
            Rectangle rect=this.ClientRectangle;
            // The skin colour is scaled by 15/255 on hover and 25/255 otherwise, so hover is
            // darker.
            float step=(_state==RalreRio.ControlState.Hover)?15f/255f:25f/255f;
            Color borderColor=_skinColor,bkClr;
            if (_useSkinBackground) {
                if (borderColor==Color.Empty) {
                    // An empty skin colour is replaced by dark grey and stored; this paint's
                    // border still uses the colour captured above.
                    bkClr=_skinColor=Color.FromArgb(40,40,40);
                }else{
                    // Example: skin (200, 100, 50) gives (11, 5, 2) on hover and (19, 9, 4)
                    // otherwise, since channels are truncated.
                    bkClr=Color.FromArgb((int)(borderColor.R*step),(int)(borderColor.G*step),(int)(borderColor.B*step));
                }                
            }else{
                bkClr=Color.White;            
            }            
            e.Graphics.SmoothingMode=SmoothingMode.HighQuality;
            using (SolidBrush brush=new SolidBrush(bkClr))
            using (GraphicsPath path=GraphicsPathHelper.CreatePath(rect,8,RoundStyle.All,false)) {
                e.Graphics.FillPath(brush,path);
            }
            using (Pen pen=new Pen(borderColor,1f))
            using (GraphicsPath path=GraphicsPathHelper.CreatePath(new Rectangle(rect.X,rect.Y,rect.Width-1,rect.Height-1),8,RoundStyle.All,true)) {
                e.Graphics.DrawPath(pen,path);
            }
        }
        
        /// <summary>
        /// Marks the swatch under the point (hover), or picks its colour as SkinColor; true when
        /// the point is on a swatch.
        /// </summary>
        public bool SelectSwatch(Point point, bool hover, bool repaint) {
            int index=-1;
            // Every swatch is tested; since swatches don't overlap, at most one can match.
            for (int i=0; i<_colors.Count; i++) {
                if (GetSwatchBounds(i).Contains(point)) {
                    index=i;
                }
            }
            // Hover mode also stores -1, which clears the highlight off every swatch; pick mode
            // keeps SkinColor on a miss.
            if (hover) {
                _hoverIndex=index;
            }else if (index>=0) {
                _skinColor=_colors[index];
            }
            if (repaint) {
                base.Invalidate();
            }
            return index>=0;
        }

        /// <summary>
        /// Swatches are 16-pixel squares, eight to a row, from the top-left corner.
        /// </summary>
        internal Rectangle GetSwatchBounds(int index) {
            // Swatches sit on a 20-pixel pitch with an 8-pixel margin; index 10 is column 2, row
            // 1, giving (48, 28, 16, 16).
            return new Rectangle(8+(index%8)*20,8+(index/8)*20,16,16);
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            for (int i=0; i<_colors.Count; i++) {
                Rectangle rect=GetSwatchBounds(i);
                using (SolidBrush brush=new SolidBrush(_colors[i])) {
                    e.Graphics.FillRectangle(brush,rect);
                }
                if (i==_hoverIndex) {
                    // The outline is drawn one pixel outside the square so it doesn't cover the
                    // colour.
                    rect.Inflate(1,1);
                    e.Graphics.DrawRectangle(Pens.Black,rect);
                }
            }
        }

        /// <summary>
        /// Returns the live list; editing it repaints nothing until the next invalidation.
        /// </summary>
        public List<Color> Colors {
            get {
                return _colors;
            }
        }

        [DefaultValue(false)]
        public bool UseSkinBackground {
            get {
                return _useSkinBackground;
            }
            set {
                _useSkinBackground = value;
            }
        }

        public Color SkinColor {
            get {
                return _skinColor;
            }
            // Setting SkinColor or UseSkinBackground does not invalidate, so the change shows at
            // the next repaint.
            set {
                _skinColor = value;
            }
        }

        protected RalreRio.ControlState State {
            get {
                return _state;
            }
            set {
                _state = value;
            }
        }

        protected override Size DefaultSize {
            get { return new Size(45, 25); }
        }
    }
}
