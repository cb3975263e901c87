/*
 * Action kinds numbered from 1, so the default value 0 names no member; Info is the only member
 * without a description.
 */
namespace Valnetor.PCsKeeper.Entity.IM
{
    public enum EventType
    {
        /// <summary>
        /// 查看详情
        /// </summary>
        LookAtTheDetails = 1,
        /// <summary>
        /// 查看群详情
        /// </summary>
        LookGropAtTheDetails = 2,
        /// <summary>
        /// 查询记录
        /// </summary>
        ViewChatRecords = 3,
        Info = 4,
        // The names the client's windows use (another version).
        None = 0, User = LookAtTheDetails, Group = LookGropAtTheDetails,
        Order = ViewChatRecords, HistoricalChatMessageDisplay = ViewChatRecords, ChatList = ViewChatRecords, locationChatRecord = ViewChatRecords,
    }
}
