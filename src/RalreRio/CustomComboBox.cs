/*
 * A combo box whose list is a ListBoxEx shown inside a DropDownPanel that opens beneath the
 * control. The list box holds the selection: SelectedIndex reads it, and SetSelectedIndexCore
 * checks the index, scrolls it into view, copies the item's text into the editor and may raise
 * SelectedIndexChanged. Clicking a row commits it, which hides the panel and raises the event.
 * Hovering only marks rows, and whenever the panel hides, the list's selection goes back to
 * chosenItem, the item last shown in the editor. Left presses on the control, the mouse wheel and
 * the Up and Down keys all lead into these same paths.
 */
namespace RalreRio;

using RalreRio;
using RalreRio.ComboDropDown;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

public class CustomComboBox : ComboBoxBase
{
    /// <summary>
    /// Follows the panel's Visible flag and is refreshed in HandleDropDownClosed; WndProc reads it
    /// to choose between opening and closing the list.
    /// </summary>
    private bool droppedDown;
    private DropDownPanel dropDownPanel;
    private int maxDropDownItem;
    private int itemHeight;
    private ListBoxEx listBox;
    /// <summary>
    /// The item last copied into the editor. When the panel hides, the list's selection is put back
    /// to it, which undoes any hover marking.
    /// </summary>
    private ListBoxExItem chosenItem;
    /// <summary>
    /// Key for the handler list in base.Events, created once in the static constructor and shared
    /// by every instance.
    /// </summary>
    private static readonly object EventSelectedIndexChanged;

    public event EventHandler SelectedIndexChanged
    {
        add
        {
            base.Events.AddHandler(EventSelectedIndexChanged, value);
        }
        remove
        {
            base.Events.RemoveHandler(EventSelectedIndexChanged, value);
        }
    }

    static CustomComboBox()
    {
        EventSelectedIndexChanged = new object();
    }

    protected override void Dispose(bool disposing)
    {
        // The panel holds the list box as a child, so disposing the panel also disposes the list.
        // Clearing the field makes a second call skip it.
        if (disposing && dropDownPanel != null)
        {
            dropDownPanel.Dispose();
            dropDownPanel = null;
        }
        base.Dispose(disposing);
    }

    private void HandleListBoxClick(object sender, EventArgs e)
    {
        this.CommitSelection();
    }

    protected override void HideDropdown()
    {
        dropDownPanel.Hide();
    }

    protected override void InitCore()
    {
        listBox.Font = this.Font;
        base.InitCore();
    }

    private void HandleListBoxMouseMove(object sender, MouseEventArgs e)
    {
        // The item under the pointer is marked while the list is open; closing the list without
        // a choice marks the chosen item again.
        int index = listBox.IndexFromPoint(e.Location);
        // A negative index, meaning no item is under the pointer, is ignored, and an equal index
        // skips a needless reassignment.
        if (index >= 0 && index != listBox.SelectedIndex)
        {
            listBox.SelectedIndex = index;
        }
    }

    private void HandleListBoxMouseUp(object sender, MouseEventArgs e)
    {
        // A right-button release closes the list without committing, and the hide then restores
        // the chosen item.
        if (e.Button == MouseButtons.Right)
        {
            this.HideDropdown();
        }
    }

    /// <summary>
    /// As wide as the combo box, with room for up to MaxDropDownItem rows; the drop-down panel
    /// takes the scroll bar width off the width.
    /// </summary>
    private Size GetDropDownSize()
    {
        // Rows are clamped to between one and maxDropDownItem. With 20 items, a limit of 8 and
        // 16-pixel rows, the height is 128; an empty list still gets one 16-pixel row. A control
        // 120 pixels wide gives a width of 135.
        int rows = Math.Max(1, Math.Min(listBox.Items.Count, maxDropDownItem));
        return new Size(this.Width + 15, rows * itemHeight);
    }

    private void HandleDropDownClosed(object sender, EventArgs e)
    {
        // Runs on every visibility change, when showing as well as hiding, so droppedDown always
        // matches the panel.
        droppedDown = dropDownPanel.Visible;
        if (!droppedDown)
        {
            // On hiding, the index marked by hovering is replaced by the chosen item's index, or
            // by -1 when nothing was chosen or IndexOf does not find the item.
            listBox.SelectedIndex = chosenItem != null ? ((ListBox)listBox).Items.IndexOf(chosenItem) : -1;
        }
    }

    private void UpdateEditorText()
    {
        // Records the list's current selection as the chosen item and shows its text, or an empty
        // string when nothing is selected.
        ListBoxExItem item = listBox.SelectedItem;
        chosenItem = item;
        this.Text = item != null ? item.Text : string.Empty;
    }

    protected void RaiseSelectionChanged(EventArgs e)
    {
        EventHandler handler = base.Events[EventSelectedIndexChanged] as EventHandler;
        if (handler != null)
        {
            handler(this, e);
        }
    }

    internal void ClearItems()
    {
        listBox.Items.Clear();
        // Brings the editor text and chosenItem into line with whatever selection the list has
        // left after the clear.
        this.UpdateEditorText();
    }

    internal void SelectIndexInternal(int index)
    {
        // Passes false, so SelectedIndexChanged is not raised, unlike in the SelectedIndex setter.
        this.SetSelectedIndexCore(index, false);
    }

    internal void CommitSelection()
    {
        // chosenItem is updated before the panel hides, so HandleDropDownClosed, which runs on
        // that visibility change, keeps the new choice instead of restoring the old one. The event
        // is raised last, once the text and the list agree.
        this.UpdateEditorText();
        this.HideDropdown();
        this.RaiseSelectionChanged(EventArgs.Empty);
    }

    private void EnsureItemVisible(int index)
    {
        // Counts whole visible rows, at least one. An index above the top row scrolls up to it; an
        // index below the last visible row scrolls until it becomes the last. With 128 pixels and
        // 16-pixel rows there are 8 rows, so with top 0 and index 10, TopIndex becomes 3. An index
        // of -1 matches neither branch and leaves scrolling alone.
        int rows = Math.Max(1, listBox.ClientSize.Height / itemHeight);
        if (index >= 0 && index < listBox.TopIndex)
        {
            listBox.TopIndex = index;
        }
        else if (index >= listBox.TopIndex + rows)
        {
            listBox.TopIndex = index - rows + 1;
        }
    }

    private void SetSelectedIndexCore(int index, bool notify)
    {
        // An index below -1, past the end or equal to the current one returns with no change and
        // no event, while -1 clears the selection. With 5 items, an index of 5 is rejected.
        if (index < -1 || index >= listBox.Items.Count || index == listBox.SelectedIndex)
        {
            return;
        }
        listBox.SelectedIndex = index;
        this.EnsureItemVisible(index);
        this.UpdateEditorText();
        if (notify)
        {
            this.RaiseSelectionChanged(EventArgs.Empty);
        }
    }

    protected override void OnEditorTextChanged()
    {
        base.OnEditorTextChanged();
        // Repaints so the control shows the new editor text.
        this.Invalidate();
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        // A positive delta moves up one item and any other delta moves down one. The lower end is
        // clamped to 0, and the upper end is left to SetSelectedIndexCore, which rejects an index
        // equal to the count. With no selection (-1), either direction selects item 0.
        this.SetSelectedIndexCore(Math.Max(0, this.SelectedIndex + (e.Delta > 0 ? -1 : 1)), true);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
    }

    /// <summary>
    /// The Up and Down keys in the editor move the selection; other keys go on to the editor.
    /// </summary>
    protected override bool ProcessKeyPreview(ref Message m)
    {
        const int WM_KEYDOWN = 0x100;
        if (m.Msg == WM_KEYDOWN)
        {
            // For a key-down message, WParam holds the virtual-key code.
            Keys key = (Keys)m.WParam.ToInt32();
            if (key == Keys.Up || key == Keys.Down)
            {
                this.SetSelectedIndexCore(Math.Max(0, this.SelectedIndex + (key == Keys.Up ? -1 : 1)), true);
                // Returning true consumes the key, so the editor never receives it. The same
                // clamping as for the mouse wheel applies.
                return true;
            }
        }
        return base.ProcessKeyPreview(ref m);
    }

    protected override void ShowDropdown()
    {
        // The panel is placed from the control's screen rectangle before it is shown.
        // EnsureItemVisible runs afterwards, so its row count uses the list's new height.
        dropDownPanel.ResizeDropPanel(this.RectangleToScreen(this.ClientRectangle), this.GetDropDownSize());
        dropDownPanel.Show(this.FindForm());
        this.EnsureItemVisible(listBox.SelectedIndex);
    }

    protected override void WndProc(ref Message m)
    {
        // A left press on the control itself (the editor covers the rest) opens or closes the list.
        const int WM_LBUTTONDOWN = 0x201;
        if (m.Msg == WM_LBUTTONDOWN)
        {
            if (droppedDown)
            {
                this.HideDropdown();
            }
            else
            {
                this.ShowDropdown();
            }
        }
        // The message still reaches the base WndProc after the toggle.
        base.WndProc(ref m);
    }

    [Browsable(true)]
    [Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
        typeof(UITypeEditor))]
    public AutoCompleteStringCollection AutoCompleteCustomSource
    {
        get
        {
            // Stored on the editor control rather than in this class.
            return this.Editor.AutoCompleteCustomSource;
        }
        set
        {
            this.Editor.AutoCompleteCustomSource = value;
        }
    }

    [Browsable(true)]
    [DefaultValue(typeof(AutoCompleteMode), "0")]
    public AutoCompleteMode AutoCompleteMode
    {
        get
        {
            return this.AutoCompleteModeCore;
        }
        set
        {
            this.AutoCompleteModeCore = value;
        }
    }

    [Browsable(true)]
    [DefaultValue(typeof(AutoCompleteSource), "128")]
    public AutoCompleteSource AutoCompleteSource
    {
        get
        {
            return this.AutoCompleteSourceCore;
        }
        set
        {
            this.AutoCompleteSourceCore = value;
        }
    }

    /// <summary>
    /// Sixteen pixels per row is the designer default.
    /// </summary>
    [DefaultValue(16)]
    public int ItemHeight
    {
        get
        {
            return itemHeight;
        }
        set
        {
            // The field and the list are kept in step, and GetDropDownSize and EnsureItemVisible
            // read the field.
            itemHeight = value;
            listBox.ItemHeight = value;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Localizable(true)]
    [MergableProperty(false)]
    public ListBoxExItemCollection Items
    {
        get
        {
            // Returns the list's own collection, so changes made through it do not update the
            // editor text or chosenItem.
            return listBox.Items;
        }
    }

    [DefaultValue(8)]
    public int MaxDropDownItem
    {
        get
        {
            return maxDropDownItem;
        }
        set
        {
            // Any value below 1 still yields a one-row drop-down, because GetDropDownSize clamps
            // the row count.
            maxDropDownItem = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SelectedIndex
    {
        get
        {
            return listBox.SelectedIndex;
        }
        set
        {
            // Raises SelectedIndexChanged only when the index actually changes.
            this.SetSelectedIndexCore(value, true);
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ListBoxExItem SelectedItem
    {
        get
        {
            return listBox.SelectedItem;
        }
    }

    /// <summary>
    /// The list keeps its items in the order of their text.
    /// </summary>
    [DefaultValue(false)]
    public bool Sorted
    {
        get
        {
            return listBox.Sorted;
        }
        set
        {
            listBox.Sorted = value;
        }
    }

    public CustomComboBox()
    {
        // These defaults match the DefaultValue attributes of MaxDropDownItem and ItemHeight. The
        // list fills the panel without a border, and its click, move and release handlers drive
        // committing, hover marking and right-click closing. The list and the panel are then
        // handed to the base class.
        maxDropDownItem = 8;
        itemHeight = 16;
        listBox = new ListBoxEx();
        listBox.Dock = DockStyle.Fill;
        listBox.BorderStyle = BorderStyle.None;
        listBox.ItemHeight = itemHeight;
        listBox.Click += HandleListBoxClick;
        listBox.MouseMove += HandleListBoxMouseMove;
        listBox.MouseUp += HandleListBoxMouseUp;
        dropDownPanel = new DropDownPanel(this);
        dropDownPanel.Controls.Add(listBox);
        dropDownPanel.VisibleChanged += HandleDropDownClosed;
        this.InnerListBox = listBox;
        this.editorControlWrapper = dropDownPanel;
    }
}
