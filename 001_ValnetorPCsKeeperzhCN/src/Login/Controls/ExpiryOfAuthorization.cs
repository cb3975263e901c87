/*
 * Texts for an expired computer authorization notice, advising the user to contact an
 * administrator.
 */
namespace Valnetor.PCsKeeper.zh_CN.Login.Controls
{
    public class ExpiryOfAuthorization
    {
        public string TipsText { get; set; } = "电脑授权已过期";
        public string ProcessingHints { get; set; } = "如有疑问，请与管理员联系";
    }
}
