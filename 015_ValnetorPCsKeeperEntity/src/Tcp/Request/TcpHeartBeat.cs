/*
 * Heartbeat body that names the user; each instance still gets a new id from TcpId.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp.Request
{
    /// <summary>
    /// 用户心跳包
    /// </summary>
    public class TcpHeartBeat : TcpId
    {
        public string uid { get; set; }
    }
}
