/*
 * Adds a writable Handled flag to the Windows Forms mouse event arguments, so a handler can mark
 * an event as consumed. The arguments can be built from raw button, click, position and wheel
 * values, or copied from an existing MouseEventArgs.
 */
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic.Win32
{
    public class MouseEventExtArgs : MouseEventArgs
    {
        private bool m_Handled;

        public MouseEventExtArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        internal MouseEventExtArgs(MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }

        public bool Handled
        {
            get
            {
                return this.m_Handled;
            }
            set
            {
                this.m_Handled = value;
            }
        }
    }
}
