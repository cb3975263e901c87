/*
 * Combined search result with separate lists for chat records, groups with their members, users
 * and conversations. The constructor creates all four lists empty, so a search with no hits
 * returns empty lists rather than nulls.
 */
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.DTO
{
    /// <summary>
    /// DTO(聊天记录，群DTO , 成员DTO)
    /// </summary>
    public class SearchDTO
    {
        public SearchDTO()
        {
            ChatRecord = new List<SearchAllChatRecordDTO>();
            GroupAndMember = new List<GroupAndMemberDTO>();
            SearchUser = new List<SearchUserDTO>();
            SearchConversation = new List<SearchUserDTO>();
        }

        /// <summary>
        /// 聊天记录集合
        /// </summary>
        public List<SearchAllChatRecordDTO> ChatRecord { get; set; }

        /// <summary>
        /// 群DTO(群成员DTO)
        /// </summary>
        public List<GroupAndMemberDTO> GroupAndMember { get; set; }

        public List<SearchUserDTO> SearchUser { get; set; }

        /// <summary>
        /// Conversation hits reuse SearchUserDTO, so each one carries only an id, a name and a
        /// local image path.
        /// </summary>
        public List<SearchUserDTO> SearchConversation { get; set; }
    }
}
