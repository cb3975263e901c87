/*
 * Request to add accounts to group gid, with uid as the inviter. members is one string of account
 * ids separated by commas, for example "u1,u2,u3". gname and notice may carry replacement values.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpGroupAddRequest : TcpId
    {
        /// <summary>
        /// 邀请人账户ID
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// 要加入的群账户ID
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
        /// 备用字段
        /// </summary>
        public string data { get; set; }

        /// <summary>
        /// 群公告 可替换
        /// </summary>
        public string notice { get; set; }

        /// <summary>
        /// 注意：这个字段比较特殊 添加多个账户时 账户之间用逗号隔开
        /// </summary>
        public string members { get; set; }
    }
}
