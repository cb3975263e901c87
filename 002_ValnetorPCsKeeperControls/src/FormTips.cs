/*
 * Confirmation dialog: a title, a message and one or two buttons. The OK button answers OK and the
 * cancel button Cancel; without showCancel only the second button shows, with the second text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public class FormTips : ShadowForm
    {
        private readonly Label _title = new Label { Location = new Point(16, 12), Size = new Size(300, 22) };
        private readonly Label _body = new Label { Location = new Point(16, 44), Size = new Size(300, 60) };
        private readonly Button _ok = new Button { DialogResult = DialogResult.OK, Location = new Point(130, 112), Size = new Size(90, 28) };
        private readonly Button _cancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(230, 112), Size = new Size(90, 28) };

        public FormTips()
        {
            ClientSize = new Size(336, 152);
            BackColor = Color.White;
            IsShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { _title, _body, _ok, _cancel });
            AcceptButton = _ok;
            CancelButton = _cancel;
        }

        public void SetTipsText(string body, string title, string okText, string cancelText, bool showCancel)
        {
            _title.Text = title;
            _body.Text = body;
            _ok.Text = okText;
            _cancel.Text = cancelText;
            _ok.Visible = showCancel;
        }

        public void SetParetLocation(Rectangle rectangle)
        {
            StartPosition = FormStartPosition.Manual;
            Location = new Point(rectangle.X + (rectangle.Width - Width) / 2, rectangle.Y + (rectangle.Height - Height) / 2);
        }
    }
}
