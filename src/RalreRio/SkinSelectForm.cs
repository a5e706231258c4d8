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
        private bool _UpdateUI = false;
        private SkinnedControl _ItemBackGroud = null;
        private SkinControl _Control = null;
        private Form _OwnerForm;
        private HSLColor _HSLColor = null;
        private SkinStyle _SkinStyle = SkinStyle.Rgb;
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
        private static readonly object EventColorChanged = new object();
        private List<Color> _Colors = new List<Color>();
        private static readonly object EventSkinStyleChanged = new object();
       
        #region 事件
        /// <summary>
        /// Accessors store nothing, so handlers added to this event are never kept or raised.
        /// </summary>
        public event ColorChangedEventHandler ColorChanged
        {
            add { }
            remove { }
        }
        public event SkinStyleChangedEventHandler SkinStyleChanger
        {
            add { }
            remove { }
        }
        #endregion

        public SkinSelectForm()
        {
        }

        public SkinSelectForm(Form owner)
        {
            // Registering as an owned form keeps the panel above its owner and makes it minimise
            // and close with the owner while the owner stays the active window; owner must not be
            // null here.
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
            // Any mouse-over handler wired to this method hides the panel and drops TopMost, the
            // same way as a click outside.
            Hide();
            this.TopMost = false;
        }
        #endregion

        #region _ClsoeButtonMouseMove Event

        private void _ClsoeButtonMouseMove(object sender, MouseEventArgs e)
        {
            // The background item may not be set yet, so painting is skipped until it exists.
            if (_ItemBackGroud != null)
                _ItemBackGroud.PicturePaint2(e.Location, true, true);
        }
        #endregion

        #region _ClsoeButtonMouseDown Event

        private void _ClsoeButtonMouseDown(object sender, MouseEventArgs e)
        {
            if (_ItemBackGroud != null)
                _ItemBackGroud.PicturePaint2(e.Location, false, true);
        }
        #endregion

        #region OnColorChanged Method

        protected virtual void OnColorChanged(ColorChangedEventArgs e)
        {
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
            // ResizeRedraw must be applied through UpdateStyles before the base call creates the
            // control, otherwise the form flashes once each time it is created.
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
            // Runs from the message filter for any left mouse-down on the screen; a press outside
            // this form's screen bounds hides it, so the panel closes like a drop-down when the
            // user clicks elsewhere.
            if (MouseButtons == MouseButtons.Left
                && !Bounds.Contains(MousePosition))
            {
                Hide();
                // TopMost is cleared after hiding so a hidden panel does not stay in the top-most
                // band above other windows.
                TopMost = false;
            }
        }
        #endregion

        #region OnPaintBackground Method

        /// <summary>
        /// Left empty on purpose so no background is erased before painting, which avoids flicker
        /// on this borderless form.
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

        }
        #endregion

        #region _TryClickButton Event
        private void _TryClickButton(object sender, EventArgs e)
        {
            Hide();
        }
        #endregion

        #region Control3_0 property
        internal SkinnedControl Control3_0
        {
            get { return _ItemBackGroud; }
        } 
        #endregion
    }
}
