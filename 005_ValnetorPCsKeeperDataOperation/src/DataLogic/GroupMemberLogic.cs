/*
 * Stores and reads a chat group's members in the local GroupMember table. The table is created
 * once at startup by the database initialiser. Bulk inserts are built here as one SQL text with
 * quoted literals, while the other methods hand a named SQL statement and an anonymous parameter
 * object to SQLiteHelper. Lookups are keyed by group id, either alone or together with a user id
 * or a name pattern.
 */
using Valnetor.PCsKeeper.DataOperation.SQLite;
using Valnetor.PCsKeeper.Entity.API.Response;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Valnetor.PCsKeeper.DataOperation.DataLogic
{
    /// <summary>
    /// GroupMember
    /// </summary>
    public class GroupMemberLogic
    {
        /// <summary>
        /// 创建GroupMember
        /// </summary>
        public int CreateGroupMember()
        {
            int result =SQLiteHelper.Execute(SQLText.CreateGroupMember);
            return result;
        }

        /// <summary>
        /// 添加GroupMember
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddGroupMember(List<ApiGroupMember> model)
        {
            StringBuilder sql = new StringBuilder();
            // BEGIN and COMMIT wrap every insert in one transaction, so the batch is written
            // together; an empty list sends just "BEGIN;COMMIT;".
            sql.Append("BEGIN;");
            foreach (var item in model)
            {
                // Text fields go through SqlLiteral.Escape, so O'Brien is written as 'O''Brien'. A
                // null field interpolates as an empty string, giving ''. UserIdentity is written
                // bare, as a number.
                sql.Append("insert into GroupMember(UserId,UserPir,UserName,PositionId,PositionName,UserIdentity,GroupId,LocalUrl) " +
               $"values('{SqlLiteral.Escape(item.UserId)}','{SqlLiteral.Escape(item.UserPir)}','{SqlLiteral.Escape(item.UserName)}','{SqlLiteral.Escape(item.PositionId)}','{SqlLiteral.Escape(item.PositionName)}',{item.UserIdentity},'{SqlLiteral.Escape(item.GroupId)}','{SqlLiteral.Escape(item.LocalUrl)}');");
            }
            sql.Append("COMMIT;");
            int result = SQLiteHelper.Execute(sql.ToString());
            return result;
        }

        /// <summary>
        /// 踢出群成员
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int KickGroupMember( string groupId, List<string> userId )
        {
            // userId is a list rather than a single id, and the whole set goes to the statement in
            // one call.
            int result =SQLiteHelper.Execute(SQLText.KickGroupMember, new
            {
                groupId = groupId,
                userId = userId
            });
            return result;
        }

        /// <summary>
        /// 查询群成员
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public List<ApiGroupMember> QueryGroupMember( string groupId )
        {
            List<ApiGroupMember> result =SQLiteHelper.QueryList<ApiGroupMember>(SQLText.QueryGroupMember, new
            {
                GroupId = groupId
            });
            return result;
        }

        /// <summary>
        /// 查询群人数
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public int GetGroupMembersCount( string groupId )
        {
            // Query<int> reads a single scalar, and the count covers only members already stored
            // locally for this group.
            int result =SQLiteHelper.Query<int>(SQLText.QueryGroupMembersCount, new
            {
                GroupId = groupId
            });
            return result;
        }

        /// <summary>
        /// 根据群id查询群成员
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ApiGroupMember QuerySingleGroupMember( string groupId, string userId )
        {
            var result =SQLiteHelper.Query<ApiGroupMember>(SQLText.QuerySingleGroupMember, new
            {
                groupId = groupId,
                userId = userId
            });
            return result;
        }

        /// <summary>
        /// 搜索本地的群成员
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public List<ApiGroupMember> SearchGroupMember( string groupId, string userName )
        {
            // The % on both sides builds a contains-style pattern: "li" becomes "%li%", and a null
            // name becomes "%%".
            List<ApiGroupMember> result =SQLiteHelper.QueryList<ApiGroupMember>(SQLText.SearchGroupMember, new
            {
                groupId = groupId,
                userName = "%" + userName + "%"
            });
            return result;
        }

        /// <summary>
        /// 修改群主id
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="oldUserId"></param>
        /// <param name="newUserId"></param>
        public int UpdateUserIdentity( string groupId, string oldUserId, string newUserId )
        {
            // The group id and both user ids travel in one parameter object, so the change is made
            // by a single statement.
            int result =SQLiteHelper.Execute(SQLText.UpdateUserIdentity, new
            {
                groupId = groupId,
                oldUserId = oldUserId,
                newUserId = newUserId
            });
            return result;
        }

        /// <summary>
        /// 删除本地的群成员
        /// </summary>
        /// <param name="groupId"></param>
        public int DeleteGroupMember( string groupId )
        {
            // Filters by group id alone, so every stored member of that group is removed.
            int result =SQLiteHelper.Execute(SQLText.DeleteGroupMember, new
            {
                GroupId = groupId
            });
            return result;
        }
    }
}
