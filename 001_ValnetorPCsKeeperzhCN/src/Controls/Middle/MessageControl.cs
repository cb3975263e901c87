/*
 * Texts for the message list: a reminder label, a missing-file dialog that offers to download the
 * file again, and the size-limit notices for sending pictures and documents.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls.Middle
{
    /// <summary>
    /// 消息记录控件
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

        /// <summary>
        /// These hold the limits only as display text, 10M for pictures and 100M for documents, so
        /// changing a limit also means editing this wording.
        /// </summary>
        public string PictureSizeLimitText { get; set; }
        public string FileSizeLimitText { get; set; }
        public MessageControl()
        {
            RemindText = "提醒";
            TipsTitle = "提示";
            TipsBody = "该文件不存在，可能是被删除或移动是否重新下载?";
            TipsOkText = "确定";
            TipsDownloadAgainText = "下载";
            TipsCanelText = "取消";
            TipsCloseText = "关闭";

            PictureSizeLimitText = "只能发送10M以下的图片";
            FileSizeLimitText = "只能发送100M以下的文档";
        }
    }
}
