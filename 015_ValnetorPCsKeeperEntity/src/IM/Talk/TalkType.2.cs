/*
 * Kinds of conversation list entry, each labelled through DescriptionAttribute.
 */
using System.ComponentModel;

namespace Valnetor.PCsKeeper.Entity.Im.Talk
{
    /// <summary>
    /// 原:ConversationType
    /// </summary>
   public enum TalkType
    {
        [Description("个人")]
        Person=1,
        [Description("群组")]
        Group=2,
        [Description("提醒等")]
        Info=4,
        [Description("系统消息")]
        System=8,
        [Description("群发消息")]
        GroupSending=16,
        /// <summary>
        /// The values are distinct powers of two, so OR-ing Group and Info gives 6 with both bits
        /// recoverable.
        /// </summary>
        [Description("待办消息")]
        Hanle=32
    }
}
