/*
 * Group whose members matched a search: group id, name and picture, plus member names.
 * GroupMemberNames starts null, unlike the lists SearchDto creates.
 */
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.Dto
{
    public class SearchGroupMemberDto
    {
        /// <summary>
        /// 群Id
        /// </summary>
        public string GroupId { get; set; }
        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// 群头像
        /// </summary>
        public string GroupPir { get; set; }
        /// <summary>
        /// 群成员名称
        /// </summary>
        public List<string> GroupMemberNames { get; set; }
    }
}
