/*
 * Keeps the local contact table and turns its flat rows into an organisation tree. Rows are linked
 * by Pid to a parent's UserId. OrgTree picks the rows whose parent is absent as roots, and Find
 * attaches their descendants recursively. Each node's user list is loaded with a further query,
 * and its avatar path is resolved on disk. Keyword search collects matching ids, climbs to every
 * ancestor through repeated queries and builds the same tree from that subset; the other members
 * are single queries for users, positions and avatars.
 */
using Valnetor.PCsKeeper.DataOperation.SQLite;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Valnetor.PCsKeeper.DataOperation.DataLogic
{
    /// <summary>
    /// 联系人
    /// </summary>
    public class IMContactLogic
    {
        /// <summary>
        /// 创建IMContact
        /// </summary>
        public int CreateIMContact()
        {
            int result =SQLiteHelper.Execute(SQLText.CreateImContacts);
            return result;
        }

        /// <summary>
        /// 添加IMContact
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add( List<ApiContact> model )
        {
            StringBuilder sql = new StringBuilder();
            // All rows go in one BEGIN/COMMIT transaction. Text is escaped with SqlLiteral.Escape,
            // null fields become '', and Sort is written as a bare number.
            sql.Append("BEGIN;");
            foreach ( var item in model )
            {
                sql.Append("insert into IMContacts (UserId,UserName,Number,UserPir,Pid,Col,PositionId,PositionName,FirstPinYin,Sort,Specialty,LocalUrl)" +
               $" values('{SqlLiteral.Escape(item.UserId)}','{SqlLiteral.Escape(item.UserName)}','{SqlLiteral.Escape(item.Number)}','{SqlLiteral.Escape(item.UserPir)}','{SqlLiteral.Escape(item.Pid)}','{SqlLiteral.Escape(item.Col)}','{SqlLiteral.Escape(item.PositionId)}','{SqlLiteral.Escape(item.PositionName)}','{SqlLiteral.Escape(item.FirstPinYin)}',{item.Sort},'{SqlLiteral.Escape(item.Specialty)}','{SqlLiteral.Escape(item.LocalUrl)}');");
            }
            sql.Append("COMMIT;");
            int result =SQLiteHelper.Execute(sql.ToString());
            return result;
        }


        /// <summary>
        /// 删除 IMContact
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            int result =SQLiteHelper.Execute(SQLText.DeleteImContact);
            return result;
        }

        /// <summary>
        /// The id list is sent as the userIds parameter, so one statement covers all of them.
        /// </summary>
        public int Delete( List<string> userIds )
        {
            int result =SQLiteHelper.Execute(SQLText.DeleteContacts, new
            {
                userIds = userIds
            });
            return result;
        }

        /// <summary>
        /// 查询IMContact
        /// </summary>
        /// <returns></returns>
        public List<IMContactsDTO> GetOrg()
        {
            // Loads the flat org rows in one query; the tree is then built in memory.
            var temp =SQLiteHelper.QueryList<ApiContact>(SQLText.OrgIMContacts, null);
            List<IMContactsDTO> result = new List<IMContactsDTO>();
            OrgTree(temp, ref result);
            return result;
        }

        /// <summary>
        /// 组织机构 
        /// </summary>
        /// <param name="orgList"></param>
        /// <param name="resultList"></param>
        /// <returns></returns>
        private void OrgTree( List<ApiContact> orgList, ref List<IMContactsDTO> resultList )
        {
            // first is true when the row's parent is in the list, and end is true when some row
            // names it as parent. Only rows whose parent is absent become top-level nodes, and
            // rows with a present parent are skipped here because Find attaches them. Example: A
            // (Pid 0), B (Pid A) and C (Pid B) give A as the root, with B under A and C under B.
            foreach ( var item in orgList )
            {
                var first = orgList.Any(x => x.UserId == item.Pid);
                var end = orgList.Any(x => x.Pid == item.UserId);
                // UserList(item.UserId) binds to the one-argument overload that returns
                // IMContactsDTO, because C# prefers a candidate that needs no default arguments.
                var model = new IMContactsDTO
                {
                    UserId = item.UserId,
                    UserName = item.UserName,
                    UserPir = item.UserPir,
                    Pid = item.Pid,
                    PositionName = item.PositionName,
                    PositionId = item.PositionId,
                    Col = item.Col,
                    Sort = item.Sort,
                    UserList = UserList(item.UserId)
                };
                // Both branches require the parent to be outside the list; end only decides
                // whether Find is called to fill Children.
                if ( end && !first )
                {
                    resultList.Add(model);
                    Find(orgList, model.Children, item.UserId);
                }
                else if ( !end && !first )
                {
                    resultList.Add(model);
                }
            }
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="orgList"></param>
        /// <param name="resultList"></param>
        /// <param name="id"></param>
        private void Find( List<ApiContact> orgList, List<IMContactsDTO> resultList, string id )
        {
            // Scans the whole list for rows whose Pid equals id, adds each one as a node and
            // recurses with that row's UserId. Tree depth therefore follows the Pid chain, and
            // each level costs a full pass over the list.
            foreach ( var item in orgList )
            {
                if ( item.Pid == id )
                {
                    var model = new IMContactsDTO
                    {
                        UserId = item.UserId,
                        UserName = item.UserName,
                        UserPir = item.UserPir,
                        Pid = item.Pid,
                        PositionName = item.PositionName,
                        PositionId = item.PositionId,
                        Col = item.Col,
                        Sort = item.Sort,
                        UserList = UserList(item.UserId)
                    };
                    resultList.Add(model);
                    Find(orgList, model.Children, item.UserId);
                }
            }
        }

        /// <summary>
        /// 获取联系人
        /// </summary>
        /// <returns></returns>
        public List<ApiContact> UserList( string pId, string keyword = null )
        {
            // A null or whitespace keyword picks the plain UserIMContacts query, and any other
            // keyword picks the search query. The pattern is sent either way, as "%%" when keyword
            // is null.
            var sql = string.IsNullOrWhiteSpace(keyword) ? SQLText.UserIMContacts : SQLText.SearchUserIMContacts;

            var list =SQLiteHelper.QueryList<ApiContact>(sql, new
            {
                pId = pId,
                keyword = "%" + keyword + "%"
            });

            return list;
        }
        public List<IMContactsDTO> UserList( string pId)
        {

            // Avatar files are looked up under the Users folder of the application base directory.
            string basePath = AppDomain.CurrentDomain.BaseDirectory + "Users\\";
            var sql =SQLText.UserIMContacts;
            var list =SQLiteHelper.QueryList<IMContactsDTO>(sql, new
            {
                Pid = pId,
            });
            list.ForEach(x =>
            {
                // LocalUrl becomes a full path: "a.png" turns into "<base>Users\a.png" if that
                // file exists, otherwise into the photo\default.png path under the base directory.
                string path = System.IO.Path.Combine(basePath, x.LocalUrl);
                x.LocalUrl = System.IO.File.Exists(path) ? path : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"photo\default.png");
            });
            return list;
        }

        /// <summary>
        /// 搜索联系人
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public List<IMContactsDTO> SearchIMContact( string keyword )
        {

            List<ApiContact> list = new List<ApiContact>();
            // Only the ids of contacts whose name matches "%keyword%" come back here.
            var ids =SQLiteHelper.QueryList<string>(SQLText.SearchIMContacts, new
            {
                keyword = "%" + keyword + "%"
            });

            // When nothing matches, an empty list is returned before any ancestor lookup.
            if ( ids.Count == 0)
            {
                return new List<IMContactsDTO>();
            }
            // Find adds the matched rows and all their ancestors, so that OrgTree can reach each
            // match from a root. Each node's UserList is still loaded in full by the one-argument
            // overload.
            Find(ids, ref list);


            List<IMContactsDTO> result = new List<IMContactsDTO>();
            OrgTree(list, ref result);
            return result;
        }
        private void Find( List<string> ids, ref List<ApiContact> list )
        {
            // Each pass loads the rows for the current ids and then recurses on their Pids,
            // climbing one level per query. It stops when a pass finds no rows, that is, when the
            // Pids point at no stored contact. A row already in the list (an ancestor that also
            // matched, or that another branch reached) is not added again.
            var data =SQLiteHelper.QueryList<ApiContact>(SQLText.SelectInIMContacts, new { ids = ids });
            var listed = list.Select(y => y.UserId).ToList();
            data.RemoveAll(x => listed.Contains(x.UserId));
            if ( data.Count > 0 )
            {
                list.AddRange(data);
                Find(data.Select(x => x.Pid).ToList(), ref list);
            }
        }

        //搜索聊天联系人
        public List<SearchUserDTO> SearchUser( string keyword )
        {
            // Search in SearchLogic calls this for the user part of its results.
            var data =SQLiteHelper.QueryList<SearchUserDTO>(SQLText.SearchUser, new
            {
                keyword = "%" + keyword + "%"
            });
            return data;
        }

        /// <summary>
        /// 根据id查询联系人
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ApiContact QueryUser( string userId )
        {
           var result =SQLiteHelper.QuerySingle<ApiContact>(SQLText.QueryUser, new
            {
                UserId = userId
            });
            return result;
        }

        public List<ApiContact> QueryUserList()
        {
            var result =SQLiteHelper.QueryList<ApiContact>(SQLText.AllIMContacts, null);
            return result;
        }

        public List<ApiContact> QueryUserList( List<string> userIds )
        {
            // The id list is sent as the userIds parameter, so all the users come back in
            // one query.
            var result =SQLiteHelper.QueryList<ApiContact>(SQLText.QueryUserList, new
            {
                userIds = userIds
            });
            return result;
        }

        /// <summary>
        /// 查询全部人员和岗位
        /// </summary>
        /// <returns></returns>
        public List<UserPositionDTO> QueryAllUserPosition()
        {
            var sql = SQLText.QueryAllUserPosition;
            var result =SQLiteHelper.QueryList<UserPositionDTO>(sql, null);
            return result;
        }
        /// <summary>
        /// 查询人员和岗位
        /// </summary>
        /// <param name="userList"></param>
        /// <returns></returns>
        public List<UserPositionDTO> QueryUserPositionList(List<string> userList)
        {
            // Same pattern as QueryUserList: the whole id list is sent as one userIds parameter.
            var result =SQLiteHelper.QueryList<UserPositionDTO>(SQLText.QueryUserPositionList, new
            {
                userIds = userList
            });
            return result;
        }

        /// <summary>
        /// 获取头像
        /// </summary>
        /// <returns></returns>
        public string GetAvatar( string userId )
        {
            var sql =SQLText.GetAvatar;
            // Returns the stored avatar value as it is. Unlike the one-argument UserList, no file
            // check or default-image fallback is applied.
            var result =SQLiteHelper.QuerySingle<string>(sql, new { UserId = userId });

            return result;
        }
    }
}
