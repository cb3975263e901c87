/*
 * Holds login window texts, matched by the relative name Login.Main, so it stays apart from the
 * top-level Main.
 */
namespace Valnetor.PCsKeeper.Language.Login
{
    /// <summary>
    /// 返回登录窗口
    /// </summary>
    public class Main
    {
        public string Text { get; set; }
        public string AddressBarTitle { get; set; }
    }
}
