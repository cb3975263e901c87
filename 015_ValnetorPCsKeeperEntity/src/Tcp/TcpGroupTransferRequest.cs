/*
 * Request from owner uid about group gid. notice holds a count followed by account ids, for
 * example "2,u1,u2", and gname and gavatar may carry replacement values.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpGroupTransferRequest: TcpId
    {
        /// <summary>
        /// 请求者 账户ID 群所有者才能修改
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 群账户ID
        /// </summary>
        public string gid { get; set; }
        /// <summary>
        /// 群名称 可替换
        /// </summary>
        public string gname { get; set; }
        /// <summary>
        /// 群头像
        /// </summary>
        public string gavatar { get; set; }
        /// <summary>
        /// 备用内容
        /// </summary>
        public string data { get; set; }
        /// <summary>
        /// 成员数量与成员账户ID 格式 数量,账户ID,账户ID...
        /// </summary>
        public string notice { get; set; }
    }
}
