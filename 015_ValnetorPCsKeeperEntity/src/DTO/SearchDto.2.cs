/*
 * Bundles the four result lists of one search: chat records, contacts, groups and group members.
 */
using Valnetor.PCsKeeper.Entity.Im;
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.Dto
{
    public class SearchDto
    {
        /// <summary>
        /// All four lists are created empty, so a fresh instance can be added to or enumerated
        /// without null checks until a caller assigns null to one of them.
        /// </summary>
        public SearchDto()
        {
            ChatRecords = new List<ImMessage>();
            this.Contacts = new List<Contacts>();
            Groups = new List<SearchGroupDto>();
            GroupMembers = new List<SearchGroupMemberDto>();
        }
        /// <summary>
        /// 聊天记录
        /// </summary>
        public List<ImMessage> ChatRecords { get; set; }
        /// <summary>
        /// 联系人和会话
        /// </summary>
        public List<Contacts> Contacts { get; set; }
        /// <summary>
        /// 群组
        /// </summary>
        public List<SearchGroupDto> Groups { get; set; }
        /// <summary>
        /// 群成员
        /// </summary>
        public List<SearchGroupMemberDto> GroupMembers { get; set; }
    }
}
