/*
 * Conversation kinds numbered from 1, so default(ConversationTypeEnum), which is 0, names no
 * member. The numbering differs from TalkType, where GroupSending is 4 rather than 5.
 */
namespace Valnetor.PCsKeeper.Entity.Dto
{
    public enum ConversationTypeEnum
    {
        /// <summary>
        /// 个人会话
        /// </summary>
        Person = 1,
        /// <summary>
        /// 群会话
        /// </summary>
        Group = 2,
        /// <summary>
        /// 管理员会话
        /// </summary>
        Admin = 3,
        /// <summary>
        /// 通知会话
        /// </summary>
        Notice = 4,
        /// <summary>
        /// 群发会话
        /// </summary>
        GroupSending = 5,
    }
}
