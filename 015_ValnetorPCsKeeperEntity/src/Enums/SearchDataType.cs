/*
 * Picks which data set a search covers: contacts, chat records, groups or group members.
 */
namespace Valnetor.PCsKeeper.Entity.Enums
{
    /// <summary>
    /// 搜索数据枚举（主营类型）
    /// </summary>
   public enum SearchDataType
    {
        Contact,//联系人
        ChatRecord,//聊天记录
        Group,//群（群列表）
        GroupMember//群成员
    }
}
