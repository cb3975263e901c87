namespace Valnetor.PCsKeeper.Login.Logic
{
    /// <summary>
    /// FormType
    /// </summary>
    public enum FormType
    {
        /// <summary>
        /// 侧边栏
        /// </summary>
        UserCard,

        /// <summary>
        /// 软件登录--弹框
        /// </summary>
        FormTips,

        /// <summary>
        /// 弹框，只有确定按钮
        /// </summary>
        TipOk,

        /// <summary>
        /// 消息转发
        /// </summary>
        MsgForward,

        /// <summary>
        /// 错误提示
        /// </summary>
        ErrorDisplay,

        /// <summary>
        /// 发送照片
        /// </summary>
        SendPhotoTip,
    }
}
