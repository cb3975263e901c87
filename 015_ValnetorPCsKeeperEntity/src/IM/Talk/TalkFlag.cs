/*
 * Bit flags for a conversation's state, readable through DescriptionAttribute.
 */
using System;
using System.ComponentModel;

namespace Valnetor.PCsKeeper.Entity.Im.Talk
{
    /// <summary>
    /// 原:TalkType
    /// </summary>
     [Flags]
    public enum TalkFlag
    {
        [Description("无状态")]
        Normal = 0,
        [Description("待办")]
        NeedDeal = 2,
        [Description("置顶")]
        IsStick = 4,
        [Description("系统管理员")]
        Admin = 8,
        /// <summary>
        /// Holds bit 1, so a muted, pinned conversation is DonItDisturb | IsStick = 5.
        /// </summary>
        [Description("消息免打扰")]
        DonItDisturb = 1
    }
}
