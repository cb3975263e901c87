/*
 * Search result shapes: a group with its member list, a plain member, and a user with a local
 * image. Members has no initializer, so it is null until filled.
 */
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.DTO
{
    /// <summary>
    /// 成员DTO(群名称,群Id,成员集合 )
    /// </summary>
    public class GroupAndMemberDTO
    {
        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 群Id
        /// </summary>
        public string GroupId { get; set; }

        /// <summary>
        /// Local file path of the group image; MemberDTO entries carry no image path.
        /// </summary>
        public string LocalUrl { get; set; }

        /// <summary>
        /// 成员集合
        /// </summary>
        public List<MemberDTO> Members { get; set; }
    }

    /// <summary>
    /// 成员DTO(用户ID，用户名)
    /// </summary>
    public class MemberDTO
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
    }

    /// <summary>
    /// Serves both SearchDTO.SearchUser and SearchDTO.SearchConversation.
    /// </summary>
    public class SearchUserDTO
    {
        public string UserId { get; set; }

        public string UserName { get; set; }

        public string LocalUrl { get; set; }
    }
}
