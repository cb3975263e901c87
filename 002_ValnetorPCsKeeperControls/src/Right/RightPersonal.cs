/*
 * The side panel of a single chat: the other person's avatar, name and post, and the conversation's
 * pin and do-not-disturb switches.
 */
using System.Drawing;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Logic;

namespace Valnetor.PCsKeeper.Controls.Right
{
    public class RightPersonal : UserControl
    {
        private readonly UserHead _head = new UserHead { Location = new Point(16, 16) };
        private readonly Label _duties = new Label { Location = new Point(76, 24), Size = new Size(150, 40) };
        private readonly SetKeyControl _keys = new SetKeyControl { Location = new Point(0, 100) };

        public RightPersonal()
        {
            BackColor = Color.White;
            Controls.AddRange(new Control[] { _head, _duties, _keys });
            Disposed += (s, e) => _keys.RemoveEvent();
        }

        public void SetTalkInfo(TalkInfo talkInfo)
        {
            _head.SetTalk(talkInfo);
            _duties.Text = talkInfo.UserDuties;
            _keys.SetTalkInfo(talkInfo);
        }
    }
}
