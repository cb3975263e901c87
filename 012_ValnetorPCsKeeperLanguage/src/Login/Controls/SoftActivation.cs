/*
 * Holds the texts for the software activation screen, filled from the pack's
 * Login.Controls.SoftActivation type. Each property is copied by exact name and string type, so
 * any one the pack lacks stays null.
 */
namespace Valnetor.PCsKeeper.Language.Login.Controls
{
    /// <summary>
    /// 软件激活
    /// </summary>
    public class SoftActivation
    {
        /// <summary>
        /// Renaming any property here without renaming its counterpart in every language pack
        /// leaves it null.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 安装机器码
        /// </summary>
        public string InstallationNumber { get; set; }

        /// <summary>
        /// 输入序列号
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// 获取安装机器码
        /// </summary>
        public string GetSerialNumber { get; set; }

        /// <summary>
        /// 请
        /// </summary>
        public string Please { get; set; }

        /// <summary>
        /// 下载表格
        /// </summary>
        public string DownloadTable { get; set; }

        /// <summary>
        /// 申请
        /// </summary>
        public string ApplyText { get; set; }

        /// <summary>
        /// 输入速序列号
        /// </summary>
        public string InputCompleteSequence { get; set; }

        /// <summary>
        /// 序列号错误
        /// </summary>
        public string SerialNumberError { get; set; }
        /// <summary>
        /// 安装按钮
        /// </summary>
        public string ButtonText { get; set; }
    }
}
