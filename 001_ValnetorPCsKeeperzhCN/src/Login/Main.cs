/*
 * Login window title and address-bar caption, given as property initializers.
 */
namespace Valnetor.PCsKeeper.zh_CN.Login
{
    /// <summary>
    /// 主窗口语言定义
    /// </summary>
    public class Main
    {
        public string Text { get; set; } = "sKeeper";
        public string AddressBarTitle { get; set; } = "sKeeper登录器";
    }
}
