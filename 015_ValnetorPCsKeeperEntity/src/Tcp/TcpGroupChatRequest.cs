/*
 * Group message sent by the client. It carries sender uid, nick and avatar, target gid with the
 * group's name and avatar, and a body in msg that is read according to type. proxyid names the
 * original sender when another account sends on its behalf. The id from TcpId serves both as the
 * local message key and for confirmation.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpGroupChatRequest : TcpId
    {
        /// <summary>
        /// 代理人(原始发送人)
        /// </summary>
        public string proxyid { get; set; }
        /// <summary>
        /// 群聊发送者账号
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 发送者名称
        /// </summary>
        public string nick { get; set; }
        /// <summary>
        /// 发送者头像
        /// </summary>
        public string avatar { get; set; }
        /// <summary>
        /// 群聊接收者账号
        /// </summary>
        public string gid { get; set; }
        /// <summary>
        /// 群名称
        /// </summary>
        public string gname { get; set; }
        /// <summary>
        /// 群头像
        /// </summary>
        public string gavatar { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 分享内容URL
        /// </summary>
        public string shareurl { get; set; }
        /// <summary>
        /// 消息时长(语音)
        /// </summary>
        public string length { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// follow and data are free text with no default; follow matches
        /// TcpGroupChatResponse.follow by name and type.
        /// </summary>
        public string follow { get; set; }

        public string data { get; set; }
    }
}
