/*
 * Keeps the local GroupInfo table: one row per chat group, read back by group id.
 */
using Valnetor.PCsKeeper.DataOperation.SQLite;
using Valnetor.PCsKeeper.Entity.API.Response;
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.DataOperation.DataLogic
{
    /// <summary>
    /// 群组
    /// </summary>
    public class GroupLogic
    {
        /// <summary>
        /// 创建群组表
        /// </summary>
        public int CreateGroup()
        {
            return SQLiteHelper.Execute(SQLText.CreateGroup);
        }

        /// <summary>
        /// 添加群
        /// </summary>
        public int AddGroup( List<ApiGroup> model )
        {
            return SQLiteHelper.Execute(SQLText.AddGroup, model);
        }

        /// <summary>
        /// 删除群
        /// </summary>
        public int DeleteGroup( string groupId )
        {
            return SQLiteHelper.Execute(SQLText.DeleteGroup, new { GroupId = groupId });
        }

        /// <summary>
        /// 更改群名
        /// </summary>
        public int UpdateGroupName( string groupId, string groupName )
        {
            return SQLiteHelper.Execute(SQLText.UpdateGroupName, new { GroupId = groupId, GroupName = groupName });
        }

        /// <summary>
        /// 更改群主
        /// </summary>
        public int UpdateCreater( string groupId, string userId )
        {
            return SQLiteHelper.Execute(SQLText.UpdateCreater, new { GroupId = groupId, userId = userId });
        }

        /// <summary>
        /// 获取群详情
        /// </summary>
        public ApiGroup QueryGroup( string groupId )
        {
            return SQLiteHelper.QuerySingle<ApiGroup>(SQLText.QueryGroup, new { GroupId = groupId });
        }

        /// <summary>
        /// 获取群列表
        /// </summary>
        public List<ApiGroup> QueryGroupList( List<string> groupIds )
        {
            return SQLiteHelper.QueryList<ApiGroup>(SQLText.QueryGroupList, new { GroupIds = groupIds });
        }
    }
}
