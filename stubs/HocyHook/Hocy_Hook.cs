/*
 * Stand-in for Hocy_Hook, the global (system-wide) keyboard and mouse hook of the main window; such
 * low-level hooks exist only on Windows. This one is fed by the application's own message loop (a
 * message filter), so it sees the input sent to the program's windows. Like a low-level hook it
 * reports the left/right modifier codes (LControlKey, LMenu, LShiftKey) and screen coordinates.
 */
using System;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic.Win32
{
    public class Hocy_Hook : IMessageFilter
    {
        public event MouseEventHandler OnMouseActivity;
        public event KeyEventHandler OnKeyDown;
        public event KeyEventHandler OnKeyUp;
        public event KeyPressEventHandler OnKeyPress;

        public bool InstallHook(string name)
        {
            Application.AddMessageFilter(this);
            return true;
        }

        public void UnInstallHook() => Application.RemoveMessageFilter(this);

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x100: case 0x104: OnKeyDown?.Invoke(this, new KeyEventArgs(KeyOf(m))); break;   // WM_(SYS)KEYDOWN
                case 0x101: case 0x105: OnKeyUp?.Invoke(this, new KeyEventArgs(KeyOf(m))); break;     // WM_(SYS)KEYUP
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

        static Keys KeyOf(Message m)
        {
            Keys k = (Keys)(int)(long)m.WParam & Keys.KeyCode;
            return k == Keys.ControlKey ? Keys.LControlKey : k == Keys.Menu ? Keys.LMenu : k == Keys.ShiftKey ? Keys.LShiftKey : k;
        }

        void Mouse(MouseButtons button, int clicks, int delta = 0)
        {
            var p = Cursor.Position;
            OnMouseActivity?.Invoke(this, new MouseEventArgs(button, clicks, p.X, p.Y, delta));
        }
    }
}
