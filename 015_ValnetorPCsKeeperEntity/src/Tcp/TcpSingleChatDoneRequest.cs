/*
 * Completion packet for a single chat from sender uid to receiver to; TcpId gives each new
 * instance a fresh id, so reusing an earlier id means assigning it explicitly.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpSingleChatDoneRequest:TcpId
    {      
        /// <summary>
        /// 发送者账号 uid
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 接收者账号 uid
        /// </summary>
        public string to { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 当前未读消息数 用作服务器推送 指服务器通知
        /// </summary>
        public string data { get; set; }
    }
}
