/*
 * Texts for the group detail panel: the member list toggle, the leave, ownership transfer and
 * dissolve actions, the member-management picker, and three confirmation dialogs. Every property
 * is filled in the constructor and keeps a public setter, so a caller may replace any text after
 * construction.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls.Right
{
    /// <summary>
    /// 聊天详细内容
    /// </summary>
    public class RightGroup
    {
        public string SeachText { get; set; }

        /// <summary>
        /// MinLockALL is the expand link while the member list is collapsed; MaxLockALL is the
        /// collapse link once it is expanded.
        /// </summary>
        public string MinLockALL { get; set; }
        public string MaxLockALL { get; set; }

        public string DeleteExit { get; set; }
        public string AdminTo { get; set; }

        /// <summary>
        /// TipTitle and TipText form the notice that the group owner cannot leave the group and
        /// should transfer ownership first.
        /// </summary>
        public string TipTitle { get; set; }
        public string TipText { get; set; }

        public string DissolveGroup { get; set; }

        public string ManageDeleteText { get; set; }
        public string ManageSelectText { get; set; }
        public string ManageBtnOkText { get; set; }
        public string ManageBtnCancelText { get; set; }
        public string ManageAllSelectText { get; set; }
        public string ManageSeachText { get; set; }
        /// <summary>
        /// TipsText warns that only one new owner may be picked in the transfer selection.
        /// </summary>
        public string TipsText { get; set; }
        public string TipsTitle { get; set; }
        /// <summary>
        /// TipsBody has one {0} placeholder for String.Format; formatting it with "A" yields
        /// 确定将群身份转让给[A]吗 ？.
        /// </summary>
        public string TipsBody { get; set; }
        public string TipsOkText { get; set; }
        public string TipsCanelText { get; set; }
        /// <summary>
        /// The exit and dissolve dialogs follow the same title, body, OK and cancel layout, and
        /// their bodies take no arguments.
        /// </summary>
        public string ExitTipsTitle { get; set; }
        public string ExitTipsBody { get; set; }
        public string ExitTipsOkText { get; set; }
        public string ExitTipsCanelText { get; set; }
        public string DissolutionTipsTitle { get; set; }
        public string DissolutionTipsBody { get; set; }
        public string DissolutionTipsOkText { get; set; }
        public string DissolutionTipsCanelText { get; set; }

        public RightGroup()
        {
            SeachText = "搜索";
            MinLockALL = "查看更多群成员";
            MaxLockALL = "收起群成员列表";
            DeleteExit = "删除并退出";
            AdminTo = "管理权转让";

            DissolveGroup = "解散本群";

            TipTitle = "群主不能退群";
            TipText = "可以先进行群组转让";

            ManageDeleteText = "选择删除成员";
            ManageSelectText = "选择新的群主";
            ManageBtnOkText = "确定";
            ManageBtnCancelText = "取消";
            ManageAllSelectText = "全选";
            ManageSeachText = "搜索";

            TipsText = "只能选择一个群主";

            TipsTitle = "转让群提示";
            TipsBody = "确定将群身份转让给[{0}]吗 ？";
            TipsOkText = "确定";
            TipsCanelText = "取消";

            ExitTipsTitle = "退出群提示";
            ExitTipsBody = "您真的确定退出本群吗 ？";
            ExitTipsOkText = "确定";
            ExitTipsCanelText = "取消";

            DissolutionTipsTitle = "解散群提示";
            DissolutionTipsBody = "您真的确定解散本群吗 ？";
            DissolutionTipsOkText = "确定";
            DissolutionTipsCanelText = "取消";

        }
    }
}
