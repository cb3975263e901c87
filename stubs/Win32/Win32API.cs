/*
 * Stand-in for the user32 calls behind Win32API (ReleaseCapture, SendMessage, GetCursorPos), which
 * Mono does not have. The one message the windows send, WM_SYSCOMMAND with SC_MOVE + HTCAPTION, runs
 * a move loop as Windows does: the window follows the pointer until the left button is released, and
 * the loop takes that release, so no control gets it (no MouseUp, no Click).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic.Win32
{
    public static class Win32API
    {
        public struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>The move loop below follows the pointer whoever holds the capture.</summary>
        public static bool ReleaseCapture() => true;

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            Form form = Control.FromHandle(hWnd)?.FindForm();
            if (msg == 0x0112 && (wParam & 0xFFF0) == 0xF010 && form != null)
            {
                Point start = Cursor.Position, location = form.Location;
                var release = new TakeRelease();
                Application.AddMessageFilter(release);
                try
                {
                    while ((Control.MouseButtons & MouseButtons.Left) != 0 && !form.IsDisposed)
                    {
                        Application.DoEvents();
                        Point p = Cursor.Position;
                        form.Location = new Point(location.X + p.X - start.X, location.Y + p.Y - start.Y);
                        System.Threading.Thread.Sleep(10);
                    }
                }
                finally
                {
                    Application.RemoveMessageFilter(release);
                }
            }
            return 0;
        }

        /// <summary>Takes the left button's release (WM_LBUTTONUP) from the control it was sent to, which lets the capture go.</summary>
        private sealed class TakeRelease : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x0202) return false;
                Control control = Control.FromHandle(m.HWnd);
                if (control != null) control.Capture = false;
                return true;
            }
        }

        public static bool GetCursorPos(ref POINT point)
        {
            Point p = Cursor.Position;
            point.X = p.X;
            point.Y = p.Y;
            return true;
        }
    }
}
