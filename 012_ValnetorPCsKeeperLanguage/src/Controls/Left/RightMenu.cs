/*
 * Holds the conversation list context menu texts for pinning, do-not-disturb and deleting a
 * conversation.
 */
namespace Valnetor.PCsKeeper.Language.Controls.Left
{
    /// <summary>
    /// 会话列表右键菜单语言
    /// </summary>
    public class RightMenu
    {
        public string SetTop { get; set; }
        public string CancelTOp { get; set; }
        public string SetNoDisturb { get; set; }
        public string CancelNoDisturb { get; set; }
        public string DeleteConversation { get; set; }
    }
}
