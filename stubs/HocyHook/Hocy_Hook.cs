/*
 * Stand-in for Hocy_Hook, the global (system-wide) keyboard and mouse hook of the main window; such
 * low-level hooks exist only on Windows. Keys down and up come from the keyboard of the whole X display:
 * its state (libX11's XQueryKeymap) is polled on the application's message loop, and each key that went
 * down or up since the last poll is reported, wherever the focus is (a key held for less than a poll is
 * missed). The mouse and typed characters come from the application's own message loop (a message filter),
 * so it sees those sent to the program's windows. Like a low-level hook it reports the left/right modifier
 * codes (LControlKey, LMenu) and screen coordinates; of the other keys, the letters (what the callers read).
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic.Win32
{
    public class Hocy_Hook : IMessageFilter
    {
        public event MouseEventHandler OnMouseActivity;
        public event KeyEventHandler OnKeyDown;
        public event KeyEventHandler OnKeyUp;
        public event KeyPressEventHandler OnKeyPress;

        private readonly Timer _poll = new Timer { Interval = 20 };
        private IntPtr _display;
        private byte[] _keys = new byte[32];

        public bool InstallHook(string name)
        {
            Application.AddMessageFilter(this);
            _display = XOpenDisplay(IntPtr.Zero);
            if (_display != IntPtr.Zero)
            {
                _poll.Tick += (s, e) => Poll();
                _poll.Start();
            }
            return true;
        }

        public void UnInstallHook()
        {
            Application.RemoveMessageFilter(this);
            _poll.Stop();
            if (_display != IntPtr.Zero) XCloseDisplay(_display);
            _display = IntPtr.Zero;
        }

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x102: OnKeyPress?.Invoke(this, new KeyPressEventArgs((char)(long)m.WParam)); break; // WM_CHAR
                case 0x200: Mouse(MouseButtons.None, 0); break;     // WM_MOUSEMOVE
                case 0x201: Mouse(MouseButtons.Left, 1); break;     // WM_LBUTTONDOWN
                case 0x202: Mouse(MouseButtons.Left, 0); break;     // WM_LBUTTONUP
                case 0x204: Mouse(MouseButtons.Right, 1); break;    // WM_RBUTTONDOWN
                case 0x205: Mouse(MouseButtons.Right, 0); break;    // WM_RBUTTONUP
                case 0x20A: Mouse(MouseButtons.None, 0, (short)((long)m.WParam >> 16)); break; // WM_MOUSEWHEEL
            }
            return false;
        }

        /// <summary>Reports the keys that went up, then those that went down (modifiers first), since the last poll.</summary>
        private void Poll()
        {
            var keys = new byte[32];
            XQueryKeymap(_display, keys);
            var changed = Enumerable.Range(8, 248).Where(code => IsDown(keys, code) != IsDown(_keys, code))
                .Select(code => new { Down = IsDown(keys, code), Key = KeyOf(code) })
                .OrderBy(k => !k.Down ? 0 : k.Key == Keys.LControlKey || k.Key == Keys.RControlKey || k.Key == Keys.LMenu || k.Key == Keys.RMenu ? 1 : 2).ToList();
            _keys = keys;
            foreach (var k in changed) (k.Down ? OnKeyDown : OnKeyUp)?.Invoke(this, new KeyEventArgs(k.Key));
        }

        private static bool IsDown(byte[] keys, int code) => (keys[code >> 3] & (1 << (code & 7))) != 0;

        private Keys KeyOf(int code)
        {
            ulong sym = XkbKeycodeToKeysym(_display, (byte)code, 0, 0);
            switch (sym)
            {
                case 0xffe3: return Keys.LControlKey;   // XK_Control_L
                case 0xffe4: return Keys.RControlKey;
                case 0xffe9: return Keys.LMenu;         // XK_Alt_L
                case 0xffea: return Keys.RMenu;
                default: return sym >= 'a' && sym <= 'z' ? Keys.A + (int)(sym - 'a') : Keys.None;
            }
        }

        void Mouse(MouseButtons button, int clicks, int delta = 0)
        {
            var p = Cursor.Position;
            OnMouseActivity?.Invoke(this, new MouseEventArgs(button, clicks, p.X, p.Y, delta));
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XQueryKeymap(IntPtr display, byte[] keys);

        [DllImport("libX11.so.6")]
        private static extern ulong XkbKeycodeToKeysym(IntPtr display, byte keycode, int group, int level);
    }
}
