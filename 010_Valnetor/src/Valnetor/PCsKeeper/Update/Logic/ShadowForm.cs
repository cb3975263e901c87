using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Update.Logic
{
    /// <summary>
    /// Base of the updater's borderless windows: a drop shadow, whether the window shows in the
    /// taskbar, and Visibility, which shows or hides it from any thread.
    /// </summary>
    public class ShadowForm : Form
    {
        public ShadowForm()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x20000; // CS_DROPSHADOW
                return cp;
            }
        }

        public bool IsShowInTaskbar
        {
            get { return ShowInTaskbar; }
            set { ShowInTaskbar = value; }
        }

        public void Visibility(bool visible)
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => Visible = visible));
            else
                Visible = visible;
        }
    }
}
