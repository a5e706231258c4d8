using System;
using System.Windows.Forms;
using System.Drawing;


namespace RalreRio
{
    /// <summary>
    /// TextBox扩展控件，更换边框颜色和设置提示信息。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    [System.ComponentModel.Description("TextBox扩展控件，更换边框颜色和设置提示信息。")]
    public class WatermarkTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        private Color _EmptyTextTipColor = Color.DarkGray;
        private string _emptyTextTip = string.Empty;
        private string _TipText = string.Empty;
        private ToolTip _ToolTip;

        /// <summary>
        /// 函数[WatermarkTextBox]
        /// </summary>
        public WatermarkTextBox()
            : base()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
        }


        /// <summary>
        /// 函数[InitToolTip]
        /// 初始化用于提示工具，并绑定提示文本
        /// </summary>
        private void InitToolTip()
        {
            // Nothing to bind until a ToolTip is assigned. The tooltip may serve other controls
            // too, so only this box's tip is switched, never the whole tooltip.
            if (this._ToolTip == null)
            {
                return;
            }
            // Binding leaves this box without a tip; mouse enter binds TipText.
            this._ToolTip.SetToolTip(this, null);
        }

        /// <summary>
        /// 函数[AddToolTip]
        /// 添加文本提示信息
        /// </summary>
        private void AddToolTip()
        {
            //弹出提示信息，文本输入框获取焦点时不弹出
            if ((this._ToolTip != null) && !string.IsNullOrEmpty(this._TipText) && (this._TipText.Trim().Length != 0) && !this.Focused)
            {
                // Whitespace-only tip text counts as empty, and no tooltip appears while the box
                // has focus.
                this._ToolTip.SetToolTip(this, this._TipText);
            }
        }

        /// <summary>
        /// 函数[RemoveToolTip]
        /// 关闭文本提示信息
        /// </summary>
        private void RemoveToolTip()
        {
            if (this._ToolTip != null)
            {
                this._ToolTip.SetToolTip(this, null);
            }
        }


        #region 绘制文本提示信息

        /// <summary>
        /// 函数[DrawEmptyTextTip]
        /// 文本为空且未获得焦点时绘制提示文本
        /// </summary>
        /// <param name="g">绘图对象</param>
        private void DrawEmptyTextTip(Graphics g)
        {
            // The hint shows only when the box is empty, unfocused and has a non-empty hint; the
            // focus check is why the focus handlers invalidate.
            if ((this.Text.Length != 0) || this.Focused || string.IsNullOrEmpty(this._emptyTextTip))
            {
                return;
            }

            TextFormatFlags flags = TextFormatFlags.EndEllipsis;
            if (this.Multiline)
            {
                // Multiline boxes start the hint at the top and wrap it; single-line boxes centre
                // it vertically. Both cut overflow with an ellipsis.
                flags |= TextFormatFlags.Top | TextFormatFlags.WordBreak;
            }
            else
            {
                flags |= TextFormatFlags.VerticalCenter;
            }
            // Right-to-left layout also right-aligns the hint so it starts where typed text would.
            if (this.RightToLeft == RightToLeft.Yes)
            {
                flags |= TextFormatFlags.RightToLeft | TextFormatFlags.Right;
            }

            TextRenderer.DrawText(g, this._emptyTextTip, this.Font, this.ClientRectangle, this._EmptyTextTipColor, flags);
        }

        /// <summary>
        /// 函数[EmptyTextTip]
        /// 获取或设置空文本时的提示文本。
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string EmptyTextTip
        {
            get
            {
                return _emptyTextTip;
            }
            set
            {
                _emptyTextTip = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 函数[EmptyTextTipColor]
        /// 获取或设置空文本时的提示文本颜色。
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "DarkGray")]
        public Color EmptyTextTipColor
        {
            get
            {
                return _EmptyTextTipColor;
            }
            set
            {
                _EmptyTextTipColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 函数[Renderer]
        /// 渲染类
        /// </summary>
        protected RendererBase Renderer
        {
            get
            {
                // Always null here; callers must allow for a null renderer.
                return null;
            }
        }


        #region 属性

        /// <summary>
        /// 函数[TipText]
        /// 属性，设置或返回绑定的提示文本
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string TipText
        {
            get
            {
                return this._TipText;
            }
            set
            {
                this._TipText = value;
            }
        }

        /// <summary>
        /// 函数[ToolTip]
        /// 属性，设置关联的ToolTip提示工具
        /// </summary>
        public ToolTip ToolTip
        {
            set
            {
                // TipText is read at each mouse enter, so it may be set before or after ToolTip.
                this._ToolTip = value;
                this.InitToolTip();
            }
        }

        #endregion

        /// <summary>
        /// 函数[OnEnabledChanged]
        /// 重写EnabledChanged，重绘控件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// 函数[OnGotFocus]
        /// 重写GotFocus
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus changes decide whether the hint shows, so the box is repainted.
            this.Invalidate();
        }

        /// <summary>
        /// 函数[OnLostFocus]
        /// 重写LostFocus
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        /// <summary>
        /// 函数[OnMouseEnter]
        /// 处理文本框鼠标进入事件，同时此两个事件绑定工具提示事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.AddToolTip();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.RemoveToolTip();
        }

        /// <summary>
        /// 函数[OnReadOnlyChanged]
        /// 重写ReadOnlyChanged，重绘控件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            this.Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            // The base paint runs first so the hint is drawn on top of what the native control
            // just painted; reversing the order would let the native paint cover it.
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
            {
                // The native control paints itself rather than raising OnPaint, so the hint is
                // drawn here with a Graphics taken from the handle, which is disposed after each
                // paint.
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    this.DrawEmptyTextTip(g);
                }
            }
        }

        #endregion
    }
}
