/*
 * Labels, help text and error messages for the serial-number activation form.
 */
namespace Valnetor.PCsKeeper.zh_CN.Login.Controls
{
    public class SoftActivation
    {
        public string Text { get; set; } = "K信软件软件激活授权验证";
        public string InstallationNumber { get; set; } = "本机电脑安装编号";
        public string SerialNumber { get; set; } = "序列号";
        public string GetSerialNumber { get; set; } = "如何获取序列号?";
        /// <summary>
        /// Please, DownloadTable and ApplyText are fragments of one sentence, in this order around
        /// a download link.
        /// </summary>
        public string Please { get; set; } = "请";
        public string DownloadTable { get; set; } = "点击下载";
        public string ApplyText { get; set; } = "申请表，并按照申请表的要求申请序列号。";
        /// <summary>
        /// Separate errors for an incomplete serial number and a wrong one.
        /// </summary>
        public string InputCompleteSequence { get; set; } = "请输入完整序列号";
        public string SerialNumberError { get; set; } = "序列号错误";
        public string ButtonText { get; set; } = "立即验证";
    }
}
