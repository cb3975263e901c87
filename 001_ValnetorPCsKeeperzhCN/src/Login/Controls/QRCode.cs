/*
 * Prompt asking the user to scan the login QR code by phone.
 */
namespace Valnetor.PCsKeeper.zh_CN.Login.Controls
{
    public class QRCode
    {
        public string NoScavenging { get; set; } = "请使用手机K信进行扫描";
    }
}
