namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Conversation
{
    /// <summary>
    /// 右键菜单
    /// </summary>
    public class RightMenu
    {
        /// <summary>
        /// 设为置顶菜单文本
        /// </summary>
        public string SetTop { get; set; }
        /// <summary>
        /// 取消置顶菜单文本
        /// </summary>
        public string CancelTOp { get; set; }
        /// <summary>
        /// 设为免打扰菜单文本
        /// </summary>
        public string SetNoDisturb { get; set; }
        /// <summary>
        /// 取消免打扰菜单文本
        /// </summary>
        public string CancelNoDisturb { get; set; }
        /// <summary>
        /// 删除会话菜单文本
        /// </summary>
        public string DeleteConversation { get; set; }
    }
}
