using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalreRio.Tests
{
    public class ComboBoxTests
    {
        private static ListBox OpenList()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Visible).SelectMany(f => f.Controls.OfType<ListBoxEx>()).Single();
        }

        private static void ChooseSecondItemAndType(ComboBoxBase combo, ListBoxExItemCollection items, string afterDown)
        {
            var other = new Button { Location = new Point(250, 200) };
            int changes = 0, texts = 0, enters = 0;
            combo.TextChanged += delegate { texts++; };
            combo.EnterKeyPressed += delegate { enters++; };
            using (Form form = Ui.Show(combo, other))
            {
                items.Add(new ListBoxExItem("Alpha"));
                items.Add(new ListBoxExItem("Beta"));
                items.Add(new ListBoxExItem("Gamma"));
                combo.GetType().GetEvent("SelectedIndexChanged").AddEventHandler(combo, new System.EventHandler(delegate { changes++; }));

                Ui.Click(combo, new Point(combo.Width - 6, combo.Height / 2));
                Assert.True(combo.DroppedDown);
                ListBox list = OpenList();
                Rectangle second = list.GetItemRectangle(1);
                Ui.Click(list, new Point(second.X + 10, second.Y + second.Height / 2));

                Assert.Equal("Beta", combo.Text);
                Assert.Equal(1, (int)combo.GetType().GetProperty("SelectedIndex").GetValue(combo));
                Assert.Same(items[1], combo.GetType().GetProperty("SelectedItem").GetValue(combo));
                Assert.Equal(1, changes);
                Assert.False(combo.DroppedDown);

                Ui.Click(combo, new Point(combo.Width - 6, combo.Height / 2));
                Assert.True(combo.DroppedDown);
                Rectangle third = OpenList().GetItemRectangle(2);
                Ui.MoveTo(OpenList(), new Point(third.X + 10, third.Y + third.Height / 2));
                Ui.Click(other, new Point(5, 5));
                Assert.False(combo.DroppedDown);
                Assert.Same(items[1], combo.GetType().GetProperty("SelectedItem").GetValue(combo));
                Assert.Equal(1, changes);

                Ui.Click(combo, new Point(combo.Width - 6, combo.Height / 2));
                Ui.Key("Down Return");
                Assert.Equal(afterDown, combo.Text);
                Assert.Equal(1, enters);

                Ui.Click(combo, new Point(10, combo.Height / 2));
                Ui.Key("ctrl+a");
                texts = 0;
                Ui.Type(combo.Controls[0], "Delta");
                Assert.Equal("Delta", combo.Text);
                Assert.NotEqual(0, texts);
            }
        }

        [Fact]
        public void UrlComboBoxChoosesFromItsListAndTakesTyping()
        {
            var combo = new UrlComboBox { Width = 160 };
            using (Ui.Show(combo))
            {
                combo.Items.Add(new ListBoxExItem("b"));
                combo.Items.Add(new ListBoxExItem("a"));
                combo.Sorted = true;
                Assert.Equal(new[] { "a", "b" }, combo.Items.Cast<ListBoxExItem>().Select(i => i.Text));
                combo.Items.Clear();
                combo.Parent.Controls.Remove(combo);
            }
            ChooseSecondItemAndType(combo, combo.Items, "Beta");
        }

        [Fact]
        public void CustomComboBoxChoosesFromItsListAndTakesTyping()
        {
            var combo = new CustomComboBox { Width = 160 };
            combo.Items.Add(new ListBoxExItem("b"));
            combo.Items.Add(new ListBoxExItem("a"));
            combo.Sorted = true;
            Assert.Equal(new[] { "a", "b" }, combo.Items.Cast<ListBoxExItem>().Select(i => i.Text));
            combo.Sorted = false;
            combo.Items.Clear();
            ChooseSecondItemAndType(combo, combo.Items, "Gamma");
        }

        [Fact]
        public void ListItemKeepsSelectedAfterThePointerLeaves()
        {
            var item = new ListItem { Text = "Inbox", Size = new Size(120, 30) };
            using (Form form = Ui.Show(item))
            {
                Ui.Click(item, new Point(40, 15));
                Assert.True(item.Selected);
                Ui.MoveTo(form, new Point(300, 250));
                Assert.True(item.Selected);
            }
        }
    }
}
