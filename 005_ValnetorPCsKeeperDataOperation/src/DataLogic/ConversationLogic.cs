/*
 * Keeps the local Conversation table, keyed by the conversation id (a user or group id).
 */
using Valnetor.PCsKeeper.DataOperation.SQLite;
using Valnetor.PCsKeeper.Entity.API.Response;

namespace Valnetor.PCsKeeper.DataOperation.DataLogic
{
    /// <summary>
    /// 会话
    /// </summary>
    public class ConversationLogic
    {
        /// <summary>
        /// 创建会话表
        /// </summary>
        public int CreateConversation()
        {
            return SQLiteHelper.Execute(SQLText.CreateConversation);
        }

        /// <summary>
        /// 保存会话
        /// </summary>
        public int AddConversation( ApiConversation model )
        {
            return SQLiteHelper.Execute(SQLText.AddConversation, model);
        }

        /// <summary>
        /// 查询会话（不存在时为null）
        /// </summary>
        public ApiConversation QueryConversation( string cvsaId )
        {
            return SQLiteHelper.QuerySingle<ApiConversation>(SQLText.QueryConversation, new { CvsaID = cvsaId });
        }

        /// <summary>
        /// 修改会话名称
        /// </summary>
        public int UpdateConversationName( string cvsaId, string cvsaName )
        {
            return SQLiteHelper.Execute(SQLText.UpdateConversationName, new { CvsaID = cvsaId, CvsaName = cvsaName });
        }

        /// <summary>
        /// 删除会话
        /// </summary>
        public int DeleteConversation( string cvsaId )
        {
            return SQLiteHelper.Execute(SQLText.DeleteConversation, new { CvsaID = cvsaId });
        }
    }
}
