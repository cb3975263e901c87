/*
 * The chat box: the MDI child of the main window that shows one conversation (MessageControl).
 */
using System.Windows.Forms;
using Valnetor.PCsKeeper.Controls;
using Valnetor.PCsKeeper.Logic;

namespace Valnetor.PCsKeeper.IM
{
    public class IMBox : Form
    {
        private readonly MessageControl _message = new MessageControl { Dock = DockStyle.Fill };

        public event MessageControl.ShowRightWindowEventHelper ShowRightWindow;

        public IMBox()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            Controls.Add(_message);
            _message.ShowRightWindow += (type, info) => ShowRightWindow?.Invoke(type, info);
        }

        /// <summary>The pane makes its browser when it first shows (Load), so the first talk waits for that.</summary>
        public void SetTalk(TalkInfo info)
        {
            if (_message.Created) _message.SetInfo(info);
            else _message.Load += (s, e) => _message.SetInfo(info);
        }

        public void OpenScreenshotWindow() => _message.OpenScreenshotWindow();
    }
}
