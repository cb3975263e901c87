/*
 * Stores reminder messages and reads them back a page at a time, grouped by date. Inserts are
 * built as one transaction of literal SQL, while reads use named statements through SQLiteHelper.
 * RemindGroup turns each page into per-date buckets ordered by Unix time. A reminder can also be
 * marked read by its id, and the latest one can be read on its own.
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
    /// 提醒日志表
    /// </summary>
    public class RemindLogic
    {
        /// <summary>
        /// 创建提醒日志表
        /// </summary>
        public int CreateRemind()
        {
            int result =SQLiteHelper.Execute(SQLText.CreateRemind);
            return result;
        }

        /// <summary>
        /// 添加提醒日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddRemind( List<ApiRemindMessage> model )
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("BEGIN;");
            foreach ( var item in model )
            {
                // Most text fields go through SqlLiteral.Escape, and MsgContent has its quotes
                // doubled inline. Unix, MsgType and RemindState are written as bare numbers, and
                // all rows share one BEGIN/COMMIT transaction.
                sql.Append("insert into Remind(RemindMessageId,Fk_ConversationId,Unix,CreateDate,Fk_SendUserId,Fk_ReceiveUserId,MsgType,RemindState,MsgContent)" +
               $" values('{SqlLiteral.Escape(item.RemindMessageId)}','{SqlLiteral.Escape(item.FK_ConversationId)}',{item.Unix},'{SqlLiteral.Escape(item.CreateDate)}','{SqlLiteral.Escape(item.FK_SendUserId)}','{SqlLiteral.Escape(item.FK_ReceiveUserId)}',{item.MsgType},{item.RemindState},'{( item.MsgContent ?? string.Empty ).Replace("'", "''")}');");
            }
            sql.Append("COMMIT;");
            int result =SQLiteHelper.Execute(sql.ToString());
            return result;
        }

        /// <summary>
        /// 日期分组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private List<RemindDTO> RemindGroup( List<ApiRemindMessage> data )
        {
            // GroupBy keeps the date groups in the order each date first appears in the page, and
            // each group's reminders are sorted by Unix ascending. Example: rows dated D1, D2, D1
            // give D1 with two reminders, then D2 with one.
            var list = data.GroupBy(chatRecord => chatRecord.MsgDate).
               Select(g => new RemindDTO
               {
                   Date = g.Key,
                   Reminds = g.Where(x => x.MsgDate == g.Key).OrderBy(x => x.Unix).ToList()
               }).ToList();
            return list;
        }

        /// <summary>
        /// 分页查询提醒
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<RemindDTO> QueryList( int pageIndex, int pageSize )
        {
            var sql =SQLText.QueryListRemind;
            // The pageIndex parameter carries a row offset, not a page number: page 3 of size 20
            // becomes 40, and page 1 becomes 0.
            List<ApiRemindMessage> result =SQLiteHelper.QueryList<ApiRemindMessage>(sql, new
            {
                pageIndex = ( pageIndex - 1 ) * pageSize,
                pageSize = pageSize
            });
            // Grouping happens after paging, so one date's reminders can be split across two
            // pages.
            return RemindGroup(result);
        }

        /// <summary>
        /// 修改提醒状态为已读
        /// </summary>
        /// <param name="remindMessageId"></param>
        /// <returns></returns>
        public int UpdateRemindState( string remindMessageId )
        {
            int result =SQLiteHelper.Execute(SQLText.UpdateRemindState, new
            {
                RemindMessageId = remindMessageId
            });
            return result;
        }

        //查询最后一条提醒
        public ApiRemindMessage QueryLastRemind()
        {
           var result =SQLiteHelper.Query<ApiRemindMessage>(SQLText.QueryLastRemind, null);
            return result;
        }
    }
}
