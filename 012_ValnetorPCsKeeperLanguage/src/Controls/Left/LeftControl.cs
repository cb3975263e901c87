/*
 * Holds conversation list texts, matched to the pack type Controls.Left.LeftControl: a no-result
 * notice, a prompt with OK and cancel texts, and a draft label.
 */
namespace Valnetor.PCsKeeper.Language.Controls.Left
{
    /// <summary>
    /// 左侧会话列表
    /// </summary>
    public class LeftControl
    {
        public string SearchNoText { get; set; }
        public string TipsTitle { get; set; }
        public string TipsBody { get; set; }
        public string TipsOkText { get; set; }
        public string TipsCanelText { get; set; }
        public string DraftText { get; set; }
    }
}
