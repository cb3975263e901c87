namespace Valnetor.PCsKeeper.Entity.Tcp
{
    /// <summary>
    /// 基类
    /// </summary>
    public class TcpBaseResponse
    {
        /// <summary>
        /// 在线设备副本
        /// </summary>
        public int MailCopy { get; set; }

        /// <summary>
        /// 状态码 参考【状态码列表】
        /// </summary>
        public int code { get; set; }

        /// <summary>
        /// 离线消息数
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 离线消息ID 用作消息确认
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 服务器推送时的时间戳
        /// </summary>
        public long utc { get; set; }
    }
}
