/*
 * An abstract combo-box control built on a borderless WatermarkTextBox that holds the text, with a
 * square drop-down button painted at the right edge by a renderer. The constructor creates the
 * editor and wires its text, focus, wheel and key events back into the control. OnCreateControl
 * runs InitCore, which hides the drop-down and syncs the editor's font and colour, and every
 * resize re-runs ResetLayout. Mouse handlers move DropdownButtonState between Normal, Hover and
 * Pressed, and each change repaints the control. Subclasses supply ShowDropdown, HideDropdown and
 * the drop-down panel and list; Text, BackColor, Font, auto-complete and watermark settings are
 * passed through to the editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DesignerSupport;
using RalreRio.ComboDropDown;

namespace RalreRio
{
    [Designer(typeof(ComboBoxBaseDesigner))]
    public abstract class ComboBoxBase : Control
    {
        /// <summary>
        /// When false, the mouse-down, mouse-move and wheel handlers ignore the button area, so no
        /// hover, press or drop-down comes from it.
        /// </summary>
        private bool isDropDown;
        private bool showImage;
        /// <summary>
        /// Written only through DropdownButtonState, so that each change of state repaints the
        /// button.
        /// </summary>
        private ControlState dropdownButtonState;
        private Image defaultImage;
        /// <summary>
        /// A private key object for this instance's EnterKeyPressed handlers in the Events list; no
        /// other key can collide with it.
        /// </summary>
        private readonly object EnterKeyPressedKey = new object();
        private WatermarkTextBox editor;
        private ComboBoxStyle dropDownStyle = ComboBoxStyle.DropDown;
        private DrawMode drawMode = DrawMode.Normal;
        private bool integralHeight;
        private int listHeight;
        /// <summary>
        /// The drop-down panel that shows the list, and the list in it; a subclass sets both.
        /// </summary>
        internal DropDownPanel editorControlWrapper;
        private ListBoxEx innerListBox;

        /// <summary>
        /// Raised when Return is pressed in the editor with no modifier keys; Shift+Return and
        /// similar combinations do not raise it.
        /// </summary>
        public event EventHandler EnterKeyPressed
        {
            add
            {
                Events.AddHandler(EnterKeyPressedKey, value);
            }
            remove
            {
                Events.RemoveHandler(EnterKeyPressedKey, value);
            }
        }

        protected ComboBoxBase()
        {
            showImage = true;

            // The editor takes the control's font at construction; its Location is only a start
            // value, because ResetLayout sets its bounds on every resize.
            editor = new WatermarkTextBox
            {
                BorderStyle = BorderStyle.None,
                TabStop = false,
                Location = new Point(1, 4),
                Font = Font
            };

            editor.BackColor = BackColor;
            editor.TextChanged += EditorTextChanged;
            editor.GotFocus += EditorGotFocus;
            editor.MouseWheel += EditorMouseWheel;
            editor.KeyDown += EditorKeyDown;

            Controls.Add(editor);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected virtual void HideDropdown()
        {
        }

        /// <summary>
        /// Runs once the handle is created, from OnCreateControl; an override that calls base keeps
        /// the drop-down hidden at start and the editor's font and colour in line with the control.
        /// </summary>
        protected virtual void InitCore()
        {
            HideDropdown();

            editor.Font = Font;
            editor.ForeColor = ForeColor;
        }

        /// <summary>
        /// Places the editor left of the dropdown button, centred in height.
        /// </summary>
        protected void ResetLayout()
        {
            // With Width 150 and Height 23, the button is 23 wide, so the editor gets x 3 and
            // width 150 - 23 - 4 = 123, and y is (23 - editor height) / 2; Math.Max keeps the
            // width at 0 rather than negative when the control is very narrow.
            editor.SetBounds(3, (Height - editor.Height) / 2, Math.Max(0, Width - DropdownButtonRect.Width - 4), editor.Height);
        }

        /// <summary>
        /// Returns early while the pointer is over the editor, while the control holds focus, or
        /// while the button is pressed; only otherwise does it go on to the leave handling.
        /// </summary>
        private void CheckMouseLeave()
        {
            if (Editor != null && (Editor.ClientRectangle.Contains(Editor.PointToClient(MousePosition)) || ContainsFocus))
            {
                return;
            }
            if ((DropdownButtonState & ControlState.Pressed) == ControlState.Pressed)
            {
                return;
            }
            OnMouseLeaveDropdown(EventArgs.Empty);
        }

        private void OnMouseLeaveDropdown(EventArgs e)
        {
            // Hides the drop-down only when the pointer is still inside the button's image area.
            if (IsDropdown && ImageRect.Contains(PointToClient(MousePosition)))
            {
                this.HideDropdown();
            }
        }

        /// <summary>
        /// A wheel turn over the editor first focuses the control, then opens the drop-down if the
        /// pointer is inside the button's image area.
        /// </summary>
        private void EditorMouseWheel(object sender, EventArgs e)
        {
            if (!Focused)
            {
                // Focusing the control runs OnGotFocus, which passes the focus straight on to the
                // editor.
                base.Focus();
            }

            if (IsDropdown && ImageRect.Contains(PointToClient(MousePosition)))
            {
                ShowDropdown();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            InitCore();
        }

        protected virtual void OnEditorTextChanged()
        {
            base.OnTextChanged(EventArgs.Empty);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
        }

        /// <summary>
        /// Base is not called here, so the control's GotFocus event is raised from EditorGotFocus
        /// instead, once the editor actually has focus.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            editor.Focus();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // A press inside ImageRect marks the button Pressed; OnMouseMove keeps it Pressed
            // while the left button stays down.
            if (IsDropdown && ImageRect.Contains(e.Location))
            {
                DropdownButtonState = ControlState.Pressed;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Leaving the control always drops the button back to Normal, even while it is
            // pressed.
            DropdownButtonState = ControlState.Normal;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!IsDropdown)
            {
                return;
            }

            if (ImageRect.Contains(e.Location))
            {
                // Pressed survives a move only if the left button is held and the press began on
                // the button; otherwise the pointer over the button shows Hover.
                if ((e.Button == MouseButtons.Left) && (DropdownButtonState & ControlState.Pressed) == ControlState.Pressed)
                {
                    DropdownButtonState = ControlState.Pressed;
                }
                else
                {
                    DropdownButtonState = ControlState.Hover;
                }
            }
            else
            {
                DropdownButtonState = ControlState.Normal;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResetLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A new renderer is created from the factory on each paint and draws the frame, the
            // focus look and the button in its current state.
            Renderer.Paint(DropdownButtonState, e.Graphics, ClientRectangle, ContainsFocus, DropdownButtonRect);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected virtual void ShowDropdown()
        {
        }

        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                // The handler is looked up in the Events list under this instance's key; when no
                // one subscribed, nothing is raised.
                EventHandler handler = Events[EnterKeyPressedKey] as EventHandler;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private void EditorGotFocus(object sender, EventArgs e)
        {
            // Raising GotFocus through base here skips the override above, which would move focus
            // to the editor again; when the control itself is focused nothing is raised.
            if (this.Focused)
            {
                return;
            }

            base.OnGotFocus(e);
        }

        private void EditorTextChanged(object sender, EventArgs e)
        {
            OnEditorTextChanged();
        }

        /// <summary>
        /// Hidden from the designer and editor browsing; the setter colours the editor before the
        /// control so both show the same background.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                editor.BackColor = value;
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Passes straight through to the editor, so a subclass can expose auto-completion under
        /// its own public property.
        /// </summary>
        protected AutoCompleteMode AutoCompleteModeCore
        {
            get
            {
                return editor.AutoCompleteMode;
            }
            set
            {
                editor.AutoCompleteMode = value;
            }
        }

        protected AutoCompleteSource AutoCompleteSourceCore
        {
            get
            {
                return editor.AutoCompleteSource;
            }
            set
            {
                editor.AutoCompleteSource = value;
            }
        }

        [DefaultValue(typeof(Image), "")]
        public Image DefaultImage
        {
            get
            {
                return defaultImage;
            }
            set
            {
                defaultImage = value;
            }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(150, 23);
            }
        }

        /// <summary>
        /// A square as tall as the control at its right edge; with Width 150 and Height 23 it is
        /// (127, 0, 23, 23).
        /// </summary>
        protected Rectangle DropdownButtonRect
        {
            get
            {
                return new Rectangle(Width - Height, 0, Height, Height);
            }
        }

        protected ControlState DropdownButtonState
        {
            get
            {
                return dropdownButtonState;
            }
            set
            {
                // The repaint happens only on a real change, so repeated mouse moves in the same
                // state do not invalidate the control.
                if (dropdownButtonState != value)
                {
                    dropdownButtonState = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(DrawMode.Normal)]
        public DrawMode DrawMode
        {
            get
            {
                return drawMode;
            }
            set
            {
                drawMode = value;
            }
        }

        /// <summary>
        /// Whether the list is shown.
        /// </summary>
        [Browsable(false)]
        public bool DroppedDown
        {
            get
            {
                // False when no drop-down panel has been set, as well as when the panel is hidden.
                return editorControlWrapper != null && editorControlWrapper.Visible;
            }
        }

        [DefaultValue(ComboBoxStyle.DropDown)]
        public ComboBoxStyle DropDownStyle
        {
            get
            {
                return dropDownStyle;
            }
            set
            {
                dropDownStyle = value;
            }
        }

        protected TextBox Editor
        {
            get
            {
                return editor;
            }
        }

        [DefaultValue("")]
        public string EmptyTextTip
        {
            get
            {
                return editor.EmptyTextTip;
            }
            set
            {
                editor.EmptyTextTip = value;
            }
        }

        [DefaultValue(typeof(Color), "DarkGray")]
        public Color EmptyTextTipColor
        {
            get
            {
                return editor.EmptyTextTipColor;
            }
            set
            {
                editor.EmptyTextTipColor = value;
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;

                // Guarded because the editor may not exist yet when the font is set; the explicit
                // OnFontChanged comes after the editor has the new font.
                if (editor != null)
                {
                    editor.Font = value;
                }

                OnFontChanged(EventArgs.Empty);
            }
        }

        [DefaultValue(false)]
        public bool IntegralHeight
        {
            get
            {
                return integralHeight;
            }
            set
            {
                integralHeight = value;
            }
        }

        internal ListBoxEx InnerListBox
        {
            get
            {
                return innerListBox;
            }
            set
            {
                innerListBox = value;
            }
        }

        internal bool isHelperHandleCreated
        {
            get
            {
                // False until a subclass sets the drop-down panel and that panel has a window
                // handle.
                return editorControlWrapper != null && editorControlWrapper.IsHandleCreated;
            }
        }

        /// <summary>
        /// The height the drop-down panel gave the list.
        /// </summary>
        internal int ListHeight
        {
            get
            {
                return listHeight;
            }
            set
            {
                listHeight = value;
            }
        }

        /// <summary>
        /// The button area shrunk by 2 pixels on each side and used as the hit area for clicks and
        /// the wheel; for (127, 0, 23, 23) it gives (129, 2, 19, 19).
        /// </summary>
        protected Rectangle ImageRect
        {
            get
            {
                Rectangle rect = DropdownButtonRect;
                rect.Inflate(-2, -2);
                return rect;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsDropdown
        {
            get
            {
                return isDropDown;
            }
            set
            {
                if (isDropDown != value)
                {
                    isDropDown = value;
                }
            }
        }

        /// <summary>
        /// Each read builds a fresh renderer for this control, so nothing is cached between paints.
        /// </summary>
        protected RendererBase Renderer
        {
            get
            {
                return RendererFactory.Create(this);
            }
        }

        [DefaultValue(true)]
        public bool ShowImage
        {
            get
            {
                return showImage;
            }
            set
            {
                if (showImage != value)
                {
                    showImage = value;
                    Invalidate();
                }
            }
        }

        [Localizable(true), Bindable(true)]
        public override string Text
        {
            get
            {
                return editor.Text;
            }
            // Setting text on the editor fires its TextChanged, which leads through
            // OnEditorTextChanged to the control's own TextChanged.
            set
            {
                editor.Text = value;
            }
        }
    }
}
