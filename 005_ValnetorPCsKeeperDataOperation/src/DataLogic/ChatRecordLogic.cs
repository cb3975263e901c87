/*
 * Keeps the local ChatRecord table: single chats (GroupId '0', keyed by sender and receiver) and
 * group chats (keyed by GroupId). Pages of the chat window take a row offset; the history search
 * takes a page number from 1. Pages are returned grouped by the message date.
 */
using Valnetor.PCsKeeper.DataOperation.SQLite;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DTO;
using System.Collections.Generic;
using System.Linq;

namespace Valnetor.PCsKeeper.DataOperation.DataLogic
{
    /// <summary>
    /// 聊天记录
    /// </summary>
    public class ChatRecordLogic
    {
        /// <summary>
        /// 创建聊天记录表
        /// </summary>
        public int CreateChatRecord()
        {
            // Creates the ChatRecord table from SQLText.CreateChatRecord.
            return SQLiteHelper.Execute(SQLText.CreateChatRecord);
        }

        /// <summary>
        /// 保存聊天记录
        /// </summary>
        public int AddChatRecord( List<ApiMessage> model )
        {
            // Passes the whole list of messages as the parameter object of a single Execute call.
            return SQLiteHelper.Execute(SQLText.AddChatRecord, model);
        }

        /// <summary>
        /// 查询单条消息
        /// </summary>
        public ApiMessage QueryChatRecord( string id )
        {
            // Passes the id as the Id parameter and reads back one ApiMessage.
            return SQLiteHelper.QuerySingle<ApiMessage>(SQLText.QuerySingleRecord, new { Id = id });
        }

        /// <summary>
        /// 查询多条消息
        /// </summary>
        public List<ApiMessage> QueryChatRecords( List<string> ids )
        {
            // The ids list is bound to the @ids parameter of an IN clause. This clause is appended
            // straight onto SQLText.QueryRecords, with no separating space added here.
            return SQLiteHelper.QueryList<ApiMessage>(SQLText.QueryRecords + "where Id in @ids", new { ids = ids });
        }

        /// <summary>
        /// 更新语音听取状态
        /// </summary>
        public int UpdateVoiceHear( string id )
        {
            return SQLiteHelper.Execute(SQLText.UpdateVoiceHear, new { id = id });
        }

        /// <summary>
        /// 查询群黑标记录
        /// </summary>
        public List<BackLogDTO> QueryGroupBlackLog( string groupId )
        {
            // These queries take an anonymous object whose property names are the SQL parameter
            // names. A property renamed here must also be renamed in SQLText.
            return SQLiteHelper.QueryList<BackLogDTO>(SQLText.QueryGroupBlackLog, new { GroupId = groupId });
        }

        /// <summary>
        /// 查询单聊黑标记录
        /// </summary>
        public List<BackLogDTO> QuerySingleBlackLog( string friendId, string uid )
        {
            return SQLiteHelper.QueryList<BackLogDTO>(SQLText.QuerySingleBlackLog, new { uid = uid, ReceiverUid = friendId });
        }

        /// <summary>
        /// 查询群消息条数
        /// </summary>
        public int QueryGroupRecordCount( string groupId )
        {
            return SQLiteHelper.Query<int>(SQLText.QueryGroupRecordCount, new { GroupId = groupId });
        }

        /// <summary>
        /// 日期分组
        /// </summary>
        private List<ChatRecordDTO> ChatRecordGroup( List<ApiMessage> data )
        {
            // Groups the rows by MsgDate and orders each group by Utc, ascending. LINQ keeps the
            // groups in the order each date first appears in the query result. For example, rows
            // dated D2, D1, D2 give D2 (two messages) then D1. An empty result gives an empty
            // list.
            return data.GroupBy(x => x.MsgDate)
                .Select(g => new ChatRecordDTO { Date = g.Key, Messages = g.OrderBy(x => x.Utc).ToList() }).ToList();
        }

        /// <summary>
        /// 单聊分页查询（skipCount为已加载条数）
        /// </summary>
        public List<ChatRecordDTO> QuerySingleChatRecord( int skipCount, int pageSize, string friendId, string uid )
        {
            // skipCount is the number of rows already loaded, so the next page starts after them.
            // For example, with 40 rows shown and pageSize 20, the next call passes 40 and 20.
            return ChatRecordGroup(SQLiteHelper.QueryList<ApiMessage>(SQLText.QuerySingleChatRecord, new
            {
                uid = uid,
                ReceiverUid = friendId,
                PageSize = pageSize,
                SkipCount = skipCount
            }));
        }

        /// <summary>
        /// 群聊分页查询（skipCount为已加载条数），含系统消息
        /// </summary>
        public List<ChatRecordDTO> QueryGroupChatRecord( int skipCount, int pageSize, string groupId )
        {
            // The offset parameter is named skipCount here but SkipCount in the single-chat query.
            // Each name matches its own SQL text.
            return ChatRecordGroup(SQLiteHelper.QueryList<ApiMessage>(SQLText.QueryGroupChatByPages, new
            {
                GroupId = groupId,
                PageSize = pageSize,
                skipCount = skipCount
            }));
        }

        /// <summary>
        /// 查询群聊时间段内的记录
        /// </summary>
        public List<ChatRecordDTO> QueryBlackLogGroupChatRecord( string beginUtc, string endUtc, string groupId )
        {
            // beginUtc and endUtc are passed as strings and bound unchanged to the SQL.
            return ChatRecordGroup(SQLiteHelper.QueryList<ApiMessage>(SQLText.QueryBlackLogGroupChatRecord, new
            {
                GroupId = groupId,
                beginUtc = beginUtc,
                endUtc = endUtc
            }));
        }

        /// <summary>
        /// 查询单聊时间段内的记录
        /// </summary>
        public List<ChatRecordDTO> QueryBlackLogSingleChatRecord( string beginUtc, string endUtc, string friendId, string uid )
        {
            return ChatRecordGroup(SQLiteHelper.QueryList<ApiMessage>(SQLText.QueryBlackLogSingleChatRecord, new
            {
                uid = uid,
                ReceiverUid = friendId,
                beginUtc = beginUtc,
                endUtc = endUtc
            }));
        }

        /// <summary>
        /// 更新聊天记录黑标状态
        /// </summary>
        public int UpdateBacklog( string id, int backlog )
        {
            return SQLiteHelper.Execute(SQLText.UpdateBacklog, new { id = id, Backlog = backlog });
        }

        /// <summary>
        /// 搜索群聊记录（pageIndex从1开始）
        /// </summary>
        public HistoryChatRecordDTO SearchGroupChatRecord( int pageIndex, int pageSize, string groupId, string keyword )
        {
            // pageIndex counts from 1: page 3 with pageSize 20 skips 40 rows, and page 1 skips
            // none. The keyword is wrapped in % on both sides as a contains-pattern.
            var param = new { GroupId = groupId, keyword = "%" + keyword + "%", PageSize = pageSize, skipCount = ( pageIndex - 1 ) * pageSize };
            // The same param object feeds both the total count and the page query, so both use the
            // same filter.
            return History(keyword, pageSize, SQLiteHelper.Query<int>(SQLText.SearchTotalGroupChatRecord, param),
                SQLiteHelper.QueryList<ApiMessage>(SQLText.SearchGroupChatRecord, param));
        }

        /// <summary>
        /// 搜索单聊记录（pageIndex从1开始）
        /// </summary>
        public HistoryChatRecordDTO SearchSingleChatRecord( int pageIndex, int pageSize, string friendId, string keyword, string uid )
        {
            var param = new { uid = uid, ReceiverUid = friendId, keyword = "%" + keyword + "%", PageSize = pageSize, skipCount = ( pageIndex - 1 ) * pageSize };
            // As in the group search, the count comes first and then the page. Both run on the
            // same param object.
            return History(keyword, pageSize, SQLiteHelper.Query<int>(SQLText.SearchTotalSingleChatRecord, param),
                SQLiteHelper.QueryList<ApiMessage>(SQLText.SearchSingleChatRecord, param));
        }

        private HistoryChatRecordDTO History( string keyword, int pageSize, int total, List<ApiMessage> messages )
        {
            // PageTotal is total divided by pageSize, rounded up. For example, total 41 with
            // pageSize 20 gives (41+19)/20 = 3, and total 0 gives 0. A pageSize of 0 throws
            // DivideByZeroException. Keyword holds the raw keyword, not the %-wrapped pattern.
            return new HistoryChatRecordDTO { Keyword = keyword, Messages = messages, PageTotal = ( total + pageSize - 1 ) / pageSize };
        }

        /// <summary>
        /// 修改单条数据读状态
        /// </summary>
        public int UpdateReadState( string id, int isRead, string groupId )
        {
            // groupId is passed along with id and the new read state.
            return SQLiteHelper.Execute(SQLText.UpdateReadState, new { id = id, isRead = isRead, groupId = groupId });
        }

        /// <summary>
        /// 修改单条数据读状态和发送时间
        /// </summary>
        public int UpdateChatReadState( string id, int isRead, long utc )
        {
            // Sets the read state and the Utc of one message in a single statement.
            return SQLiteHelper.Execute(SQLText.UpdateChatReadState, new { id = id, isRead = isRead, utc = utc });
        }

        /// <summary>
        /// 更新LocalUrl
        /// </summary>
        public int UpdateLocalUrl( string id, string localUrl )
        {
            return SQLiteHelper.Execute(SQLText.UpdateLocalUrl, new { id = id, LocalUrl = localUrl });
        }

        /// <summary>
        /// 更新消息发送时间
        /// </summary>
        public int UpdateMessageUtc( string id, long utc )
        {
            return SQLiteHelper.Execute(SQLText.UpdateMessageUtc, new { id = id, Utc = utc });
        }

        /// <summary>
        /// 更新文件上传状态
        /// </summary>
        public int UpdateUploadStatus( string id, int fileUploadStatus, string msg )
        {
            return SQLiteHelper.Execute(SQLText.UpdateUploadStatus, new { id = id, fileUploadStatus = fileUploadStatus, Msg = msg });
        }

        /// <summary>
        /// 撤回消息更新为系统消息
        /// </summary>
        public int UpdateToSystemMsg( string id, string msg, MsgType type )
        {
            // The message keeps its id and gets new text and a new MsgType.
            return SQLiteHelper.Execute(SQLText.UpdateToSystemMsg, new { id = id, Msg = msg, Type = type });
        }

        /// <summary>
        /// 将未完成上传的文件标记为上传失败
        /// </summary>
        public int UpdateFileStatus()
        {
            // Takes no parameters, so it acts on every row that SQLText.UpdateFileStatus selects.
            return SQLiteHelper.Execute(SQLText.UpdateFileStatus);
        }

        /// <summary>
        /// 查询未读消息
        /// </summary>
        public List<ApiMessage> QueryUnreadRecords( string uid, string receiverUid, long utc )
        {
            return SQLiteHelper.QueryList<ApiMessage>(SQLText.QueryUnreadRecords, new { Uid = uid, ReceiverUid = receiverUid, Utc = utc });
        }

        /// <summary>
        /// 删除某人在群里的聊天记录
        /// </summary>
        public int DeleteChatRecords( string uid, string groupId )
        {
            // The two-argument overload removes one member's records in a group. The one-argument
            // overload below removes the whole group's records.
            return SQLiteHelper.Execute(SQLText.DeleteChatRecords, new { uid = uid, groupId = groupId });
        }

        /// <summary>
        /// 删除群聊天记录
        /// </summary>
        public int DeleteChatRecords( string groupId )
        {
            return SQLiteHelper.Execute(SQLText.DeleteGroupChatRecords, new { groupId = groupId });
        }
    }
}
