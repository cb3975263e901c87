/*
 * A small tooltip window showing TipsText, shown and hidden without taking the focus.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public class ShowTips : ShadowForm
    {
        private readonly Label _text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public ShowTips()
        {
            ClientSize = new Size(160, 32);
            BackColor = Color.FromArgb(255, 255, 225);
            IsShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Controls.Add(_text);
        }

        protected override bool ShowWithoutActivation => true;

        public string TipsText
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        public void ShowHideForm(bool show) => Visibility(show);
    }
}
