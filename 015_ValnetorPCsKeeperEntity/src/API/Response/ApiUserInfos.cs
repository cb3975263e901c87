/*
 * A list type of user summaries, each joining identity, position and department fields. Property
 * casing is kept exactly as written, with positionOnlyCode in lowercase and the department fields
 * using underscores. Dept_Id is the only int, so an unset Dept_Id reads as 0 while unset text
 * fields read as null.
 */
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiUserInfos : List<ApiUserInfo>
    {
    }
    public class ApiUserInfo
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
        /// 名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 职位编码
        /// </summary>
        public string positionOnlyCode { get; set; }
        /// <summary>
        /// 职位名称
        /// </summary>
        public string PositionName { get; set; }
        /// <summary>
        /// 用户工号
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// 用户部门名称
        /// </summary>
        public string Dept_Name { get; set; }
        /// <summary>
        /// 部门Id
        /// </summary>
        public int Dept_Id { get; set; }
    }
}
