/*
 * Records sync state in the local Synchronize table. Add and Update pass the Synchronize entity
 * itself as the parameter object, so its properties supply the statement's values. Query reads one
 * entry by type and cvsaID, and GetSynchronizeList reads every entry of a type.
 */
using Valnetor.PCsKeeper.DataOperation.SQLite;
using Valnetor.PCsKeeper.Entity.DataBase;
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.DataOperation.DataLogic
{
    /// <summary>
    /// 同步表
    /// </summary>
    public class SynchronizeLogic
    {
        /// <summary>
        /// 创建Synchronize
        /// </summary>
        public int CreateSynchronize()
        {
            int result =SQLiteHelper.Execute(SQLText.CreateSynchronize);
            return result;
        }

        /// <summary>
        /// 添加Synchronize
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddSynchronize( Synchronize model )
        {
            int result =SQLiteHelper.Execute(SQLText.AddSynchronize, model);
            return result;
        }

        /// <summary>
        /// 修改Synchronize
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateSynchronize( Synchronize model )
        {
            int result =SQLiteHelper.Execute(SQLText.UpdateSynchronize, model);
            return result;
        }

        /// <summary>
        /// 查询 Synchronize
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cvsaID"></param>
        /// <returns></returns>
        public Synchronize Query( SyncType type, string cvsaID )
        {
            // type and cvsaID together select the entry, and QuerySingle returns one Synchronize.
            var result =SQLiteHelper.QuerySingle<Synchronize>(SQLText.QuerySynchronize, new
            {
                type = type,
                cvsaID = cvsaID
            });
            return result;
        }

        /// <summary>
        /// 根据type获取list
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<Synchronize> GetSynchronizeList( SyncType type )
        {
            var sql = SQLText.GetSynchronizeList;
            // Only type filters here, so every stored entry of that SyncType comes back.
            var result =SQLiteHelper.QueryList<Synchronize>(sql, new { Type = type });
            return result;
        }
    }
}
