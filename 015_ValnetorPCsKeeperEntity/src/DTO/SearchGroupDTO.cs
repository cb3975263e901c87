namespace Valnetor.PCsKeeper.Entity.DTO
{
    /// <summary>
    /// 搜索群数据库传输DTO
    /// </summary>
    public class SearchGroupDTO
    {
        /// <summary>
        /// 群用户Id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 群用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 群Id
        /// </summary>
        public string GroupId { get; set; }

        /// <summary>
        /// 群图片
        /// </summary>
        public string GroupPic { get; set; }
    }
}
