/*
 * Texts while a scanned login awaits phone confirmation, plus the back-to-scan link.
 */
namespace Valnetor.PCsKeeper.zh_CN.Login.Controls
{
    public class ToBeConfirmed
    {
        public string Text { get; set; } = "K信";
        public string ConfirmText { get; set; } = "请在手机上确认登录";
        public string ReturnTipsText { get; set; } = "返回扫二维码";
    }
}
