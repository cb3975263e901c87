/*
 * The blank background of the chat area, shown while no conversation is open.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.IM
{
    public class IMbackground : Form
    {
        public IMbackground()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(245, 247, 250);
        }
    }
}
