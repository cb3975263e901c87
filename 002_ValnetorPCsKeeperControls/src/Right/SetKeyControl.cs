/*
 * The pin and do-not-disturb switches of a conversation's side panel (texts from the language
 * pack). A switch sets the conversation's state; the switches follow changes made elsewhere.
 */
using System.Drawing;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Logic;

namespace Valnetor.PCsKeeper.Controls.Right
{
    public class SetKeyControl : UserControl
    {
        private readonly CheckBox _top = new CheckBox { Location = new Point(16, 8), Size = new Size(200, 26) };
        private readonly CheckBox _break = new CheckBox { Location = new Point(16, 40), Size = new Size(200, 26) };
        private TalkInfo _talkInfo;

        public SetKeyControl()
        {
            Size = new Size(233, 75);
            Controls.Add(_top);
            Controls.Add(_break);
            var language = LanguageLogic.GetLanguage<Language.Controls.Right.SetKeyControl>();
            if (language != null)
            {
                _top.Text = language.ChatAtTheTop;
                _break.Text = language.DonItDisturb;
            }
            _top.Click += (s, e) => _talkInfo?.SetTop(this, _top.Checked);
            _break.Click += (s, e) => _talkInfo?.SetBreak(this, _break.Checked);
        }

        public void SetTalkInfo(TalkInfo talkInfo)
        {
            RemoveEvent();
            _talkInfo = talkInfo;
            Run(() =>
            {
                _top.Checked = (talkInfo.Flag & TalkFlag.IsStick) == TalkFlag.IsStick;
                _break.Checked = (talkInfo.Flag & TalkFlag.DonItDisturb) == TalkFlag.DonItDisturb;
            });
            talkInfo.OnSetTop += TalkInfo_OnSetTop;
            talkInfo.OnSetBreak += TalkInfo_OnSetBreak;
        }

        public void RemoveEvent()
        {
            if (_talkInfo == null) return;
            _talkInfo.OnSetTop -= TalkInfo_OnSetTop;
            _talkInfo.OnSetBreak -= TalkInfo_OnSetBreak;
        }

        private void TalkInfo_OnSetTop(TalkInfo talkInfo, bool isTop) => Run(() => _top.Checked = isTop);

        private void TalkInfo_OnSetBreak(TalkInfo talkInfo, bool isBreak) => Run(() => _break.Checked = isBreak);

        private void Run(MethodInvoker action)
        {
            if (InvokeRequired) Invoke(action); else action();
        }
    }
}
