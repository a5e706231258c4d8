/*
 * Covers HotkeyTextBox turning key presses into a Hotkey and its text, Hotkey equality, hashing
 * and text form, and the HotkeyManage singleton registering, dispatching and unregistering a
 * system-wide hotkey. The manager test reads the private handlers dictionary and hotkeyWindow by
 * reflection, then hands the window a message carrying the registered id so the handler runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalreRio.Utility;
using Xunit;

namespace RalreRio.Tests
{
    public class HotkeyTests
    {
        [Fact]
        public void HotkeyTextBoxTakesThePressedKeysAndClearsWithBack()
        {
            var box = new HotkeyTextBox();
            using (Ui.Show(box))
            {
                // An empty box shows this placeholder, and BackSpace later brings it back.
                Assert.Equal("无", box.Text);
                Ui.Key(box, "ctrl+shift+a");
                Assert.Equal(new Hotkey(ModifyKeys.Control | ModifyKeys.Shift, Keys.A), box.Hotkey);
                Assert.Equal("Ctrl + Shift + A", box.Text);

                // A modifier pressed alone leaves the previous hotkey and its text unchanged.
                Ui.Key(box, "ctrl");
                Assert.Equal("Ctrl + Shift + A", box.Text);
                Assert.Equal(Keys.A, box.Hotkey.Keys);

                // BackSpace clears Hotkey to null.
                Ui.Key(box, "BackSpace");
                Assert.Null(box.Hotkey);
                Assert.Equal("无", box.Text);
            }
        }

        [Fact]
        public void HotkeysCompareAndHashByKeysAndModifiers()
        {
            var a = new Hotkey(ModifyKeys.Alt, Keys.F2);
            // The constructor and object-initializer forms must be equal and hash alike, since
            // only Modifiers and Keys are compared.
            var b = new Hotkey { Modifiers = ModifyKeys.Alt, Keys = Keys.F2 };
            Assert.Equal(a, b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.NotEqual(a, new Hotkey(ModifyKeys.Control, Keys.F2));
            Assert.NotEqual(a, new Hotkey(ModifyKeys.Alt, Keys.F3));
            Assert.False(a.Equals(null));
            // A hotkey whose key is itself a modifier key is not valid.
            Assert.False(new Hotkey(ModifyKeys.Control, Keys.ControlKey).IsValidate);
            Assert.Equal("Alt + F2", a.ToString());
        }

        [Fact]
        public void HotkeyManageRegistersCallsTheHandlerAndUnregisters()
        {
            HotkeyManage manage = HotkeyManage.Instance;
            var hotkey = new Hotkey(ModifyKeys.Control | ModifyKeys.Alt, Keys.K);
            int pressed = 0;
            Assert.True(manage.RegisterHotkey(hotkey, delegate { pressed++; }));
            // Registering an equal hotkey again fails even though it is a separate instance,
            // because the first registration still holds it.
            Assert.False(manage.RegisterHotkey(new Hotkey(ModifyKeys.Control | ModifyKeys.Alt, Keys.K), delegate { }));

            // Stands in for the keyboard: Windows posts WM_HOTKEY with the hotkey's id to the window.
            var handlers = (Dictionary<int, EventHandler>)typeof(HotkeyManage).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manage);
            var window = (NativeWindow)typeof(HotkeyManage).GetField("hotkeyWindow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manage);
            // The dictionary's single key is the id given to the registered hotkey. WndProc is
            // protected, so it is invoked by reflection.
            object[] message = { Message.Create(window.Handle, 786, new IntPtr(handlers.Keys.Single()), IntPtr.Zero) };
            typeof(NativeWindow).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, message);
            Assert.Equal(1, pressed);

            // Unregister succeeds once and then fails. Registering the same hotkey afterwards
            // succeeds, which shows unregistering freed it.
            Assert.True(manage.UnregisterHotkey(hotkey));
            Assert.False(manage.UnregisterHotkey(hotkey));
            Assert.True(manage.RegisterHotkey(hotkey, delegate { }));
            Assert.True(manage.UnregisterHotkey(hotkey));
        }
    }
}
