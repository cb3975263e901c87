/*
 * Holds conversation list texts whose constructor fills Chinese defaults, so any field left unset
 * elsewhere still shows something.
 */
namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Conversation
{
    /// <summary>
    /// 会话列表控件
    /// </summary>
    public class ConversationList
    {
        /// <summary>
        /// Every instance starts with all six texts set; callers may overwrite any of them
        /// afterwards.
        /// </summary>
        public ConversationList()
        {
            // The quoted part holds a literal {} pair; nothing in this class replaces it.
            SearchNoText = "没有搜索到\"{}\"相关的数据";
            TipsTitle = "提示";
            TipsBody = "您真的确定删除该会话吗？";
            TipsOkText = "确定";
            TipsCanelText = "取消";
            DraftText = "[草稿]";
        }
        /// <summary>
        /// 搜索无结果提示信息
        /// </summary>
        public string SearchNoText { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string TipsTitle { get; set; }
        /// <summary>
        /// 正文
        /// </summary>
        public string TipsBody { get; set; }
        /// <summary>
        /// 确定按钮
        /// </summary>
        public string TipsOkText { get; set; }
        /// <summary>
        /// 取消按钮
        /// </summary>
        public string TipsCanelText { get; set; }
        /// <summary>
        /// 草稿提示
        /// </summary>
        public string DraftText { get; set; }
    }
}
