/*
 * Local reminder record. RemindMessageId combines the message id and the sender, and the foreign
 * keys point to the conversation and to both users. Time is kept twice, as Unix and as CreateDate,
 * and nothing here keeps the two in step. MsgType and RemindState are plain ints.
 */
using System;

namespace Valnetor.PCsKeeper.Entity.DataBase
{
    public class Remind
    {
        /// <summary>
        /// 消息ID(Id+发送方)
        /// </summary>
        public string RemindMessageId { get; set; }

        /// <summary>
        /// 关联会话id
        /// </summary>
        public string Fk_ConversationId { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public long Unix { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 发送方ID
        /// </summary>
        public string Fk_SendUserId { get; set; }

        /// <summary>
        /// 接收方ID
        /// </summary>
        public string Fk_ReceiveUserId { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public int MsgType { get; set; }

        /// <summary>
        /// 提醒状态
        /// </summary>
        public int RemindState { get; set; }

        /// <summary>
        /// 备注数据
        /// </summary>
        public string MsgContent { get; set; }
    }
}
