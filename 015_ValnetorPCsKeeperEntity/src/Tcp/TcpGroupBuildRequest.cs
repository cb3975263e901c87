/*
 * Request to create a group, with uid as its administrator. members is one string of entries in
 * the form account=seconds, which the server checks. Here gid, gname and gavatar are all set by
 * the caller.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    /// <summary>
    /// 创建群组
    /// </summary>
    public class TcpGroupBuildRequest : TcpId
    {
        /// <summary>
        /// 群聊管理员
        /// </summary>
        public string uid { get; set; }
       
        public string gid { get; set; }
       
        public string gname { get; set; }
       
        public string gavatar { get; set; }

        /// <summary>
        /// 注:这个字段比较特殊 后台验证时必须按这种格式 群成员账号=退出时间(数字 单位:秒)
        /// 广州发送时 数量必须大于 200
        /// </summary>
        public string members { get; set; }

        /// <summary>
        /// 群公告
        /// </summary>
        public string notice { get; set; }
    }
}
