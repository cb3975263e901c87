namespace Valnetor.PCsKeeper.Entity.ImApi
{
    /// <summary>
    /// 腾讯云结果集
    /// </summary>
    public class QCloudResult
    {
        /// <summary>
        /// OK 表示处理成功；FAIL 表示处理失败。
        /// </summary>
        public string ActionStatus { get; set; }
        /// <summary>
        /// 错误码，0 表示成功，非 0 表示失败。
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// 详细错误信息。
        /// </summary>
        public string ErrorInfo { get; set; }
    }
}
