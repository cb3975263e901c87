/*
 * Right-click menu labels for a conversation: pin and unpin, mute and unmute, and delete.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls.Left
{
    /// <summary>
    /// 左窗口鼠标右键菜单
    /// </summary>
    public class RightMenu
    {
        /// <summary>
        /// Entries come in set and cancel pairs, so the menu can show whichever one matches the
        /// conversation's current state.
        /// </summary>
        public string SetTop { get; set; }
        public string CancelTOp { get; set; }
        public string SetNoDisturb { get; set; }
        public string CancelNoDisturb { get; set; }
        public string DeleteConversation { get; set; }

        public RightMenu()
        {
            SetTop = "设置置项";
            CancelTOp = "取消置项";
            SetNoDisturb = "消息免打扰";
            CancelNoDisturb = "取消免打扰";
            DeleteConversation = "删除会话";
        }
    }
}
