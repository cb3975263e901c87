/*
 * The update prompt: the offered version and what it brings. "立即更新" first lets the conversation
 * list save itself (SaveConversationEvent) and answers OK; "稍后" answers Cancel and is not offered
 * for a compulsory update.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Entity;

namespace Valnetor.PCsKeeper.Controls
{
    public class UpdateTip : ShadowForm
    {
        public static event Func<bool> SaveConversationEvent;

        private readonly Label _title = new Label { Location = new Point(16, 12), Size = new Size(328, 22) };
        private readonly TextBox _info = new TextBox { Multiline = true, ReadOnly = true, Location = new Point(16, 40), Size = new Size(328, 120) };
        private readonly Button _later = new Button { Text = "稍后", DialogResult = DialogResult.Cancel, Location = new Point(254, 172), Size = new Size(90, 28) };

        public UpdateTip()
        {
            ClientSize = new Size(360, 212);
            BackColor = Color.White;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            var update = new Button { Text = "立即更新", Location = new Point(154, 172), Size = new Size(90, 28) };
            update.Click += (s, e) =>
            {
                SaveConversationEvent?.Invoke();
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { _title, _info, update, _later });
        }

        public void SetTips(ClientUpdateInfo info)
        {
            _title.Text = "发现新版本 " + info.VersionNo;
            _info.Text = info.VersionInfo;
            _later.Visible = !info.IsCompulsoryEscalation;
        }
    }
}
