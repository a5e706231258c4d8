namespace RalreRio;

using RalreRio;
using RalreRio.ComboDropDown;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Drop-down list control whose popup is a list box hosted in a drop-down panel, sized from item
/// height and the maximum visible item count.
/// </summary>
public class CustomComboBox : ComboBoxBase
{
    private bool droppedDown;
    private DropDownPanel dropDownPanel;
    private int maxDropDownItem;
    private int itemHeight;
    private ListBoxEx listBox;
    /// <summary>
    /// Key object for the selection-changed handler; one instance shared by every combo box,
    /// created once in the static constructor.
    /// </summary>
    private static readonly object EventSelectedIndexChanged;

    public event EventHandler SelectedIndexChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
        }
    }

    /// <summary>
    /// Runs once per type, so all instances compare against the same event key.
    /// </summary>
    static CustomComboBox()
    {
        EventSelectedIndexChanged = new object();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleListBoxClick(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void HideDropdown()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCore()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleListBoxMouseMove(object sender, MouseEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleListBoxMouseUp(object sender, MouseEventArgs e)
    {
    }

    /// <summary>
    /// Returns an empty size here, so any caller sizing the popup from it gets zero width and
    /// height.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Size GetDropDownSize()
    {
        return new Size(0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleDropDownClosed(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateEditorText()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void RaiseSelectionChanged(EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ClearItems()
    {
    }

    /// <summary>
    /// Kept separate from the SelectedIndex setter so internal moves can choose whether to notify.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SelectIndexInternal(int index)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void CommitSelection()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EnsureItemVisible(int index)
    {
    }

    /// <summary>
    /// The notify flag decides whether RaiseSelectionChanged fires; passing false lets internal
    /// updates change the index silently.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetSelectedIndexCore(int index, bool notify)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnEditorTextChanged()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnMouseWheel(MouseEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPaint(PaintEventArgs e)
    {
    }

    /// <summary>
    /// Returns true for every key message, reporting each one as handled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override bool ProcessKeyPreview(ref Message m)
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ShowDropdown()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void WndProc(ref Message m)
    {
    }

    /// <summary>
    /// The editor is named by assembly-qualified string, so the design-time assembly is loaded only
    /// inside the designer.
    /// </summary>
    [Browsable(true)]
    [Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
        typeof(UITypeEditor))]
    public AutoCompleteStringCollection AutoCompleteCustomSource
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    [Browsable(true)]
    [DefaultValue(typeof(AutoCompleteMode), "0")]
    public AutoCompleteMode AutoCompleteMode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AutoCompleteMode.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    [Browsable(true)]
    [DefaultValue(typeof(AutoCompleteSource), "128")]
    public AutoCompleteSource AutoCompleteSource
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return default;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    /// <summary>
    /// Sixteen pixels per row is the designer default; the getter returns zero.
    /// </summary>
    [DefaultValue(16)]
    public int ItemHeight
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    /// <summary>
    /// Content serialization writes the items themselves into designer code, not a new collection
    /// reference.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Localizable(true)]
    [MergableProperty(false)]
    public ListBoxExItemCollection Items
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Default of eight rows caps the popup height before it scrolls.
    /// </summary>
    [DefaultValue(8)]
    public int MaxDropDownItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    /// <summary>
    /// Hidden from the designer and never serialized; the index exists only at run time.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SelectedIndex
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ListBoxExItem SelectedItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return null;
        }
    }

    /// <summary>
    /// The getter returns true while the declared default is false, so the designer will always
    /// treat this value as changed from the default.
    /// </summary>
    [DefaultValue(false)]
    public bool Sorted
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CustomComboBox()
    {
    }
}
