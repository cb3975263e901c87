/*
 * Placeholder, field labels and empty-input messages for the login account and password fields.
 */
namespace Valnetor.PCsKeeper.zh_CN.Login.Controls
{
    public class Account
    {
        public string AccountInitText { get; set; } = "请输入";
        public string PasswordInitText { get; set; } = "请输入";

        public string AccountName { get; set; } = "帐号";
        public string PasswordName { get; set; } = "密码";

        /// <summary>
        /// Each message is shown when its matching field is left empty.
        /// </summary>
        public string AccountIsNull { get; set; } = "帐号不能为空";
        public string PasswordIsNull { get; set; } = "密码不能为空";
    }
}
