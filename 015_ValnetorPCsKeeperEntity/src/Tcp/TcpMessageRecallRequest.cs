/*
 * Recall request. code selects single chat, 1951, where to names the receiver, or group chat,
 * 2951, where gid names the group. mid must equal the id the message was sent with. This code is a
 * string in the body, separate from the envelope's code.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    /// <summary>
    /// 消息撤回 请求JSON实体
    /// </summary>
    public class TcpMessageRecallRequest : TcpId
    {
        /// <summary>
        /// 发送者
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 类型 = 1951（单聊）[type = 1951] 或 群聊 [type = 2951] 等
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 备用内容
        /// </summary>
        public string data { get; set; }
        /// <summary>
        /// code = 1951（单聊）时 有更多参数可用：
        /// 接收者
        /// </summary>
        public string to { get; set; }
        /// <summary>
        /// code = 2951（群聊）时 有更多参数可用：
        /// 群账户 id
        /// </summary>
        public string gid { get; set; }
        /// <summary>
        /// 要撤回的消息记录内需要同发送时一样
        /// </summary>
        public string mid { get; set; }

        /// <summary>
        /// notice is free text with no default.
        /// </summary>
        public string notice { get; set; }
    }
}
