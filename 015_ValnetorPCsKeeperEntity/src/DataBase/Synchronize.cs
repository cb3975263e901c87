namespace Valnetor.PCsKeeper.Entity.DataBase
{
    /// <summary>
    /// 同步表
    /// </summary>
    public class Synchronize
    {
        /// <summary>
        /// 时间戳
        /// </summary>
        public long UpdateDate { get; set; }

        /// <summary>
        /// 公告或者会话类型 1:公告 2:会话
        /// </summary>
        public SyncType Type { get; set; }

        /// <summary>
        /// cvsaid
        /// </summary>
        public string CvsaID { get; set; }
    }
}
