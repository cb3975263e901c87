/*
 * Contact tree node: each node holds child nodes in Children and users in UserList, linked upward
 * by Pid. The constructor creates an empty Children list so callers can add at once. UserList
 * starts null and must be created before use.
 */
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.DTO
{
    /// <summary>
    /// 通讯录实体传输对象
    /// </summary>
    public class IMContactsDTO
    {
        public IMContactsDTO()
        {
            Children = new List<IMContactsDTO>();
        }

        /// <summary>
        /// 用户id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        ///用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 头像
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

        /// <summary>
        /// Sort is stored as given, unlike ApiContact.Sort, which reads an unset 0 as int.MaxValue;
        /// copying an unset ApiContact.Sort here therefore yields int.MaxValue, not 0.
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 本地头像
        /// </summary>
        public string LocalUrl { get; set; }

        /// <summary>
        /// 子集
        /// </summary>
        public List<IMContactsDTO> Children { get; set; }

        /// <summary>
        /// 用户集合
        /// </summary>
        public List<IMContactsDTO> UserList { get; set; }

    }
}
