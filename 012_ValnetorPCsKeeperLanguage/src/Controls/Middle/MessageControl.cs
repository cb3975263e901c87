/*
 * Holds message-area texts, matched to the pack type Controls.Middle.MessageControl. They cover a
 * reminder, a prompt with OK, retry-download, cancel and close texts, and the picture and file
 * size limit notices.
 */
namespace Valnetor.PCsKeeper.Language.Controls.Middle
{
    /// <summary>
    /// 消息控件
    /// </summary>
    public class MessageControl
    {
        public string RemindText { get; set; }
        public string TipsTitle { get; set; }
        public string TipsBody { get; set; }
        public string TipsOkText { get; set; }
        public string TipsDownloadAgainText { get; set; }
        public string TipsCanelText { get; set; }
        public string TipsCloseText { get; set; }
        public string PictureSizeLimitText { get; set; }
        public string FileSizeLimitText { get; set; }
    }
}
