/*
 * An owner-drawn list box whose entries are ListBoxExItem objects. All entries are stored in the
 * base ListBox's own item list; the hiding Items wrapper adds, reads, clears and sorts them there.
 * OnDrawItem paints each row in the current colour table's colours. The mouse overrides set two
 * flags that the internal code can read and that are cleared on any button release. UrlListBox
 * adds only a visible-row limit to the list box.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// Owner-drawn list of ListBoxExItem entries, the selected one in the skin's colours. It keeps
    /// count of a held right button and of a left-button drag, so a drop-down stays open while
    /// either is under way.
    /// </summary>
    public class ListBoxEx : ListBox
    {
        private readonly ListBoxExItemCollection _items;
        /// <summary>
        /// This is 1 from a right-button press until the next button release, and 0 otherwise.
        /// </summary>
        internal int rightButtonDown;
        /// <summary>
        /// This is 1 once the mouse moves with the left button held, until the next release.
        /// </summary>
        internal int leftButtonMoving;

        public ListBoxEx()
        {
            _items = new ListBoxExItemCollection(this);
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.ItemHeight = 16;
            // Without integral height, the list keeps the exact height it is given instead of
            // shrinking to whole 16-pixel rows.
            this.IntegralHeight = false;
        }

        /// <summary>
        /// This hides the base Items so that entries go in as ListBoxExItem; items added through
        /// base.Items skip that typing.
        /// </summary>
        public new ListBoxExItemCollection Items
        {
            get { return _items; }
        }

        public new ListBoxExItem SelectedItem
        {
            // This is null when nothing is selected or when the selected entry is not a
            // ListBoxExItem.
            get { return base.SelectedItem as ListBoxExItem; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                rightButtonDown = 1;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                leftButtonMoving = 1;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any button's release clears both flags, even if another button is still held.
            rightButtonDown = 0;
            leftButtonMoving = 0;
            base.OnMouseUp(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The index can be -1, for example when the box is empty and still gets a draw call;
            // such calls paint nothing.
            if (e.Index < 0 || e.Index >= _items.Count)
            {
                return;
            }
            DefaultColorTable table = RendererFactory.Current.ColorTable;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            using (SolidBrush brush = new SolidBrush(selected ? table.BackHover : this.BackColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            // Text is drawn without mnemonic prefixes, so "&" shows as it is, and long text ends
            // in an ellipsis.
            TextRenderer.DrawText(e.Graphics, _items[e.Index].Text, this.Font, e.Bounds, selected ? table.SelectedFore : this.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>
    /// A list entry; the list shows its Text.
    /// </summary>
    public class ListBoxExItem
    {
        public ListBoxExItem(string text)
        {
            this.Text = text;
        }

        public string Text { get; set; }

        public override string ToString()
        {
            return this.Text;
        }
    }

    /// <summary>
    /// The entries of a ListBoxEx.
    /// </summary>
    public class ListBoxExItemCollection : IEnumerable
    {
        private readonly ListBox _owner;

        internal ListBoxExItemCollection(ListBox owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _owner.Items.Count; }
        }

        public ListBoxExItem this[int index]
        {
            // The cast throws if the base list holds an entry of another type.
            get { return (ListBoxExItem)_owner.Items[index]; }
        }

        public int Add(ListBoxExItem item)
        {
            return _owner.Items.Add(item);
        }

        public void Clear()
        {
            _owner.Items.Clear();
        }

        /// <summary>
        /// Orders the entries by their text.
        /// </summary>
        public void Sort()
        {
            ListBoxExItem[] items = new ListBoxExItem[this.Count];
            _owner.Items.CopyTo(items, 0);
            // Array.Sort is not stable, so entries with equal text may swap places.
            Array.Sort(items, (a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCulture));
            // The list is rebuilt inside one update block, so it repaints once rather than for
            // each re-added entry.
            _owner.BeginUpdate();
            _owner.Items.Clear();
            _owner.Items.AddRange(items);
            _owner.EndUpdate();
        }

        public IEnumerator GetEnumerator()
        {
            return _owner.Items.GetEnumerator();
        }
    }

    /// <summary>
    /// The list of a UrlComboBox: it shows at most MaximumVisibleItemCount rows at a time.
    /// </summary>
    public class UrlListBox : ListBoxEx
    {
        /// <summary>
        /// The list shows 8 rows at a time until this is set.
        /// </summary>
        private int _maximumVisibleItemCount = 8;

        public int MaximumVisibleItemCount
        {
            get { return _maximumVisibleItemCount; }
            set { _maximumVisibleItemCount = value; }
        }
    }
}
