/*
 * Single chat packet received from the server, with sender, receiver, body and type on top of the
 * TcpBaseResponse header. stime is in milliseconds and held as a long. length is the voice
 * duration in milliseconds but is kept as text, so it must be parsed before any arithmetic. data
 * is also text, even when it holds an unread count.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    /// <summary>
    /// 单人聊天信息接收对象
    /// </summary>
    public class TcpSingleChatResponse: TcpBaseResponse
    {
        /// <summary>
        /// 发送者头像
        /// </summary>
        public string avatar { get; set; }

        /// <summary>
        /// 当前未读消息数
        /// </summary>
        public string data { get; set; }

        /// <summary>
        /// 是否为提取信息(作用 服务器提示客户端播放相应语音 当收的type == 90时 istips 才会传1)
        /// </summary>
        public int istips { get; set; }

        /// <summary>
        /// 语音长度(单位:毫秒) Type == 1
        /// </summary>
        public string length { get; set; }

        /// <summary>
        /// 接收者总数
        /// </summary>
        public int members { get; set; }

        /// <summary>
        /// 信息内容
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 发送人名称
        /// </summary>
        public string nick { get; set; }

        /// <summary>
        /// 时间戳(单位:毫秒)
        /// </summary>
        public long stime { get; set; }

        /// <summary>
        /// 接收者头像
        /// </summary>
        public string tavatar { get; set; }

        /// <summary>
        /// 接收者名称
        /// </summary>
        public string tnick { get; set; }

        /// <summary>
        /// 接收者账户
        /// </summary>
        public string to { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 发送人账户
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// ext is typed as object, so it holds whatever shape the deserializer produces, or null
        /// when the field is absent; callers must inspect or convert it before use.
        /// </summary>
        public object ext { get; set; }

        /// <summary>
        /// shareurl is read together with type; TcpSingleChatRequest.shareurl is the matching field
        /// on the sending side.
        /// </summary>
        public string shareurl { get; set; }
    }
}
