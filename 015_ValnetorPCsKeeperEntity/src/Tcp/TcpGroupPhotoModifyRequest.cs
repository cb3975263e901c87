namespace Valnetor.PCsKeeper.Entity.Tcp
{
    /// <summary>
    /// 修改群头像
    /// </summary>
    public class TcpGroupPhotoModifyRequest : TcpId
    {
        /// <summary>
        /// 请求者 账户ID 群所有者才能修改
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 群账户ID
        /// </summary>
        public string gid { get; set; }
    }
}
