/*
 * Registers a global hotkey with no modifier keys on the owner form's window, then subclasses that
 * window so this WndProc sees every message the form receives and runs the callback when the
 * matching hotkey message arrives. Dispose undoes both steps in reverse order.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ScreenGif
{
    /// <summary>
    /// Registers a system-wide hotkey on the owner form's window and calls back on each press.
    /// </summary>
    public sealed class GlobalHotkeyHelper : NativeWindow, IDisposable
    {
        private const int WM_HOTKEY = 0x0312;
        private const int HotkeyId = 0x4739;
        private readonly Action _callback;

        public GlobalHotkeyHelper(Form owner, Keys key, Action callback)
        {
            _callback = callback;
            // Registration comes before AssignHandle, so a failure throws Win32Exception with the
            // system error code and leaves the window unsubclassed.
            if (!RegisterHotKey(owner.Handle, HotkeyId, 0, (uint)key))
                throw new Win32Exception(Marshal.GetLastWin32Error());

            AssignHandle(owner.Handle);
        }

        public void Dispose()
        {
            UnregisterHotKey(Handle, HotkeyId);
            ReleaseHandle();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY && m.WParam.ToInt32() == HotkeyId)
                _callback();

            // Every message, the hotkey one included, is still passed on to the form.
            base.WndProc(ref m);
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
