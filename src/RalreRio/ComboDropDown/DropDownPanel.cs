/*
 * A borderless panel, derived from NoActiveForm, that shows a combo box's drop-down list.
 * ResizeDropPanel places and sizes the panel against the owner's rectangle and keeps that
 * rectangle in _ownerRect, which ApplyLayout and the mouse-press filter both reuse. A mouse press
 * outside the owner goes to the base handler, but only when no button or list-box drag is active.
 * Any child that takes focus hands it back to the combo box, and OnPaint draws a one-pixel border
 * around the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RalreRio;

namespace RalreRio.ComboDropDown
{
    internal class DropDownPanel : NoActiveForm
    {
        ComboBoxBase _comboBox;
        /// <summary>
        /// Owner rectangle from the last ResizeDropPanel call. It is compared with MousePosition,
        /// which is in screen coordinates, and it stays empty until the first call.
        /// </summary>
        Rectangle _ownerRect;

        public DropDownPanel(ComboBoxBase comboBox)
        {
            this.BackColor = Color.White;
            // The one-pixel padding matches the one-pixel border that OnPaint draws.
            this.Padding = new Padding(1);
            this._comboBox = comboBox;
        }

        private void HidePanel(object sender, System.EventArgs e)
        {
            base.Hide();
        }

        /// <summary>
        /// Simple style puts the panel at r's top; the other styles put it at r's bottom.
        /// OwnerDrawVariable keeps the current ListHeight, and every other draw mode first sets
        /// ListHeight to size.Height. The extra 2 pixels of height leave room for the border.
        /// </summary>
        public void ResizeDropPanel(Rectangle r, Size size)
        {
            this._ownerRect = r;
            if (this._comboBox.DropDownStyle == ComboBoxStyle.Simple)
            {
                if (this._comboBox.DrawMode == DrawMode.OwnerDrawVariable)
                {
                    // The width drops by the scroll bar width plus one. Example: width 200 with a
                    // 17-pixel scroll bar gives 182.
                    base.SetBounds(r.X, r.Y, size.Width - SystemInformation.VerticalScrollBarWidth - 1, this._comboBox.ListHeight + 2);
                }
                else
                {
                    this._comboBox.ListHeight = size.Height;
                    base.SetBounds(r.X, r.Y, size.Width - SystemInformation.VerticalScrollBarWidth - 1, size.Height + 2);
                }
            }
            else
            {
                if (this._comboBox.DrawMode == DrawMode.OwnerDrawVariable)
                {
                    // This branch never checks the screen bottom, so it always opens below the
                    // owner.
                    base.SetBounds(r.X, r.Y + r.Height, size.Width - SystemInformation.VerticalScrollBarWidth - 1, this._comboBox.ListHeight + 2);
                }
                else
                {
                    this._comboBox.ListHeight = size.Height;
                    // Opens above the owner when the list would pass the bottom of the working
                    // area. Example: r.Y = 500 and height 200 give a top of 500 - 200 - 3 = 297.
                    if (r.Bottom + this._comboBox.ListHeight > Screen.FromRectangle(r).WorkingArea.Bottom)
                    {
                        base.SetBounds(r.X, r.Y - size.Height - 3, size.Width - 15, size.Height + 2);
                    }
                    else
                    {
                        base.SetBounds(r.X, r.Y + r.Height, size.Width - 15, size.Height + 3);
                    }
                }
            }
        }

        /// <summary>
        /// Places the panel for the owner again, at the given size.
        /// </summary>
        public void ApplyLayout(Size size)
        {
            // Reuses the owner rectangle stored by the last ResizeDropPanel call.
            this.ResizeDropPanel(this._ownerRect, size);
        }

        private void UpdatePanel()
        {

        }

        protected void RefreshBounds()
        {
            // The press goes on only when the left button is not held and the inner list box
            // reports both rightButtonDown and leftButtonMoving as zero.
            if ((Control.ModifierKeys & Keys.LButton) != Keys.LButton && this._comboBox.InnerListBox.rightButtonDown == 0 && this._comboBox.InnerListBox.leftButtonMoving == 0)
            {
                base.OnFilterMessgaeMouseDown();
            }
        }

        /// <summary>
        /// A press on the owner is left to the owner, whose button opens and closes the list.
        /// </summary>
        protected override void OnFilterMessgaeMouseDown()
        {
            if (!this._ownerRect.Contains(MousePosition))
            {
                this.RefreshBounds();
            }
        }

        /// <summary>
        /// Showing the panel may give its list the focus; the keys stay with the owner's editor.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Every child added later also sends its focus back to the combo box.
            e.Control.GotFocus += this.ControlGotFocus;
        }

        private void ControlGotFocus(object sender, System.EventArgs e)
        {
            this._comboBox.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen pen = new Pen(RendererFactory.Current.ColorTable.Border))
            {
                // Subtracting one keeps the right and bottom edges inside the client area.
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (base.Visible && base.IsHandleCreated)
            {
                // Records the window handle in BaseHandle each time the panel becomes visible with
                // a handle.
                this.BaseHandle = this.Handle;
            }
        }
    }
}
