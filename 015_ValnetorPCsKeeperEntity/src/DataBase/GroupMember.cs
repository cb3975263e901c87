namespace Valnetor.PCsKeeper.Entity.DataBase
{
    /// <summary>
    /// 群成员映射类(table:GroupMember)
    /// </summary>
    public class GroupMember
    {
        /// <summary>
        /// 用户账号
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string UserPir { get; set; }

        /// <summary>
        /// 名字
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 职位Id
        /// </summary>
        public string PositionId { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string PositinName { get; set; }

        /// <summary>
        /// （1：群主，2：管理员(预留)，3：普通成员）
        /// </summary>
        public int UserIdentity { get; set; }

        /// <summary>
        /// 群账户ID
        /// </summary>
        public string GroupId { get; set; }
    }
}
