/*
 * Tests PasswordTextBox, which shows mask characters in its Text while keeping the typed
 * characters for GetHashPassword. The tests cover the maximum length, editing keys, changing the
 * mask character, the minimum length below which the result is empty, per-character validation
 * handlers and a handler that replaces the returned value.
 */
using System.Windows.Forms;
using Xunit;

namespace RalreRio.Tests
{
    public class PasswordTextBoxTests
    {
        [Fact]
        public void TypedCharactersAreMaskedAndKeptUpToTheMaximum()
        {
            var box = new PasswordTextBox { PasswordMaxLen = 8 };
            using (Ui.Show(box))
            {
                Ui.Type(box, "secret12");
                // The cast reads the base TextBox.Text: one mask character per kept character.
                Assert.Equal("********", ((TextBox)box).Text);
                Assert.Equal("secret12", box.GetHashPassword());

                // With PasswordMaxLen at 8, characters beyond the eighth are dropped.
                Ui.Type(box, "xy");
                Assert.Equal("secret12", box.GetHashPassword());

                // BackSpace removes the last character. Home and then Delete still leave all seven
                // characters.
                Ui.Key(box, "BackSpace Home Delete");
                Assert.Equal("*******", ((TextBox)box).Text);
                Assert.Equal("secret1", box.GetHashPassword());

                // Changing PasswordChar redraws the existing mask with the new character.
                box.PasswordChar = '#';
                Assert.Equal("#######", ((TextBox)box).Text);
            }
        }

        [Fact]
        public void HashPasswordIsEmptyBelowTheMinimumLength()
        {
            var box = new PasswordTextBox();
            using (Ui.Show(box))
            {
                // Five characters are below the minimum, so the result is empty; a sixth makes
                // "abcdef" valid.
                Ui.Type(box, "abcde");
                Assert.Equal("", box.GetHashPassword());
                Ui.Type(box, "f");
                Assert.Equal("abcdef", box.GetHashPassword());
            }
        }

        [Fact]
        public void HandlersRejectCharactersAndEncryptThePassword()
        {
            var box = new PasswordTextBox();
            // The first handler marks '!' invalid and the second cancels '?', so both are dropped
            // and "ab!cd?ef" keeps "abcdef". The |= keeps a Cancel that an earlier handler set.
            box.ValidatePasswordChar += (s, e) => e.IsValid = e.PasswordChar != '!';
            box.ValidatePasswordChar += (s, e) => e.Cancel |= e.PasswordChar == '?';
            using (Ui.Show(box))
            {
                Ui.Type(box, "ab!cd?ef");
                Assert.Equal("abcdef", box.GetHashPassword());
                // An EncryptPassword handler replaces the result: six kept characters give "#6".
                box.EncryptPassword += (s, e) => e.EncryptPassword = "#" + e.Password.Length;
                Assert.Equal("#6", box.GetHashPassword());
            }
        }

        [Fact]
        public void IsValidPasswordChecksBothBounds()
        {
            var box = new PasswordTextBox();
            // Null and 5 characters fail, 6 and 16 pass, and 17 fails, so valid lengths are 6 to
            // 16 inclusive.
            Assert.False(box.IsValidPassword(null));
            Assert.False(box.IsValidPassword("12345"));
            Assert.True(box.IsValidPassword("123456"));
            Assert.True(box.IsValidPassword(new string('a', 16)));
            Assert.False(box.IsValidPassword(new string('a', 17)));
        }
    }
}
