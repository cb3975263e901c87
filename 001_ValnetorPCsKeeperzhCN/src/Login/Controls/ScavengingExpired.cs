/*
 * Expired QR code notice; the image tip and the refresh link hold the same text.
 */
namespace Valnetor.PCsKeeper.zh_CN.Login.Controls
{
    public class ScavengingExpired
    {
        public string ImageTipsText { get; set; } = "点击刷新";
        public string InvalidationHints { get; set; }= "二维码已失效，";
        public string ClickRefreshText { get; set; } = "点击刷新";

    }
}
