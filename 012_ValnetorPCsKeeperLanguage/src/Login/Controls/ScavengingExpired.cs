/*
 * Holds the three texts shown when the login QR code has expired.
 */
namespace Valnetor.PCsKeeper.Language.Login.Controls
{
    /// <summary>
    /// 二维码过期提示
    /// </summary>
    public class ScavengingExpired
    {
        public string ImageTipsText { get; set; }
        public string InvalidationHints { get; set; }
        public string ClickRefreshText { get; set; }
    }
}
