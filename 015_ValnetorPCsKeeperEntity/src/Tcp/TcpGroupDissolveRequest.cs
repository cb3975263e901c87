namespace Valnetor.PCsKeeper.Entity.Tcp
{
    /// <summary>
    /// 解散群(使用 Tcp code: 1501进行该请求)
    /// </summary>
    public class TcpGroupDissolveRequest : TcpId
    {
        /// <summary>
        /// 请求者 账户ID【群管理员才能够使用此方式】
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// 要解散的群账户ID
        /// </summary>
        public string gid{ get; set; }
    }
}
