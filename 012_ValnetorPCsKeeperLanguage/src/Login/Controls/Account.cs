/*
 * Holds account and password login texts, matched to the pack type Login.Controls.Account, not
 * AccountLogin.
 */
namespace Valnetor.PCsKeeper.Language.Login.Controls
{
    /// <summary>
    /// 账号密码登录
    /// </summary>
    public class Account
    {
        public string AccountInitText { get; set; }
        public string PasswordInitText { get; set; }
        public string AccountName { get; set; }
        public string PasswordName { get; set; }
        public string AccountIsNull { get; set; }
        public string PasswordIsNull { get; set; }
    }
}
