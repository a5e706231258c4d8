/*
 * A small popup colour picker. A skinned background control holds sixteen preset swatches, three
 * red, green and blue track bars, and labels that show the colour in CMYK, in HSI and as a hex
 * code. Picking a swatch or moving a track bar goes through ShowColor, which updates every
 * display, and then raises ColorChanged. ShowColor sets _UpdateUI while it writes the track bars,
 * so their handler does not loop back into it. Show(Point, Rectangle) places the popup inside the
 * screen's working area, and the popup hides on its close control or on a left click outside it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using RalreRio.ColorManager;
using SkinControls;
using RalreRio.Skinning;

namespace RalreRio
{
    public class SkinSelectForm : NoActiveForm
    {
        /// <summary>
        /// True only while ShowColor writes the three track bars, so the shared ValueChanged
        /// handler ignores those moves and does not raise ColorChanged or call ShowColor again.
        /// </summary>
        private bool _UpdateUI = false;
        private SkinnedControl _ItemBackground = null;
        private SkinControl _Control = null;
        private Form _OwnerForm;
        /// <summary>
        /// Rebuilt from the shown colour on each ShowColor call, for the HSI label.
        /// </summary>
        private HSLColor _HSLColor = null;
        private SkinStyle _SkinStyle = SkinStyle.Rgb;
        /// <summary>
        /// Filled by Show with the working area of the screen that holds the requested position.
        /// </summary>
        private Rectangle _WorkingArea;
        private Label _MaLabel;
        private Label _CmykcLabel;
        private Label _CmykmLabel;
        private Label _CmykyLabel;
        private Label _CmykkLabel;
        private Label _HsiLabel;
        private TrackBarEx _RgbrTrackBarEx;
        private TrackBarEx _RgbgTrackBarEx;
        private TrackBarEx _RgbbTrackBarEx;
        private LineControl _CmykcLineControl;
        private LineControl _CmykmLineControl;
        private LineControl _CmykyLineControl;
        /// <summary>
        /// The static key objects index the inherited Events list, so each event's handlers are
        /// stored and looked up under one fixed key.
        /// </summary>
        private static readonly object EventColorChanged = new object();
        /// <summary>
        /// The preset swatch colours, copied into the background control's Colors. Entry 0 is the
        /// starting colour.
        /// </summary>
        private List<Color> _Colors = new List<Color>();
        private static readonly object EventSkinStyleChanged = new object();
       
        #region 事件
        /// <summary>
        /// Raised with the colour each time a swatch is picked or a track bar moves.
        /// </summary>
        public event ColorChangedEventHandler ColorChanged
        {
            add { Events.AddHandler(EventColorChanged, value); }
            remove { Events.RemoveHandler(EventColorChanged, value); }
        }
        public event SkinStyleChangedEventHandler SkinStyleChanger
        {
            add { Events.AddHandler(EventSkinStyleChanged, value); }
            remove { Events.RemoveHandler(EventSkinStyleChanged, value); }
        }
        #endregion

        /// <summary>
        /// Swatches on top, the red, green and blue track bars with the CMYK values beside them,
        /// then the HSI values and the colour code, and the close button at the top right.
        /// </summary>
        public SkinSelectForm()
        {
            // Sixteen presets. Their order is the order of the swatches handed to the background
            // control.
            Color[] palette = { Color.FromArgb(0, 122, 204), Color.FromArgb(0, 153, 188), Color.FromArgb(0, 138, 0), Color.FromArgb(96, 169, 23),
                Color.FromArgb(229, 20, 0), Color.FromArgb(240, 150, 9), Color.FromArgb(227, 200, 0), Color.FromArgb(162, 0, 255),
                Color.FromArgb(216, 0, 115), Color.FromArgb(244, 114, 208), Color.FromArgb(130, 90, 44), Color.FromArgb(109, 135, 100),
                Color.FromArgb(100, 118, 135), Color.FromArgb(118, 96, 138), Color.FromArgb(64, 64, 64), Color.FromArgb(0, 80, 239) };
            _Colors.AddRange(palette);
            // The form is fixed at 180 by 196, and every child below is placed at absolute
            // coordinates within that size.
            this.Size = new Size(180, 196);
            _ItemBackground = new SkinnedControl();
            _ItemBackground.Dock = DockStyle.Fill;
            _ItemBackground.SkinColor = _Colors[0];
            _ItemBackground.Colors.AddRange(_Colors);
            _ItemBackground.MouseMove += _ItemBackgroundMouseMove;
            _ItemBackground.MouseDown += _ItemBackgroundMouseDown;
            _Control = new SkinControl();
            _Control.Location = new Point(152, 128);
            _Control.Click += _TryClickButton;
            // Each Create helper adds its control to _ItemBackground, so that control must already
            // exist at this point.
            _CmykcLineControl = CreateLine(52);
            _RgbrTrackBarEx = CreateTrackBar(60);
            _RgbgTrackBarEx = CreateTrackBar(84);
            _RgbbTrackBarEx = CreateTrackBar(108);
            _CmykcLabel = CreateLabel(104, 60);
            _CmykmLabel = CreateLabel(104, 84);
            _CmykyLabel = CreateLabel(104, 108);
            _CmykkLabel = CreateLabel(104, 132);
            _CmykmLineControl = CreateLine(150);
            _HsiLabel = CreateLabel(8, 156);
            _MaLabel = CreateLabel(8, 132);
            _CmykyLineControl = CreateLine(176);
            _ItemBackground.Controls.Add(_Control);
            this.Controls.Add(_ItemBackground);
            // Fills the track bars and labels for the first swatch so the form never opens blank.
            // _UpdateUI keeps these track bar writes from raising ColorChanged during
            // construction.
            this.ShowColor(_Colors[0]);
        }

        /// <summary>
        /// Draws a silver separator 164 pixels wide and 4 high at x 8, on the background control.
        /// </summary>
        private LineControl CreateLine(int top)
        {
            LineControl line = new LineControl();
            line.ForeColor = Color.Silver;
            line.BackColor = Color.White;
            line.SetBounds(8, top, 164, 4);
            _ItemBackground.Controls.Add(line);
            return line;
        }

        /// <summary>
        /// With Maximum 255, a track bar's value maps straight to one colour channel byte. All
        /// three bars share one handler, which reads all three values.
        /// </summary>
        private TrackBarEx CreateTrackBar(int top)
        {
            TrackBarEx trackBar = new TrackBarEx();
            trackBar.AutoSize = false;
            trackBar.TickStyle = TickStyle.None;
            trackBar.Maximum = 255;
            trackBar.LargeChange = 16;
            trackBar.BackColor = Color.White;
            trackBar.SetBounds(4, top, 96, 22);
            trackBar.ValueChanged += _RgbTrackBarValueChanged;
            _ItemBackground.Controls.Add(trackBar);
            return trackBar;
        }

        /// <summary>
        /// Makes an auto-sized white label at the given point on the background control.
        /// </summary>
        private Label CreateLabel(int left, int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.BackColor = Color.White;
            label.Location = new Point(left, top);
            _ItemBackground.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Shows the colour on the track bars, in CMYK and HSI and as its code, and around the
        /// swatches.
        /// </summary>
        private void ShowColor(Color color)
        {
            _UpdateUI = true;
            _RgbrTrackBarEx.Value = color.R;
            _RgbgTrackBarEx.Value = color.G;
            _RgbbTrackBarEx.Value = color.B;
            _UpdateUI = false;
            // K is one minus the brightest channel. Then C, M and Y are scaled by what remains.
            // For (0,122,204): k = 1 - 204/255 = 0.2 and rest = 0.8, so C = 0.8/0.8 = 100%, M = (1
            // - 0.478 - 0.2)/0.8 ≈ 40%, Y = 0% and K = 20%.
            double k = 1 - Math.Max(color.R, Math.Max(color.G, color.B)) / 255.0;
            // For pure black k is 1, and dividing by 1 - k would divide by zero. Using 1 instead
            // makes C, M and Y come out as 0%.
            double rest = k < 1 ? 1 - k : 1;
            _CmykcLabel.Text = string.Format("C {0:0}%", (1 - color.R / 255.0 - k) / rest * 100);
            _CmykmLabel.Text = string.Format("M {0:0}%", (1 - color.G / 255.0 - k) / rest * 100);
            _CmykyLabel.Text = string.Format("Y {0:0}%", (1 - color.B / 255.0 - k) / rest * 100);
            _CmykkLabel.Text = string.Format("K {0:0}%", k * 100);
            _HSLColor = new HSLColor(color);
            _HsiLabel.Text = string.Format("H {0} S {1:0}% I {2:0}%", _HSLColor.Hue, _HSLColor.Saturation * 100, _HSLColor.Luminance * 100);
            // Two uppercase hex digits per channel, so (0,122,204) shows as #007ACC.
            _MaLabel.Text = string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
            // Passing the colour to the background control and invalidating it makes that control
            // redraw in the new colour.
            _ItemBackground.SkinColor = color;
            _ItemBackground.Invalidate();
        }

        /// <summary>
        /// Runs when any of the three track bars changes. It skips the changes ShowColor makes
        /// itself.
        /// </summary>
        private void _RgbTrackBarValueChanged(object sender, EventArgs e)
        {
            if (_UpdateUI)
            {
                return;
            }
            // Builds an opaque colour from the current positions of all three bars, not only the
            // bar that moved.
            Color color = Color.FromArgb(_RgbrTrackBarEx.Value, _RgbgTrackBarEx.Value, _RgbbTrackBarEx.Value);
            this.ShowColor(color);
            OnColorChanged(new ColorChangedEventArgs(color));
        }

        /// <summary>
        /// Makes this form owned by the given form, so it stays above that form. A null owner
        /// throws a NullReferenceException at AddOwnedForm.
        /// </summary>
        public SkinSelectForm(Form owner)
            : this()
        {
            _OwnerForm = owner;
            //保证在其他窗体被激活
            _OwnerForm.AddOwnedForm(this);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region _AllControlMouseOver Event

        private void _AllControlMouseOver(object sender, EventArgs e)
        {
            Hide();
            this.TopMost = false;
        }
        #endregion

        #region _ItemBackgroundMouseMove Event

        /// <summary>
        /// Passes the pointer position to SelectSwatch on every move and ignores the result.
        /// MouseDown is the handler that treats a true result as a pick.
        /// </summary>
        private void _ItemBackgroundMouseMove(object sender, MouseEventArgs e)
        {
            if (_ItemBackground != null)
                _ItemBackground.SelectSwatch(e.Location, true, true);
        }
        #endregion

        #region _ItemBackgroundMouseDown Event

        /// <summary>
        /// When SelectSwatch returns true, SkinColor is read back as the picked colour, shown on
        /// every control and then raised as ColorChanged.
        /// </summary>
        private void _ItemBackgroundMouseDown(object sender, MouseEventArgs e)
        {
            if (_ItemBackground != null && _ItemBackground.SelectSwatch(e.Location, false, true))
            {
                this.ShowColor(_ItemBackground.SkinColor);
                OnColorChanged(new ColorChangedEventArgs(_ItemBackground.SkinColor));
            }
        }
        #endregion

        #region OnColorChanged Method

        /// <summary>
        /// Looks up the delegate stored under EventColorChanged and calls it only if a handler is
        /// attached.
        /// </summary>
        protected virtual void OnColorChanged(ColorChangedEventArgs e)
        {
            ColorChangedEventHandler handler = Events[EventColorChanged] as ColorChangedEventHandler;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region OnCreateControl Method
        /// <summary>
        /// 创建控件
        /// </summary>
        protected override void OnCreateControl()
        {
            //不添加下面这两句,会出现创建一个闪一次

            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // UpdateStyles applies the ResizeRedraw style set just before it.
            this.UpdateStyles();

            base.OnCreateControl();
        }

        #endregion

        #region OnFilterMessgaeMouseDown Method
        /// <summary>
        /// 重写_FilterMessgae的虚方法, 如果有窗体需要重写, 可在此修改
        /// </summary>
        protected override void OnFilterMessgaeMouseDown()
        {
            // Hides the popup when the left button goes down outside its client area in screen
            // coordinates. TopMost is cleared here, and Show sets it again.
            if (MouseButtons == MouseButtons.Left
                && !RectangleToScreen(ClientRectangle).Contains(MousePosition))
            {
                Hide();
                TopMost = false;
            }
        }
        #endregion

        #region OnPaintBackground Method

        /// <summary>
        /// Left empty, so the form's own background is not erased. The docked background control
        /// covers the whole client area and paints it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        #endregion

        #region OnResize Method

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
        #endregion

        #region OnSkinStyleChanged Method
        /// <summary>
        /// 通知控件重绘事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSkinStyleChanged(SkinStyleChangedEventArgs e)
        {
            // Raises SkinStyleChanger, using the same keyed lookup as OnColorChanged.
            SkinStyleChangedEventHandler handler = Events[EventSkinStyleChanged] as SkinStyleChangedEventHandler;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region OnVisibleChanged Method

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        #endregion

        #region Show Method
        /// <summary>
        /// 按位置/大小显示窗体及阴影窗体
        /// </summary>
        /// <param name="position">窗体左下角屏幕坐标位置</param>
        /// <param name="bounds">控件大小</param>
        public void Show(Point position, Rectangle bounds)
        {
            // An empty size keeps the current form size.
            if (!bounds.Size.IsEmpty)
                this.Size = bounds.Size;
            _WorkingArea = Screen.GetWorkingArea(position);
            // The position is the popup's lower-left corner, clamped into the working area. With
            // an area of 0..1920 by 0..1040, a size of 180 by 196 and a position of (1850,100): x
            // = min(1850, 1740) = 1740, and y = max(0, min(-96, 844)) = 0.
            int x = Math.Max(_WorkingArea.Left, Math.Min(position.X, _WorkingArea.Right - Width));
            int y = Math.Max(_WorkingArea.Top, Math.Min(position.Y - Height, _WorkingArea.Bottom - Height));
            this.Location = new Point(x, y);
            this.TopMost = true;
            this.Show();
        }
        #endregion

        #region _TryClickButton Event
        /// <summary>
        /// The close control only hides the form, so the same instance and its last colour can be
        /// shown again.
        /// </summary>
        private void _TryClickButton(object sender, EventArgs e)
        {
            Hide();
        }
        #endregion

        #region ItemBackground property
        /// <summary>
        /// Lets code in the same assembly reach the swatch and background control directly.
        /// </summary>
        internal SkinnedControl ItemBackground
        {
            get { return _ItemBackground; }
        } 
        #endregion
    }
}
