/*
 * Holds the texts for the right-side group panel, matched to the pack type
 * Controls.Right.RightGroup. Every property name must match the pack exactly as written here, or
 * that text stays null.
 */
namespace Valnetor.PCsKeeper.Language.Controls.Right
{
    /// <summary>
    /// 右侧群组
    /// </summary>
    public class RightGroup
    {
        public string SeachText { get; set; }
        public string MinLockALL { get; set; }
        public string MaxLockALL { get; set; }
        public string DeleteExit { get; set; }
        public string AdminTo { get; set; }
        public string DissolveGroup { get; set; }
        public string TipTitle { get; set; }
        public string TipText { get; set; }
        /// <summary>
        /// The Manage texts cover member management: delete, select, confirm, cancel, select all
        /// and search.
        /// </summary>
        public string ManageDeleteText { get; set; }
        public string ManageSelectText { get; set; }
        public string ManageBtnOkText { get; set; }
        public string ManageBtnCancelText { get; set; }
        public string ManageAllSelectText { get; set; }
        public string ManageSeachText { get; set; }
        public string TipsText { get; set; }
        public string TipsTitle { get; set; }
        /// <summary>
        /// Tips, ExitTips and DissolutionTips each hold a title, body, OK text and cancel text for
        /// one confirmation prompt.
        /// </summary>
        public string TipsBody { get; set; }
        public string TipsOkText { get; set; }
        public string TipsCanelText { get; set; }
        public string ExitTipsTitle { get; set; }
        public string ExitTipsBody { get; set; }
        public string ExitTipsOkText { get; set; }
        public string ExitTipsCanelText { get; set; }
        public string DissolutionTipsTitle { get; set; }
        public string DissolutionTipsBody { get; set; }
        public string DissolutionTipsOkText { get; set; }
        public string DissolutionTipsCanelText { get; set; }
    }
}
