/*
 * Send button label, keyboard hint, notice title and length-limit message for the message input
 * box.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls.Middle
{
    /// <summary>
    /// 消息发送框
    /// </summary>
    public class MessageSendControl
    {
        public string SendTxet { get; set; }
        public string TipsText { get; set; }
        public string NoticeText { get; set; }
        public string TipsCloseText { get; set; }
        public string MessageTextSizeLimit { get; set; }

        public MessageSendControl()
        {
            SendTxet = "发送";
            // TipsText and MessageTextSizeLimit state behaviour only as display text: Enter sends,
            // Ctrl+Enter adds a newline, and input is capped at ten thousand characters.
            TipsText = "按Enter发送，按Ctrl+Enter换行";
            TipsCloseText = "关闭";

            NoticeText = "提示";
            MessageTextSizeLimit = "文字最多可输入一万字";
        }
    }
}
