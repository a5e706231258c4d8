using System;
using System.Drawing;
using System.Windows.Forms;
using RalreRio;

namespace RalreRio.Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form { Text = "RalreRio example", ClientSize = new Size(420, 300) };
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            panel.Controls.Add(new WatermarkTextBox { EmptyTextTip = "User name", Width = 220 });
            panel.Controls.Add(new PasswordTextBox { Width = 220 });
            panel.Controls.Add(new CheckBoxEx { Text = "Remember me", Width = 220, Checked = true });
            WatermarkSearchBox search = new WatermarkSearchBox { EmptyTextTip = "Search", Width = 220 };
            search.DropDownMenu.Items.Add("Recent");
            search.DropDownMenu.Items.Add("Favourites");
            panel.Controls.Add(search);
            Button message = new Button { Text = "Message box", Width = 120 };
            message.Click += delegate { MessageBoxEx.Show(form, "Save the changes?", "RalreRio", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question); };
            panel.Controls.Add(message);
            form.Controls.Add(panel);
            Application.Run(form);
        }
    }
}
