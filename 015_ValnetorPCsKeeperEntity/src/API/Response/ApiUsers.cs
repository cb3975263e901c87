/*
 * A list type of user directory entries, each a flat set of identity, contact and organisation
 * fields with no behaviour.
 */
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiUsers : List<ApiUser>
    {
    }

    /// <summary>
    /// Sex is the only int, so an unset Sex reads as 0 while unset text fields read as null.
    /// ApiUserNew has a similar set of fields with lowercase names and sex as a string, so moving
    /// values between the two types needs conversion.
    /// </summary>
    public class ApiUser
    {
        /// <summary>
        /// 用户的userId
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 头像路径
        /// </summary>
        public string UserPir { get; set; }
        /// <summary>
        /// 用户工号
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// 姓名、
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 职位、
        /// </summary>
        public string PositionName { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int Sex { get; set; }
        /// <summary>
        /// 头像水印
        /// </summary>
        public string Watermark { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        public string DeptName { get; set; }
        /// <summary>
        /// 职位编码
        /// </summary>
        public string DeptOnlyCode { get; set; }
        /// <summary>
        /// 专业编码
        /// </summary>
        public string Specialty { get; set; }
    }
}
