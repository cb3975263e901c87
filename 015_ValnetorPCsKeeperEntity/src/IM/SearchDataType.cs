/*
 * Search result categories with implicit values starting at 0, so Contact is the default and
 * inserting a member renumbers those after it.
 */
namespace Valnetor.PCsKeeper.Entity.IM
{
    public enum SearchDataType
    {
        /// <summary>
        /// 联系人
        /// </summary>
        Contact,
        /// <summary>
        /// 聊天记录
        /// </summary>
        ChatRecord,
        /// <summary>
        /// 群组
        /// </summary>
        Group,
        /// <summary>
        /// 会话
        /// </summary>
        Conversation,
        // The names the client's search panels use (another version).
        User = Contact, 联系人 = Contact, 聊天记录 = ChatRecord, 文件 = 4,
    }
}
