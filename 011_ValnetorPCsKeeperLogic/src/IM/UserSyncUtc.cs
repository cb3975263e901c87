namespace Valnetor.PCsKeeper.Logic.IM
{
    /// <summary>
    /// 用户同步时间
    /// </summary>
    public class UserSyncUtc
    {
        /// <summary>
        /// 用户标识
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 同步时间戳
        /// </summary>
        public long Utc { get; set; }
    }
}
