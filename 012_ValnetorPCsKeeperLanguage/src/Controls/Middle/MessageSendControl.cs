/*
 * Holds the message input texts: send, tips, notice, close and the length limit notice.
 */
namespace Valnetor.PCsKeeper.Language.Controls.Middle
{
    /// <summary>
    /// 消息发送控件
    /// </summary>
    public class MessageSendControl
    {
        public string SendTxet { get; set; }
        public string TipsText { get; set; }
        public string NoticeText { get; set; }
        public string TipsCloseText { get; set; }
        public string MessageTextSizeLimit { get; set; }
    }
}
