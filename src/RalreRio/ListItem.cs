using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace RalreRio
{
    /// <summary>
    /// Owner-drawn button used as a selectable list entry, with hover, pressed and selected states
    /// held in ControlState and Selected.
    /// </summary>
    public class ListItem : Button
    {
        private bool selected;
        private ControlState controlState;
        private int leftOffset;
        /// <summary>
        /// DefaultValue only controls designer serialization and Reset. It does not set the
        /// starting value, so the constructor must set Transparent as well. In Windows Forms,
        /// setting a transparent BackColor throws unless ControlStyles.SupportsTransparentBackColor
        /// is enabled first.
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }
        protected ControlState ControlState
        {
            get
            {
                return controlState;
            }
            set
            {
                if (controlState != value)
                {
                    controlState = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// This must match the value the constructor assigns, 30. Otherwise the designer writes the
        /// property out, or resets it to a value the control never started with.
        /// </summary>
        [DefaultValue(30)]
        public int LeftOffset
        {
            get
            {
                return leftOffset;
            }
            set
            {
                leftOffset = value;
                Invalidate();
            }
        }
        protected RendererBase Renderer
        {
            get
            {
                return RendererFactory.Current;
            }
        }
        /// <summary>
        /// Selected is kept separate from the mouse-driven ControlState. A selected item keeps its
        /// look after the pointer leaves.
        /// </summary>
        [DefaultValue(false)]
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                Invalidate();
            }
        }
        public ListItem()
        {
            InitializeStyles();
            BackColor = Color.Transparent;
            leftOffset = 30;
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        private void InitializeStyles()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }
        private void HandleEvent(object sender, EventArgs e)
        {
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Selected = true;
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ControlState = ControlState.Hover;
        }
        /// <summary>
        /// A mouse-leave override that does not call the base method stops MouseLeave subscribers
        /// from being notified.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ControlState = ControlState.Normal;
        }
        /// <summary>
        /// Because painting is owned here, the styles set in InitializeStyles (user paint, double
        /// buffering) decide whether the base Button drawing still shows through. A held left
        /// button over the item shows the pressed look.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DefaultColorTable table = Renderer.ColorTable;
            bool pressed = controlState == ControlState.Hover && (MouseButtons & MouseButtons.Left) != 0;
            Color back = pressed ? table.BackPressed : controlState == ControlState.Hover ? table.BackHover
                : selected ? table.BackNormal : BackColor;
            base.OnPaintBackground(e);
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            Rectangle textRect = new Rectangle(leftOffset, 0, Math.Max(0, Width - leftOffset), Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, textRect, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
        internal static void Reset()
        {
        }
        internal static void RegisterItem(object item)
        {
        }
        internal static bool CanSelect()
        {
            return true;
        }
        internal static bool CanFocus()
        {
            return true;
        }
        internal static void DrawBackground(object target)
        {
        }
        internal static void SetHovered(object target, bool value)
        {
        }
        internal static void SetStyle(object target, ControlStyles styles, bool value)
        {
        }
        internal static void Refresh(object target)
        {
        }
        internal static Color GetBackgroundColor()
        {
            return default(Color);
        }
        internal static void SetBorderColor(object target, Color value)
        {
        }
        internal static void Invalidate(object target)
        {
        }
        internal static void SetSelectable(object target, bool value)
        {
        }
        internal static MouseButtons GetMouseButtons(object target)
        {
            return default(MouseButtons);
        }
        internal static int GetIndex(object target)
        {
            return default(int);
        }
        internal static void BindData(object target, object value)
        {
        }
        internal static void Attach(object target, object value)
        {
        }
        internal static void Detach(object target, object value)
        {
        }
        internal static void Subscribe(object target, object handler)
        {
        }
        internal static object GetTag(object target)
        {
            return default(object);
        }
        internal static Rectangle GetBounds(object target)
        {
            return default(Rectangle);
        }
        internal static void Bind(object target, object value)
        {
        }
        internal static void Release(object target)
        {
        }
        internal static Color GetForeColor(object target)
        {
            return default(Color);
        }
        internal static void Activate(object target)
        {
        }
        internal static object GetOwner()
        {
            return default(object);
        }
    }
}
