/*
 * The screenshot options menu: "截图" answers Yes (capture as is), "隐藏窗口截图" answers No (hide the
 * window first); a click elsewhere closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public class Screenshotenu : ShadowForm
    {
        public Screenshotenu()
        {
            ClientSize = new Size(140, 64);
            BackColor = Color.White;
            IsShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Controls.Add(new Button { Text = "截图", DialogResult = DialogResult.Yes, Dock = DockStyle.Top, Height = 32 });
            Controls.Add(new Button { Text = "隐藏窗口截图", DialogResult = DialogResult.No, Dock = DockStyle.Bottom, Height = 32 });
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (DialogResult == DialogResult.None) DialogResult = DialogResult.Cancel;
        }
    }
}
