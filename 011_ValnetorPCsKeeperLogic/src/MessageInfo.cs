/*
 * One chat message as the conversation list and chat windows hold it: the last message of a
 * TalkInfo (saved with it to the XML cache) and the message a window hands to the logic to send.
 */
using System;
using Valnetor.PCsKeeper.Entity;

namespace Valnetor.PCsKeeper.Logic
{
    /// <summary>消息</summary>
    [Serializable]
    public class MessageInfo
    {
        /// <summary>A new message gets its id here (the composer sets none).</summary>
        public string MsgID { get; set; } = Common.CommonBiz.GetMessageId();
        public MsgType MsgType { get; set; }
        /// <summary>内容(文本或文件地址)</summary>
        public object Content { get; set; }
        /// <summary>2 发送中, 1 已送达, 0 已读, 3 失败</summary>
        public int IsRead { get; set; }
        public long Length { get; set; }
        public string OriginFileName { get; set; }
        public string LocalFilePath { get; set; }
        /// <summary>@的用户</summary>
        public string Follow { get; set; }
        public string DraftText { get; set; }
        public string Receiver { get; set; }
        public string Sender { get; set; }
        public string TalkId { get; set; }
        public DateTime Time { get; set; }
        /// <summary>会话列表显示的提示文字</summary>
        public string TipsText { get; set; }
    }
}
