using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using RalreRio;
using RalreRio.ColorManager;
using Interaction;
using WindowMessages;
namespace ListBoxBehaviors
{
    /// <summary>
    /// Pop-up window that hosts the list box and raises ItemChosen for the picked entry.
    /// </summary>
    class ListBoxBehavior : RoundedForms.RoundedForm
    {
        private object listControl;
        /// <summary>
        /// Key object for the ItemChosen event. It is static, so all instances share one key, and
        /// it is assigned only once, in the static constructor.
        /// </summary>
        private static readonly object EventItemChosen;
        internal RalreRio.ListBoxEx ListBox
        {
            get
            {
                return default(RalreRio.ListBoxEx);
            }
        }
        /// <summary>
        /// Handlers receive a SkinSelectMessages.SkinMessageArgs. Subscribers should not assume any
        /// particular thread beyond the one that runs the form's message loop.
        /// </summary>
        public event EventHandler<SkinSelectMessages.SkinMessageArgs> ItemChosen;
        public ListBoxBehavior()
        {
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
        }
        private void ListBoxMouseMove(object sender, MouseEventArgs e)
        {
        }
        private void ListBoxMouseClick(object sender, MouseEventArgs e)
        {
        }
        private void OnItemChosen(SkinSelectMessages.SkinMessageArgs e)
        {
        }
        /// <summary>
        /// The order matters. Initialize runs before EventItemChosen is assigned, so
        /// EventItemChosen is still null while Initialize runs. Anything Initialize does must not
        /// depend on the event key.
        /// </summary>
        static ListBoxBehavior()
        {
            Initialize();
            EventItemChosen = new object();
        }
        internal static void Initialize()
        {
        }
        internal static void OnItemAdded(object target, object item)
        {
        }
        internal static void OnItemRemoved(object target, object item)
        {
        }
        internal static bool CanScroll()
        {
            return true;
        }
        internal static bool IsAttached()
        {
            return true;
        }
        internal static void SetAllowDrag(object target, bool value)
        {
        }
        internal static void ClearItems(object target)
        {
        }
        internal static void Sort(object target)
        {
        }
        internal static Color MakeColor(int red, int green, int blue)
        {
            return default(Color);
        }
        internal static void SetSelectionColor(object target, Color value)
        {
        }
        internal static void SetBorderStyle(object target, BorderStyle value)
        {
        }
        internal static void SetDrawMode(object target, DrawMode value)
        {
        }
        internal static void SetIntegralHeight(object target, bool value)
        {
        }
        internal static void SetItemHeight(object target, int value)
        {
        }
        internal static void SetLocation(object target, Point value)
        {
        }
        internal static void SetDataSource(object target, object value)
        {
        }
        internal static void SetBackColor(object target, Color value)
        {
        }
        internal static void SetSize(object target, Size value)
        {
        }
        internal static void SetTopIndex(object target, int value)
        {
        }
        internal static void SetMinimumSize(object target, Size value)
        {
        }
        internal static object GetSelectedItem(object target)
        {
            return default(object);
        }
        internal static void SetTag(object target, object value)
        {
        }
        internal static void SetFormat(object target, object value)
        {
        }
        internal static void SetMultiColumn(object target, bool value)
        {
        }
        internal static Point GetCursorLocation(object target)
        {
            return default(Point);
        }
        internal static int IndexFromPoint(object target, Point point)
        {
            return default(int);
        }
        internal static void SetSelectedIndex(object target, int value)
        {
        }
        internal static int GetItemCount(object target)
        {
            return default(int);
        }
        internal static object GetDataSource(object target)
        {
            return default(object);
        }
        internal static void RefreshItems(object target)
        {
        }
        internal static object GetParentControl(object target)
        {
            return default(object);
        }
        internal static object FindItem(object target, object value)
        {
            return default(object);
        }
    }
}
