namespace Valnetor.PCsKeeper.Entity.Dto
{
    /// <summary>
    /// Profile of one staff member: id, name, staff number, sex, avatar, position and department
    /// ids and names, and phone. Every property is a string with no initialiser, so any field that
    /// is never set stays null. Code that displays or compares these values has to allow for null
    /// on each one.
    /// </summary>
    public class HRUserInfoDto
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserId { get; set;}
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 工号
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }
        /// <summary>
        /// 头像
        /// </summary>
        public string HeadPic { get; set; }
        /// <summary>
        /// 职位Id
        /// </summary>
        public string PositionId { get; set; }
        /// <summary>
        /// 职位
        /// </summary>
        public string PositionName { get; set; }
        /// <summary>
        /// 用户电话
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 用户部门Id
        /// </summary>
        public string DepartId { get; set; }
        /// <summary>
        /// 用户部门
        /// </summary>
        public string DepartName { get; set; }
    }
}
