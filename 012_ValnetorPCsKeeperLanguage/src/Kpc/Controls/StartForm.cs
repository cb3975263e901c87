namespace Valnetor.PCsKeeper.Language.Kpc.Controls
{
    /// <summary>
    /// 登录窗体
    /// </summary>
    public class StartForm
    {
        /// <summary>
        /// 标题文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 无连接网络文本
        /// </summary>
        public string NoNetworkText { get; set; }
    }
}
