namespace Valnetor.PCsKeeper.Entity.DTO
{
    /// <summary>
    /// 待办DTO
    /// </summary>
    public class BackLogDTO
    {
        /// <summary>
        /// 时间戳
        /// </summary>
        public long Utc { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string Avatar { get; set; }
    }
}
