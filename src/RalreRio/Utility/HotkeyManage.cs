/*
 * Registers system-wide hotkeys through one shared instance that owns a hidden native window. Each
 * hotkey gets a global atom built from its hash and key code, and that atom is the id passed to
 * RegisterHotKey. The handler is stored under that same atom. When the window receives a hotkey
 * message, it looks up the handler by the id carried in WParam and calls it with the manager as
 * sender. Unregistering rebuilds the same atom name to find the id again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WindowMessages;

namespace RalreRio.Utility
{
	public class HotkeyManage
	{
		/// <summary>
		/// Hidden window whose only job is receiving hotkey messages and forwarding them to the
		/// owner's handler map.
		/// </summary>
		private class HotkeyWindow : NativeWindow, IDisposable
		{
			private bool disposed;

			private HotkeyManage owner;

			public HotkeyWindow(HotkeyManage owner)
			{
				this.owner = owner;
				base.CreateHandle(new CreateParams { Caption = string.Empty });
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}

			private void Dispose(bool disposing)
			{
				if (this.disposed)
				{
					return;
				}
				if (disposing)
				{
					base.DestroyHandle();
				}
				// With the owner cleared, any message arriving after disposal is ignored.
				this.owner = null;
				this.disposed = true;
			}

			protected override void WndProc(ref Message m)
			{
				if (m.Msg == WindowMessage.HotKey && !this.disposed)
				{
					HotkeyManage manage = this.owner;
					EventHandler handler;
					// WParam holds the id given to RegisterHotKey, which is the atom, so it
					// matches the handler key.
					if (manage != null && manage.handlers.TryGetValue(m.WParam.ToInt32(), out handler) && handler != null)
					{
						handler(manage, EventArgs.Empty);
					}
				}
				// Every message, including handled hotkeys, still goes to the default processing.
				base.WndProc(ref m);
			}
		}

		private const string AtomPrefix = "RalreRio.HotkeyID:";

		private readonly HotkeyWindow hotkeyWindow;

		private readonly Dictionary<int, EventHandler> handlers;

		private static readonly HotkeyManage instance = new HotkeyManage();

		public static HotkeyManage Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// The constructor is private, so the static instance is the only manager and the only
		/// hotkey window.
		/// </summary>
		private HotkeyManage()
		{
			this.hotkeyWindow = new HotkeyWindow(this);
			this.handlers = new Dictionary<int, EventHandler>();
		}

		private string GetAtomName(Hotkey hotkey)
		{
			// The same hotkey always builds the same name, so Unregister finds the atom Register
			// used. A hash of 0x1A2B with key code 0x41 gives "RalreRio.HotkeyID:1A2B00000041".
			return string.Format("{0}{1:X4}{2:X8}", AtomPrefix, hotkey.GetHashCode(), (int)hotkey.Keys);
		}

		public bool RegisterHotkey(Hotkey hotkey, EventHandler hotkeyPressed)
		{
			int atom = GlobalAddAtom(this.GetAtomName(hotkey));
			if (RegisterHotKey(this.hotkeyWindow.Handle, atom, (int)hotkey.Modifiers, (int)(hotkey.Keys & Keys.KeyCode)))
			{
				this.handlers[atom] = hotkeyPressed;
				return true;
			}
			// On failure the atom added above is released again, so no name is left behind.
			GlobalDeleteAtom((ushort)atom);
			return false;
		}

		public bool UnregisterHotkey(Hotkey hotkey)
		{
			// Looks the atom up without adding one. The handler check means only hotkeys
			// registered by this manager are released.
			int atom = GlobalFindAtom(this.GetAtomName(hotkey));
			if (this.handlers.ContainsKey(atom))
			{
				this.handlers.Remove(atom);
				UnregisterHotKey(this.hotkeyWindow.Handle, atom);
				GlobalDeleteAtom((ushort)atom);
				return true;
			}
			return false;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern ushort GlobalAddAtom(string lpString);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern ushort GlobalFindAtom(string lpString);

		[DllImport("kernel32.dll")]
		private static extern ushort GlobalDeleteAtom(ushort nAtom);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
	}
}
