/*
 * Request from owner uid about group gid, carrying the avatar, notice, member text and spare data.
 * Its own comment names code 1502 for this request. The class has no group-name field, so a name
 * can travel only inside one of these strings.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    /// <summary>
    /// 修改群名称(使用 Tcp code: 1502进行该请求)
    /// </summary>
    public class TcpGroupNameModifyRequest : TcpId
    {
        /// <summary>
        /// 请求者账户ID 群所有者才能修改
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// 群账户ID
        /// </summary>
        public string gid { get; set; }

        /// <summary>
        /// 头像ID(数字ID为未设置 具体参考pic 文件夹中的预设列表)
        /// </summary>
        public string gavatar { get; set; }
    
        /// <summary>
        /// 备用内容
        /// </summary>
        public string data { get; set; }
        
        /// <summary>
        /// notice has no comment or default and stays null unless set.
        /// </summary>
        public string notice { get; set; }
        
        /// <summary>
        /// 备用成员 群的当前用户的总引数
        /// </summary>
        public string members { get; set; }
    }
}
