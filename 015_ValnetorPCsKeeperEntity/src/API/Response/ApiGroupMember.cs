using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 群成员实体类
    /// </summary>
    public class ApiGroupMember
    {
        /// <summary>
        /// 群成员Id
        /// </summary>
        public string UserId { get; set; } = string.Empty;

        /// <summary>
        /// 群成员头像
        /// </summary>
        public string UserPir { get; set; } = string.Empty;

        /// <summary>
        /// 群成员名称
        /// </summary>
        public string UserName { get; set; } = string.Empty;

        /// <summary>
        /// 群成员职位Id
        /// </summary>
        public string PositionId { get; set; } = string.Empty;

        /// <summary>
        /// 群成员职位名称
        /// </summary>
        public string PositionName { get; set; } = string.Empty;

        /// <summary>
        /// 群账户ID
        /// </summary>
        public string GroupId { get; set; } = string.Empty;

        /// <summary>
        /// （1：群主，2：管理员(预留)，3：普通成员）
        /// </summary>
        public int UserIdentity { get; set; }

        /// <summary>
        /// 用于指向本地头像
        /// </summary>
        public string LocalUrl { get; set; } = string.Empty;
    }
}
