/*
 * A list type of reminder records, each tying a conversation, a sender and a receiver to a type
 * code, content text and a state.
 */
using System;
using System.Collections.Generic;
using Valnetor.PCsKeeper.Public;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiRemindMessages : List<ApiRemindMessage>
    {
    }
    public class ApiRemindMessage
    {
        public string RemindMessageId { get; set; }
        public string FK_ConversationId { get; set; }
        public long Unix { get; set; }
        public DateTime CreateDate { get; set; }
        public string FK_SendUserId { get; set; }
        public string FK_ReceiveUserId { get; set; }
        public int MsgType { get; set; }
        /// <summary>
        /// 执行日期2017-1-3 9:38:01
        /// </summary>
        public string MsgContent { get; set; }
        public int RemindState { get; set; }
        /// <summary>
        /// Recomputed on every read from Unix through TimeStampHelper and formatted as
        /// year-month-day with hyphens; CreateDate plays no part in it.
        /// </summary>
        public string MsgDate { get { return Valnetor.PCsKeeper.Public.TimeStampHelper.ConvertStringToDateTime(this.Unix.ToString()).ToString("yyyy-MM-dd"); } }
    }
}
