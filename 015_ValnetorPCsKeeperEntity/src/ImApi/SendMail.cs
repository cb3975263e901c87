namespace Valnetor.PCsKeeper.Entity.ImApi
{
    /// <summary>
    /// 离线消息请求返回结果
    /// </summary>
    public class SendMail
    {
        /// <summary>
        /// 结果
        /// </summary>
        public string data { get; set; }

    }
}
