using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DesignerSupport;

namespace RalreRio
{
    [Designer(typeof(ComboBoxBaseDesigner))]
    public class WatermarkSearchBox : Control
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public WatermarkSearchBox()
        {
            // Components are wired before the state is set, so the setter's colour change applies
            // to a text box that is already a child control.
            InitComponents();

            // Set initial state.
            ControlState = ControlState.Normal;
        }


        #endregion

        #region Events

        /// <summary>
        /// Occurs when the drop down menu is about to show.
        /// </summary>
        public event EventHandler DropDownButtonClick
        {
            // Handlers live in the control's Events list, keyed by the identity of this object, so
            // add and remove must use the same key.
            add { Events.AddHandler(_objDropDownButtonClick, value); }
            remove { Events.RemoveHandler(_objDropDownButtonClick, value); }
        }

        /// <summary>
        /// Occurs when Enter key is pressed.
        /// </summary>
        public event EventHandler EnterKeyPressed
        {
            add { Events.AddHandler(_objEnterKeyPressed, value); }
            remove { Events.RemoveHandler(_objEnterKeyPressed, value); }
        }

        #endregion

        #region Private Members

        private ContextMenuStrip _contextMenuStrip;

        /// <summary>
        /// This value is replaced in the constructor, which sets Normal through the property.
        /// </summary>
        private ControlState _controlState = new ControlState();
        private Image _defaultImage;

        private static readonly object _objDropDownButtonClick = new object();
        private readonly object _objEnterKeyPressed = new object();
        private ToolStripItem _selectedItem;
        private WatermarkTextBox m_txtSearch = new WatermarkTextBox();

        #endregion
        #region Methods

        /// <summary>
        /// Stores the clicked drop down menu item and takes over its text.
        /// </summary>
        private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            _selectedItem = e.ClickedItem;
            // Comparing first avoids reassigning the same text to the inner text box.
            if (Text != e.ClickedItem.Text)
                Text = e.ClickedItem.Text;
        }

        /// <summary>
        /// Releases all resources being used by this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_contextMenuStrip != null)
                {
                    // Detach the handler before disposing so a disposed menu never calls back into
                    // this control.
                    _contextMenuStrip.ItemClicked -= contextMenuStrip_ItemClicked;
                    _contextMenuStrip.Dispose();
                }

                m_txtSearch.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes components.
        /// </summary>
        private void InitComponents()
        {
            _contextMenuStrip = new ContextMenuStrip();
            _contextMenuStrip.ItemClicked += contextMenuStrip_ItemClicked;

            ResizeControls();

            m_txtSearch.KeyDown += txtSearch_KeyDown;
            // Repaint on focus changes of the inner box, because the renderer receives this
            // control's focus state.
            m_txtSearch.GotFocus += delegate { Invalidate(); };
            m_txtSearch.LostFocus += delegate { Invalidate(); };
            // Mouse events over the inner text box are forwarded so hover and press states still
            // update while the pointer is over the text area.
            m_txtSearch.MouseMove += (sender, e) => OnMouseMove(e);
            m_txtSearch.MouseDown += (sender, e) => OnMouseDown(e);
            m_txtSearch.MouseLeave += (sender, e) => OnMouseLeave(e);
            m_txtSearch.MouseUp += (sender, e) => OnMouseUp(e);

            // The text box must be a child before any layout runs against it.
            Controls.Add(m_txtSearch);
        }

        /// <summary>
        /// Raises the EnterKeyPressed event.
        /// </summary>
        /// <param name="e">An EventArgs containing event data.</param>
        private void OnEnterKeyPressed(EventArgs e)
        {
            // The cast gives null when no handler was added, so nothing is raised then.
            EventHandler handler = Events[_objEnterKeyPressed] as EventHandler;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Called when the control is first created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        /// <summary>
        /// Raises the DropDownButtonClick event.
        /// </summary>
        /// <param name="e">An EventArgs containing event data.</param>
        protected virtual void OnDropDownButtonClick(EventArgs e)
        {
            EventHandler handler = Events[_objDropDownButtonClick] as EventHandler;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Raises the FontChanged event.
        /// </summary>
        /// <param name="e">An EventArgs containing event data.</param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
        }

        /// <summary>
        /// Raises the MouseDown event.
        /// </summary>
        /// <param name="e">A MouseEventArgs containing event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Enabled && e.Button == MouseButtons.Left)
            {
                if (ButtonRect.Contains(e.Location))
                {
                    ControlState = ControlState.Pressed;

                    // The event is raised before the menu is shown, so handlers can fill or change
                    // the menu items first.
                    OnDropDownButtonClick(EventArgs.Empty);

                    if (DropDownMenu != null)
                    {
                        // Opens the menu left-aligned with this control and one pixel below its
                        // bottom edge.
                        var point = new Point(0, Height + 1);
                        DropDownMenu.Show(PointToScreen(point));
                    }
                }
                else
                {
                    // A left click outside the button moves keyboard focus into the text box.
                    if (m_txtSearch.Focused == false)
                        m_txtSearch.Focus();
                }
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// Raises the MouseLeave event.
        /// </summary>
        /// <param name="e">An EventArgs containing event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (Enabled == false)
                return;

            // A focused control keeps its focused state when the pointer leaves.
            if (_controlState != ControlState.Focused)
                ControlState = ControlState.Normal;

            m_txtSearch.BackColor = BackColor;
        }

        /// <summary>
        /// Raises the MouseMove event.
        /// </summary>
        /// <param name="e">A MouseEventArgs containing event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (Enabled == false)
                return;

            // While pressed, moves are ignored, so the state holds until mouse up.
            if (_controlState == ControlState.Pressed)
                return;

            if (ButtonRect.Contains(e.Location))
            {
                m_txtSearch.BackColor = BackColor;

                // Hovering the button opens the menu, and the state goes back to Normal.
                if (DropDownMenu != null)
                {
                    DropDownMenu.Show(PointToScreen(new Point(0, Height + 1)));
                    ControlState = ControlState.Normal;
                }
            }
            else
            {
                // Hover highlight never overrides the focused state.
                if (_controlState != ControlState.Focused)
                    ControlState = ControlState.Highlighted;
            }
        }

        /// <summary>
        /// Raises the MouseUp event.
        /// </summary>
        /// <param name="e">A MouseEventArgs containing event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing over the button leaves it highlighted. Elsewhere the state returns to
            // Normal unless the control is focused.
            if (_controlState != ControlState.Focused)
            {
                ControlState = ButtonRect.Contains(e.Location)
                    ? ControlState.Highlighted
                    : ControlState.Normal;
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Raises the Paint event.
        /// </summary>
        /// <param name="e">A PaintEventArgs containing event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Renderer.Paint(_controlState, e.Graphics, ClientRectangle, Focused, ButtonRect);
        }

        /// <summary>
        /// Raises the Resize event.
        /// </summary>
        /// <param name="e">An EventArgs containing event data.</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The inner box follows the new size, because its width depends on the button width.
            ResizeControls();
        }

        /// <summary>
        /// Resize the controls in this user control.
        /// </summary>
        private void ResizeControls()
        {
            // The text box fills everything left of the button, inset one pixel on each side. For
            // example, Width 200 and Height 22 with a 24-pixel button give bounds (1, 1, 174, 20).
            m_txtSearch.Bounds = new Rectangle(1, 1, Width - ButtonRect.Width - 2, Height - 2);
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Raises EnterKeyPressed when the Enter key is pressed in the text box.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            // The key data is passed on as the event arguments, so handlers can cast back to
            // KeyEventArgs.
            OnEnterKeyPressed(e);
        }


        /// <summary>
        /// Gets the rectangle that represents the virtual button on the textbox.
        /// </summary>
        protected Rectangle ButtonRect
        {
            // The button spans the full height and is the image width plus 4 pixels wide, which is
            // 24. With Width 200 it starts at x = 176.
            get { return new Rectangle(Width - ImageRect.Width - 4, 0, ImageRect.Width + 4, Height); }
        }

        private ControlState ControlState
        {
            set
            {
                _controlState = value;

                // Setting the Focused state also moves keyboard focus into the inner text box.
                if (value == ControlState.Focused)
                    m_txtSearch.Focus();

                // Normal and Disable show a white background. Every other state uses the light
                // blue highlight.
                m_txtSearch.BackColor = (value == ControlState.Normal || value == ControlState.Disable) ? Color.White : Color.FromArgb(229, 243, 255);
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets an image displayed under when no hot letter or highlight and the text box does not own focus.
        /// </summary>
        /// <value>The default image. The default value is null.</value>
        [DefaultValue(typeof(Image), "")]
        public Image DefaultImage
        {
            get
            {
                return _defaultImage;
            }
            set
            {
                _defaultImage = value;
                // Repaint so the new image shows at once.
                Invalidate();
            }
        }

        /// <summary>
        /// Gets the default size of the control.
        /// </summary>
        protected override Size DefaultSize
        {
            // The default height is the text box height plus 2, leaving one pixel of border above
            // and below it.
            get { return new Size(200, m_txtSearch.Height + 2); }
        }

        /// <summary>
        /// Specifies the shortcut menu for the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public ContextMenuStrip DropDownMenu
        {
            // The menu is created once in InitComponents. Only its items can change, which is why
            // the designer serializes its content.
            get { return _contextMenuStrip; }
        }

        /// <summary>
        /// Gets or sets the 'Search tip text' associated with this control.
        /// </summary>
        [DefaultValue("")]
        public string EmptyTextTip
        {
            get { return m_txtSearch.EmptyTextTip; }
            // The hint text is stored in the inner text box, so this control keeps no copy of it.
            set { m_txtSearch.EmptyTextTip = value; }
        }

        /// <summary>
        /// Gets or sets the color of the text in the control when the control not has focus.
        /// </summary>
        /// <value>The color of the 'Search tip text'. The default value is Color.DarkGray.</value>
        [DefaultValue(typeof(Color), "DarkGray")]
        public Color EmptyTextTipColor
        {
            get { return m_txtSearch.EmptyTextTipColor; }
            set { m_txtSearch.EmptyTextTipColor = value; }
        }

        /// <summary>
        /// Gets the rectangle that represents the virtual image on the textbox.
        /// </summary>
        protected Rectangle ImageRect
        {
            // The image area is the rightmost 20 pixels of the client area at full height.
            get { return new Rectangle(ClientRectangle.X + ClientRectangle.Width - 20, 0, 20, ClientRectangle.Height); }
        }

        /// <summary>
        /// Gets the renderer.
        /// </summary>
        protected RendererBase Renderer
        {
            // The renderer is fetched from the factory on every paint.
            get { return RendererFactory.GetWatermarkSearchBoxRenderer(); }
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolStripItem SelectedItem
        {
            // Only a menu click sets this. Typing in the box leaves it unchanged.
            get { return _selectedItem; }
        }

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        [DefaultValue("")]
        public override string Text
        {
            get
            {
                // Text always reads from and writes to the inner text box, so typed text and menu
                // choices share one value.
                return m_txtSearch.Text;
            }
            set { m_txtSearch.Text = value; }
        }


        #endregion
    }
}
