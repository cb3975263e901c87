/*
 * Texts for the conversation list: the no-search-result message, the delete-conversation dialog
 * and the draft marker.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls.Left
{
    /// <summary>
    /// 左窗口用户对话列表
    /// </summary>
    public class LeftControl
    {
        public string SearchNoText { get; set; }
        public string TipsTitle { get; set; }
        public string TipsBody { get; set; }
        public string TipsOkText { get; set; }
        public string TipsCanelText { get; set; }
        public string DraftText { get; set; }
        public LeftControl()
        {
            SearchNoText = "没有搜索到\"{}\"相关的数据";
            // TipsTitle through TipsCanelText make up the confirmation dialog shown before a
            // conversation is deleted.
            TipsTitle = "提示";
            TipsBody = "您真的确定删除该会话吗？";
            TipsOkText = "确定";
            TipsCanelText = "取消";
            DraftText = "[草稿]";
        }
    }
}
