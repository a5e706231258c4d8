using System;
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
        public SkinnedControl() {
            // With user painting and painting only in WM_PAINT, all drawing goes through the paint
            // overrides.
            base.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
            base.SetStyle(ControlStyles.UserPaint,true);
            base.SetStyle(ControlStyles.ResizeRedraw,true);
            base.SetStyle(ControlStyles.StandardClick,true);
            base.SetStyle(ControlStyles.SupportsTransparentBackColor,true);
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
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
            // The fill darkens the skin colour by a factor: 15/255 on hover, 25/255 otherwise. Red
            // 200 on hover gives 11.
            float step=(_state==RalreRio.ControlState.Hover)?15f/255f:25f/255f;
            Color borderColor=_skinColor,bkClr;
            if (_useSkinBackground) {
                // An empty skin colour is replaced, once, by a dark grey that is also kept as the
                // border colour.
                if (borderColor==Color.Empty) {
                    bkClr=_skinColor=Color.FromArgb(40,40,40);
                }else{
                    bkClr=Color.FromArgb((int)(borderColor.R*step),(int)(borderColor.G*step),(int)(borderColor.B*step));
                }                
            }else{
                bkClr=Color.White;            
            }            
            e.Graphics.SmoothingMode=SmoothingMode.HighQuality;
            e.Graphics.FillPath(new SolidBrush(bkClr),GraphicsPathHelper.CreatePath(rect,8,RoundStyle.All,false));
            // The border path is one pixel smaller so its right and bottom edges stay inside the
            // client area.
            e.Graphics.DrawPath(new Pen(borderColor,1f),GraphicsPathHelper.CreatePath(new Rectangle(rect.X,rect.Y,rect.Width-1,rect.Height-1),8,RoundStyle.All,true));
        }
        
        public void PicturePaint2(Point point, bool hover, bool repaint) {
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
