namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Manage
{
    /// <summary>
    /// 个人资料管理
    /// </summary>
    public class PersonalManage
    {
        /// <summary>
        /// 搜素文本
        /// </summary>
        public string SeachText { get; set; }
        /// <summary>
        /// 全部最小化锁定文本
        /// </summary>
        public string MinLockALL { get; set; }
        /// <summary>
        /// 全部最大化锁定文本
        /// </summary>
        public string MaxLockALL { get; set; }
        /// <summary>
        /// 删除并退出
        /// </summary>
        public string DeleteExit { get; set; }
        /// <summary>
        /// 设置管理员
        /// </summary>
        public string AdminTo { get; set; }
        /// <summary>
        /// 解散群组
        /// </summary>
        public string DissolveGroup { get; set; }
        /// <summary>
        /// 弹窗标题
        /// </summary>
        public string TipTitle { get; set; }
        /// <summary>
        /// 弹窗文本
        /// </summary>
        public string TipText { get; set; }
        /// <summary>
        /// 删除提示
        /// </summary>
        public string ManageDeleteText { get; set; }
        /// <summary>
        /// 升级删除提示
        /// </summary>
        public string ManageSelectText { get; set; }
        /// <summary>
        /// 升级确定删除提示
        /// </summary>
        public string ManageBtnOkText { get; set; }
        /// <summary>
        /// 升级取消按钮信息
        /// </summary>
        public string ManageBtnCancelText { get; set; }
        /// <summary>
        /// 升级全选按钮提示
        /// </summary>
        public string ManageAllSelectText { get; set; }
        /// <summary>
        /// 搜索框内的提示
        /// </summary>
        public string ManageSeachText { get; set; }
        /// <summary>
        /// 提示名称entdetails公共显示提示信息文本
        /// </summary>
        public string TipsText { get; set; }
        /// <summary>
        /// 提示标题
        /// </summary>
        public string TipsTitle { get; set; }
        /// <summary>
        /// 提示正文
        /// </summary>
        public string TipsBody { get; set; }
        /// <summary>
        /// 提示确定按钮文本
        /// </summary>
        public string TipsOkText { get; set; }
        /// <summary>
        /// 提示取消按钮文本
        /// </summary>
        public string TipsCanelText { get; set; }
        /// <summary>
        /// 退出提示标题
        /// </summary>
        public string ExitTipsTitle { get; set; }
        /// <summary>
        /// 退出提示正文
        /// </summary>
        public string ExitTipsBody { get; set; }
        /// <summary>
        /// 退出提示确定按钮文本
        /// </summary>
        public string ExitTipsOkText { get; set; }
        /// <summary>
        /// 退出提示取消按钮文本
        /// </summary>
        public string ExitTipsCanelText { get; set; }
        /// <summary>
        /// 解散提示标题
        /// </summary>
        public string DissolutionTipsTitle { get; set; }
        /// <summary>
        /// 解散提示正文
        /// </summary>
        public string DissolutionTipsBody { get; set; }
        /// <summary>
        /// 解散提示确定按钮文本
        /// </summary>
        public string DissolutionTipsOkText { get; set; }
        /// <summary>
        /// 解散提示取消按钮文本
        /// </summary>
        public string DissolutionTipsCanelText { get; set; }
    }
}
