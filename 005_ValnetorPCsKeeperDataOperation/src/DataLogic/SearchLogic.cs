/*
 * Runs a keyword search across local chat records, groups, conversations and users, and gathers
 * the results in one SearchDTO. Each source query wraps the keyword in % for a contains-style
 * match. Group rows arrive one per matching group and member, and they are folded into groups with
 * their member lists.
 */
using Valnetor.PCsKeeper.DataOperation.SQLite;
using Valnetor.PCsKeeper.Entity.DTO;
using System.Collections.Generic;
using System.Linq;

namespace Valnetor.PCsKeeper.DataOperation.DataLogic
{
    /// <summary>
    /// 搜索
    /// </summary>
    public class SearchLogic
    {
        public List<GroupAndMemberDTO> SearchGroupAndMember( string keyword )
        {
            var searchGroupDTO =SQLiteHelper.QueryList<SearchGroupDTO>(SQLText.SearchGroup, new
            {
                keyword = "%" + keyword + "%"
            });

            // The anonymous key compares GroupId, GroupName and GroupPic by value. So rows (g1,
            // A), (g1, B) and (g2, C) yield g1 with members A and B, and g2 with C.
            var data = searchGroupDTO.GroupBy(d => new { d.GroupId, d.GroupName, d.GroupPic })
                 .Select(g => new GroupAndMemberDTO
                 {
                     LocalUrl = g.Key.GroupPic,
                     GroupId = g.Key.GroupId,
                     GroupName = g.Key.GroupName,
                     Members = g.Where(x => x.GroupId == g.Key.GroupId).Select(x => new MemberDTO
                     {
                         UserId = x.UserId,
                         UserName = x.UserName
                     }).ToList()
                 });
            return data.ToList();
        }

        public List<SearchAllChatRecordDTO> SearchAllChatRecord( string keyword )
        {
            var allChat =SQLiteHelper.QueryList<SearchAllChatRecordDTO>(SQLText.SearchAllChatRecord, new
            {
                keyword = "%" + keyword + "%"
            });
            return allChat;
        }

        public List<SearchUserDTO> SearchConversation( string keyword )
        {
            var conversation =SQLiteHelper.QueryList<SearchUserDTO>(SQLText.SearchConversation, new
            {
                keyword = "%" + keyword + "%"
            });
            return conversation;
        }

        public SearchDTO Search( string keyword )
        {
            SearchDTO result = new SearchDTO();
            // A null or whitespace keyword returns the new SearchDTO at once, so none of the four
            // searches runs.
            if ( string.IsNullOrWhiteSpace(keyword) )
            {
                return result;
            }
            //获取聊天记录
            result.ChatRecord = SearchAllChatRecord(keyword);
            //获取群
            result.GroupAndMember = SearchGroupAndMember(keyword);

            //获取会话
            result.SearchConversation = SearchConversation(keyword);

            // The user search is handed to IMContactLogic.SearchUser rather than being issued
            // here.
            var iLogic =new IMContactLogic();
            result.SearchUser = iLogic.SearchUser(keyword);
            return result;
        }
    }
}
