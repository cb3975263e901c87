namespace Valnetor.PCsKeeper.Language.Kpc.Controls
{
    /// <summary>
    /// 顶部
    /// </summary>
    public class Top
    {
        /// <summary>
        /// 标题文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 标题文本
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 关闭提醒文本
        /// </summary>
        public string CloseTip { get; set; }
        /// <summary>
        /// 最大化提示文本
        /// </summary>
        public string MaxTip { get; set; }
        /// <summary>
        /// 最小化提示文本
        /// </summary>
        public string MinTip { get; set; }
        /// <summary>
        /// 还原提示文本
        /// </summary>
        public string ReductionTip { get; set; }
        /// <summary>
        /// 无网络提示文本
        /// </summary>
        public string NoNetworkTip { get; set; }
        /// <summary>
        /// 断开连接提示文本
        /// </summary>
        public string NetworkDisconnection { get; set; }
    }
}
