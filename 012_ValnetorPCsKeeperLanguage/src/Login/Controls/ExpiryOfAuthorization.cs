/*
 * Holds the two texts for the expired-authorization notice on the login screen.
 */
namespace Valnetor.PCsKeeper.Language.Login.Controls
{
    /// <summary>
    /// 提示扫描授权过期
    /// </summary>
    public class ExpiryOfAuthorization
    {
        public string TipsText { get; set; }
        public string ProcessingHints { get; set; }
    }
}
