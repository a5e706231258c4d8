/*
 * A combo box on ComboBoxBase whose drop-down is a UrlListBox hosted inside a DropDownPanel.
 * InitCore creates both and hands them to the base class. Picking a row in the list copies its
 * text into the editor, hides the panel and raises this control's own SelectedIndexChanged event.
 * Items, SelectedIndex, SelectedItem, ItemHeight and MaxDropDownItem all read dropdownControl, so
 * InitCore must run before any of them is used. A mouse press toggles the drop-down. ShowDropdown
 * sizes the panel from the item count and the row height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using RalreRio.ComboDropDown;
using WindowMessages;

namespace RalreRio
{
    public class UrlComboBox : ComboBoxBase
    {
        /// <summary>
        /// Handlers are kept in the base Events list under a private static key, so they fire only
        /// when RaiseSelectionChanged is called.
        /// </summary>
        public event System.EventHandler SelectedIndexChanged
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

        /// <summary>
        /// Panel that holds the list while it is dropped down; this control disposes it.
        /// </summary>
        DropDownPanel editorControl;
        
        /// <summary>
        /// Backing value for Sorted; the setter sorts Items each time it is assigned.
        /// </summary>
        private bool CoreSorted;
        private readonly static object EventSelectedIndexChanged = new object();
        private UrlListBox dropdownControl;
        
        public UrlComboBox()
        {
        }

        /// <summary>
        /// The panel is set to null after disposal, so a second Dispose(true) call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.editorControl != null)
                {
                    this.editorControl.Dispose();
                    this.editorControl = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs whenever the inner list reports a new selected index.
        /// </summary>
        private void DropdownControlSelectedIndexChanged(object sender, EventArgs e)
        {
            this.IntegralHeight = true;
            // The chosen item goes into the editor and the list closes.
            ListBoxExItem item = this.dropdownControl.SelectedItem;
            // With no selected item the editor text is cleared instead of kept.
            this.Text = item != null ? item.Text : string.Empty;
            this.HideDropdown();
            this.RaiseSelectionChanged(EventArgs.Empty);
        }

        protected override void HideDropdown()
        {
            this.dropdownControl.Visible = false;
            this.editorControl.Hide();
        }

        /// <summary>
        /// The steps run in a set order. The list is created and wired first, then the panel that
        /// hosts it. After that the list is docked to fill the borderless panel. Last, both are
        /// handed to the base class as InnerListBox and editorControlWrapper.
        /// </summary>
        protected override void InitCore()
        {
            this.Size = new Size(100, 22);
            this.DropDownStyle = ComboBoxStyle.DropDown;
            this.Padding = new Padding(0);

            // These go through the AutoCompleteModeCore and AutoCompleteSourceCore properties,
            // matching the designer defaults declared further down.
            this.AutoCompleteMode = AutoCompleteMode.None;
            this.AutoCompleteSource = AutoCompleteSource.None;
            this.dropdownControl = new UrlListBox();
            this.dropdownControl.SelectedIndexChanged += new System.EventHandler(DropdownControlSelectedIndexChanged);
            this.editorControl = new DropDownPanel(this);
            this.dropdownControl.Dock = DockStyle.Fill;
            this.dropdownControl.BorderStyle = BorderStyle.None;
            this.editorControl.Controls.Add(this.dropdownControl);
            this.InnerListBox = this.dropdownControl;
            this.editorControlWrapper = this.editorControl;
            // Any mouse press on the control opens or closes the drop-down, whichever state it is
            // in.
            this.MouseDown += UrlScanDropDown_MouseDown;
        }

        protected void RaiseSelectionChanged(EventArgs e)
        {
            // If no handler was ever added, the lookup gives null and nothing is raised.
            System.EventHandler handler = base.Events[EventSelectedIndexChanged] as System.EventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void ResetDropDownState()
        {
            this.HideDropdown();
        }

        internal void SetSelectedIndexInternal(int index)
        {
            this.dropdownControl.SelectedIndex = index;
        }

        internal void ClearItemsInternal()
        {
            this.Items.Clear();
        }

        /// <summary>
        /// The editor's own completion list.
        /// </summary>
        [Browsable(true), Localizable(true)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get
            {
                return this.Editor.AutoCompleteCustomSource;
            }
            set
            {
                this.Editor.AutoCompleteCustomSource = value;
            }
        }

        /// <summary>
        /// Both defaults are the None members of their enums, which matches what InitCore assigns.
        /// </summary>
        [DefaultValue(typeof(AutoCompleteMode), "0"), Browsable(true)]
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

        [DefaultValue(typeof(AutoCompleteSource), "128"), Browsable(true)]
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
        /// With visual styles the size depends on the control's height. For example, Height 22
        /// gives 17 by (22/2)-1 = 10. Without visual styles the size is fixed at 16 by 9.
        /// </summary>
        private Size CreateEditorSize()
        {
            Size size;
            if (Application.RenderWithVisualStyles)
            {
                size = new Size(0x11, (Height/2)-1);
            }
            else
            {
                size = new Size(0x10, 9);
            }
            return size;
        }

        /// <summary>
        /// Forwarded to the list. ShowDropdown multiplies it by the row count to get the panel
        /// height.
        /// </summary>
        [DefaultValue(0x10)]
        public int ItemHeight
        {
            get
            {
                return this.dropdownControl.ItemHeight;
            }
            set
            {
                this.dropdownControl.ItemHeight = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Localizable(true), MergableProperty(false)]
        public ListBoxExItemCollection Items
        {
            get
            {
                return this.dropdownControl.Items;
            }
        }

        /// <summary>
        /// Caps how many rows ShowDropdown makes room for. More items than this must be scrolled
        /// to.
        /// </summary>
        [DefaultValue(8)]
        public int MaxDropDownItem
        {
            get
            {
                return this.dropdownControl.MaximumVisibleItemCount;
            }
            set
            {
                this.dropdownControl.MaximumVisibleItemCount = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get
            {
                return this.dropdownControl.SelectedIndex;
            }
            set
            {
                this.dropdownControl.SelectedIndex = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ListBoxExItem SelectedItem
        {
            get
            {
                return this.dropdownControl.SelectedItem;
            }
        }

        [DefaultValue(false)]
        public bool Sorted
        {
            get
            {
                return this.CoreSorted;
            }
            set
            {
                this.CoreSorted = value;
                // Only Items.Sort is called here. CoreSorted itself is not read anywhere else
                // shown.
                this.Items.Sort();
            }
        }
        
        /// <summary>
        /// Invalidate marks the control for repainting and Update paints it at once, so the new
        /// text shows without waiting for the message queue.
        /// </summary>
        protected override void   OnEditorTextChanged()
        {
            base.OnEditorTextChanged();
            Invalidate();
            Update();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Key messages forwarded from the editor go on to it, so it can be typed in.
        /// </summary>
        protected override bool  ProcessKeyPreview(ref Message m)
        {
            return base.ProcessKeyPreview(ref m);
        }

        protected override void ShowDropdown()
        {
            // Rows are clamped between 1 and MaxDropDownItem. For example, 3 items with a maximum
            // of 8 and ItemHeight 16 give a panel 48 pixels tall. An empty list still gets one row
            // of 16.
            int rows = Math.Max(1, Math.Min(this.Items.Count, this.MaxDropDownItem));
            // The panel is placed against the control's screen rectangle, 15 pixels wider than the
            // control.
            this.editorControl.ResizeDropPanel(this.RectangleToScreen(this.ClientRectangle), new Size(this.Width + 15, rows * this.ItemHeight));
            this.editorControl.Show(this.FindForm());
            this.dropdownControl.Visible = true;
            int selectedIndex = this.dropdownControl.SelectedIndex;
            // A selected index past the end is pulled back to the last item. For example, index 5
            // with 3 items becomes 2. With no items it becomes -1.
            if (selectedIndex >= this.dropdownControl.Items.Count)
            {
                selectedIndex = this.dropdownControl.Items.Count - 1;
            }
            this.dropdownControl.SelectedIndex = selectedIndex;
            this.dropdownControl.Refresh();
        }

        private void UrlScanDropDown_MouseDown(object sender, MouseEventArgs e)
        {
            // DroppedDown comes from the base class and decides which way the toggle goes.
            if (!this.DroppedDown)
            {
                this.ShowDropdown();
            }
            else
            {
                this.HideDropdown();
            }
        }

        private void UrlScanDropDown_MouseMove(object sender, MouseEventArgs e)
        {
            // Layout is applied only while dropped down and once the helper handle and the wrapper
            // both exist. Otherwise the event is ignored.
            if ((this.isHelperHandleCreated && (this.editorControlWrapper != null)) && this.DroppedDown)
            {
                this.editorControlWrapper.ApplyLayout(this.CreateEditorSize());
            }
        }
        
        protected override void WndProc(ref Message m)
        {
            // Only in DropDownList style, a hot key or an Enter key-down opens the drop-down. The
            // message is then still passed to the base WndProc.
            if (((m.Msg == WindowMessage.HotKey) || ((m.Msg == WindowMessage.KeyDown) && ((Keys)m.WParam.ToInt32() == Keys.Return))) && (this.DropDownStyle == ComboBoxStyle.DropDownList))
            {
                this.ShowDropdown();
            }
            base.WndProc(ref m);
        }
    }
}
