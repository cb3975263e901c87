/*
 * Request for uid to leave group gid. members uses a bracketed count followed by comma-separated
 * ids, for example "[2],u1,u2", and data is display text only.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpGroupLeaveRequest: TcpId
    {
         /// <summary>
        /// 请求者账户ID
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// 只作用于 群名称[1]修改与[2]头像修改 等 群要命令行为的提示通告栏
        /// 可以随意定义 只做展示使用
        /// </summary>
        public string data { get; set; }

        /// <summary>
        /// 要退出的群账户ID
        /// </summary>
        public string gid { get; set; }

        /// <summary>
        /// 可替换 群名称
        /// </summary>
        public string gname { get; set; }

        /// <summary>
        /// 可替换 群头像
        /// </summary>
        public string gavatar { get; set; }

        /// <summary>
        /// 可替换 群公告
        /// </summary>
        public string notice { get; set; }

        /// <summary>
        /// 注意：这个字段比较特殊 添加多个账户时 账户之间用逗号隔开 格式:[4],uid1,uid2,uid3,...
        /// </summary>
        public string members { get; set; }

        /// <summary>
        /// istips is a string here, unlike the int istips of the response packets, so a value must
        /// be written as text such as "1".
        /// </summary>
        public string istips { get; set; }
    }
}
