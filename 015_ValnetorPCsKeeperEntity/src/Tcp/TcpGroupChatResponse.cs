/*
 * Group chat packet that the server pushes to the client. It adds sender, group and message fields
 * to the TcpBaseResponse header, which supplies code, count, id and utc. msg is the body, type
 * selects how it is read, and istips marks a prompt rather than an ordinary message. stime is in
 * milliseconds and held as a long, as in TcpSingleChatResponse and TcpMessageRecallResponse.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    /// <summary>
    /// 接收者为群组(服务端自动推送群聊信息 客户端就会自动收到这个Socket包)
    /// </summary>
    public class TcpGroupChatResponse : TcpBaseResponse
    {
        /// <summary>
        /// 发送者头像
        /// </summary>
        public string avatar { get; set; }

        /// <summary>
        /// 群头像
        /// </summary>
        public string gavatar { get; set; }

        /// <summary>
        /// 群组账号
        /// </summary>
        public string gid { get; set; }

        /// <summary>
        /// 群名称
        /// </summary>
        public string gname { get; set; }
        
        /// <summary>
        /// 是否提示 0=正常 1=提示
        /// </summary>
        public int istips { get; set; }
     
        /// <summary>
        /// 消息时长(语音)
        /// </summary>
        public string length { get; set; }
     
        /// <summary>
        /// 群总人数
        /// </summary>
        public int members { get; set; }

        /// <summary>
        /// 消息记录 如果群聊中有@Members 消息必须标记@为完整账号(程序没有对@进行检查 由前端控制)
        /// 群聊 JSON 消息格式
        /// {"id":"4T52BGRH3C5G2NG1386_1346","code":"1100","uid":"","gid":"gp105010300","type":"1","msg":"bot","stime":"1554974340000"}
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 发送者名称
        /// </summary>
        public string nick { get; set; }

        /// <summary>
        /// 消息发送时间 时间戳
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
        /// 消息类型
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 发送者账号
        /// </summary>
        public string uid { get; set; }

        //分享URL
        public string shareurl { get; set; }

        /// <summary>
        /// follow is plain text with no default; it has the same name and type as
        /// TcpGroupChatRequest.follow.
        /// </summary>
        public string follow { get; set; }

    }
}
