using System;
using System.ComponentModel;

namespace Valnetor.PCsKeeper.Entity.Im.Talk
{
    /// <summary>
    /// 对话框类型枚举
    /// </summary>
    [Serializable]
    public enum TalkType
    {
        /// <summary>
        /// 未知会话模式
        /// </summary>
        [Description("未知会话模式")]
        Unknown = 0,

        /// <summary>
        /// 个人会话
        /// </summary>
        [Description("个人会话")]
        Person = 1,

        /// <summary>
        /// 群组会话
        /// </summary>
        [Description("群组会话")]
        Group = 2,

        /// <summary>
        /// 系统通知会话
        /// </summary>
        [Description("系统通知会话")]
        Notify = 3,

        /// <summary>
        /// 群发消息
        /// </summary>
        [Description("群发消息")]
        GroupSending = 4,
    }
}
