/*
 * Builds a demo window of the skinned controls and runs it. Main draws a small avatar bitmap, puts
 * it in the form's user info, then stacks text boxes, a check box, search and combo boxes, a
 * message-box button, a skin-colour button and a browser into one top-down panel that fills the
 * form. Picking a colour in the skin picker changes the shared base colour and repaints the whole
 * form, so every skinned control shows the new colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalreRio;

namespace RalreRio.Example
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs the main thread in a single-threaded apartment for its COM-based
        /// parts such as dialogs and the clipboard.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            ZenvidexMainSkinForm form = new ZenvidexMainSkinForm { ClientSize = new Size(420, 430) };
            // The 20x20 avatar is a white head circle at (5,2), 10 across, over a body ellipse at
            // (2,12), 16 by 12; the body reaches y = 24, so its lower 4 pixels are clipped by the
            // bitmap's edge.
            Bitmap avatar = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(avatar))
            {
                g.Clear(Color.SteelBlue);
                g.FillEllipse(Brushes.White, 5, 2, 10, 10);
                g.FillEllipse(Brushes.White, 2, 12, 16, 12);
            }
            form.SetUserInfo(avatar, "RalreRio", "example");
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            panel.Controls.Add(new WatermarkTextBox { EmptyTextTip = "User name", Width = 220 });
            panel.Controls.Add(new PasswordTextBox { Width = 220 });
            panel.Controls.Add(new CheckBoxEx { Text = "Remember me", Width = 220, Checked = true });
            panel.Controls.Add(new HotkeyTextBox { Width = 220 });
            WatermarkSearchBox search = new WatermarkSearchBox { EmptyTextTip = "Search", Width = 220 };
            search.DropDownMenu.Items.Add("Recent");
            search.DropDownMenu.Items.Add("Favourites");
            panel.Controls.Add(search);
            string[] sites = { "example.org", "example.com", "example.net" };
            UrlComboBox url = new UrlComboBox();
            panel.Controls.Add(url);
            // The URL box is filled only when the form is first shown; until then it has no items,
            // unlike the custom combo box, which is filled before the form runs.
            form.Shown += delegate { foreach (string site in sites) url.Items.Add(new ListBoxExItem(site)); };
            CustomComboBox custom = new CustomComboBox { Width = 220 };
            foreach (string site in sites)
            {
                custom.Items.Add(new ListBoxExItem(site));
            }
            panel.Controls.Add(custom);
            Button message = new Button { Text = "Message box", Width = 120 };
            message.Click += delegate { MessageBoxEx.Show(form, "Save the changes?", "RalreRio", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question); };
            panel.Controls.Add(message);
            Button skin = new Button { Text = "Skin colour", Width = 120 };
            // One picker is created up front and reused on every click, so its ColorChanged
            // handler is attached once.
            SkinSelectForm picker = new SkinSelectForm(form);
            picker.ColorChanged += (sender, e) =>
            {
                RendererManager.SetBaseColor(e.Color, SkinStyle.Default);
                // Passing true repaints the child controls as well as the form, so they pick up
                // the new base colour.
                form.Invalidate(true);
            };
            // The picker opens at the skin button's top-left corner in screen coordinates.
            skin.Click += delegate { picker.Show(skin.PointToScreen(Point.Empty), Rectangle.Empty); };
            panel.Controls.Add(skin);
            WebBrowserContainer browser = new WebBrowserContainer { Size = new Size(220, 60) };
            panel.Controls.Add(browser);
            browser.Navigate("about:blank");
            form.Controls.Add(panel);
            Application.Run(form);
        }
    }
}
