/*
 * One chat message as the client holds it: sender and receiver, conversation id, type, content,
 * time, read state, file details, and tip and draft text. The constructor stamps the local time
 * and a fresh id. Each avatar property returns a default image path under the application base
 * directory when its value is unset. MsgDate is derived from Time, so changing Time also changes
 * the date the message groups under.
 */
using System;


namespace Valnetor.PCsKeeper.Entity.Im
{
    /// <summary>
    /// Binary serialization stores the avatar backing fields, so an unset avatar is stored as null
    /// and the default path is produced again on read.
    /// </summary>
    [Serializable]
    public class ImMessage
    {
        /// <summary>
        /// Only Time, MsgId and the three text fields are set here; GroupId, Content,
        /// OriginFileName and LocalFilePath stay null.
        /// </summary>
        public ImMessage()
        {
            // Local time, not UTC; MsgDate formats it as yyyy-MM-dd.
            Time = DateTime.Now;
            // The id is a 36-character GUID in hyphenated form, then "_", then a random number
            // from 1000 up to Int32.MaxValue - 1, because the upper bound of Next is exclusive.
            MsgId = Guid.NewGuid().ToString("D") + "_" + (new Random().Next(1000, Int32.MaxValue));
            // These three start as empty strings, so string operations on them never hit null
            // unless a caller assigns null.
            TipsText = string.Empty;
            DraftText = string.Empty;
            Follow = string.Empty;
         
        }

        /// <summary>
        /// Null by default.
        /// </summary>
        public string GroupId { get; set; }
        /// <summary>
        /// 消息状态
        /// </summary>
        public MsgStatus Status { get; set; }
        /// <summary>
        /// 消息时间
        /// </summary>
        public string MsgDate { get { return Time.ToString("yyyy-MM-dd"); } }
        /// <summary>
        /// 发送用户的图像
        /// </summary>
        public string SenderAvatar { get { if (string.IsNullOrEmpty(_senderAvatar)) { return AppDomain.CurrentDomain.BaseDirectory + "photo\\default.png"; } else return _senderAvatar; } set { _senderAvatar = value; } }
        /// <summary>
        /// 接收用户的图像
        /// </summary>
        public string ReceiverAvatar { get { if (string.IsNullOrEmpty(_receiverAvatar)) { return AppDomain.CurrentDomain.BaseDirectory + "photo\\default.png"; } else return _receiverAvatar; } set { _receiverAvatar = value; } }

        /// <summary>
        /// 会话Id
        /// </summary>
        public string TalkId { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public Entity.Im.Talk.TalkType talkType { get; set; } = Entity.Im.Talk.TalkType.Person;

        /// <summary>
        /// 消息Id
        /// </summary>
        public string MsgId { get; set; }
        /// <summary>
        /// 是否已读（0:未读  1：已读）
        /// </summary>
        public int IsRead { get; set; } = 0;

        /// <summary>
        /// 消息发送者
        /// </summary>
        public string Sender { get; set; } = string.Empty;

        /// <summary>
        /// 消息接收者
        /// </summary>
        public string Receiver { get; set; } = string.Empty;

        /// <summary>
        /// 内容
        /// </summary>
        public object Content { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 发送者名称
        /// </summary>
        public string SenderName { get; set; } = string.Empty;

        /// <summary>
        /// 接收者的名称
        /// </summary>
        public string ReceiverName { get; set; } = string.Empty;

        /// <summary>
        /// 消息类型
        /// </summary>
        public MsgType MsgType { get; set; } = MsgType.Text;


        /// <summary>
        /// 文件长度（为文件使用）
        /// </summary>
        public long Length { get; set; } = 0;

        /// <summary>
        /// 原始文件名
        /// </summary>
        public string OriginFileName { get; set; }

        /// <summary>
        /// 本地文件路径
        /// </summary>
        public string LocalFilePath { get; set; }

        /// <summary>
        /// 非消息，如:某某邀请某某插话（也可以是草稿)
        /// </summary>
        public string TipsText { get; set; }

        /// <summary>
        /// 草稿
        /// </summary>
        public string DraftText { get; set; }

        /// <summary>
        /// 关注者
        /// </summary>
        public string Follow { get; set; }

        /// <summary>
        /// 图像
        /// </summary>
        private string _senderAvatar;

        /// <summary>
        /// 图像
        /// </summary>
        private string _receiverAvatar;
    }
}
