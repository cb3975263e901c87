/*
 * Organization contact tree from the web service. Each node has users in UserList and sub-nodes in
 * ChildList, and both arrays stay null when absent, so walking the tree needs a null check at
 * every level. User rows carry position, company and department id, with LocalPir holding a local
 * image copy.
 */
using System;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiAcsContact
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string EnName { get; set; }

        public int Sort { get; set; }

        public User[] UserList { get; set; }

        public bool IsRight { get; set; }

        /// <summary>
        /// 0，默认，1常用，2集团
        /// </summary>
        public int CompType { get; set; }

        /// <summary>
        /// ChildList nests the same type, so only the data decides the depth; a recursive walk
        /// descends one level per nesting.
        /// </summary>
        public ApiAcsContact[] ChildList { get; set; }
        #region 通讯录 用户类
        /// <summary>
        /// 通讯录 用户类
        /// </summary>
        public class User
        {
            /// <summary>
            /// This UserId is not trimmed, unlike ApiContact.UserId, so a value such as " u1 "
            /// keeps its spaces until it is assigned to ApiContact.
            /// </summary>
            public String UserId { get; set; }

            /// <summary>
            /// 姓名
            /// </summary>
            public String UserName { get; set; }

            /// <summary>
            /// 编号
            /// </summary>
            public String Number { get; set; }

            /// <summary>
            /// 岗位标识
            /// </summary>
            public String PositionId { get; set; }

            /// <summary>
            /// 岗位名称
            /// </summary>
            public String PositionName { get; set; }

            /// <summary>
            /// 握有权限的权限包名称
            /// </summary>
            public String PowerPackage { get; set; }

            /// <summary>
            /// 公司
            /// </summary>
            public String Company { get; set; }

            /// <summary>
            /// 头像
            /// </summary>
            public String UserPir { get; set; }

            /// <summary>
            /// 本地头像
            /// </summary>
            public String LocalPir { get; set; }

            /// <summary>
            /// 序号
            /// </summary>
            public int Sort { get; set; }

            /// <summary>
            /// 所属的部门ID
            /// </summary>
            public String FkDepartId { get; set; }
        }
        #endregion
    }
}
