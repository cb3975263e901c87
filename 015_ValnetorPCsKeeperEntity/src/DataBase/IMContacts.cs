namespace Valnetor.PCsKeeper.Entity.DataBase
{
    /// <summary>
    /// 用户表映射类
    /// </summary>
    public class IMContacts
    {
        /// <summary>
        /// 用户id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 头像ID
        /// </summary>
        public string UserPir { get; set; }

        /// <summary>
        /// 上级节点ID
        /// </summary>
        public string Pid { get; set; }

        /// <summary>
        /// 显示列
        /// </summary>
        public string Col { get; set; }

        /// <summary>
        /// 岗位ID
        /// </summary>
        public string PositionId { get; set; }

        /// <summary>
        /// 岗位名称
        /// </summary>
        public string PositionName { get; set; }
    }
}
