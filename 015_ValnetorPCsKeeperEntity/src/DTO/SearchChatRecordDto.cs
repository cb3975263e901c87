/*
 * One chat-history search hit: message id, text, conversation type, sender and receiver ids and
 * names, group id, name and picture, and time. As in ImMessage, the two avatar properties never
 * return null or empty. An unset value reads as photo\default.png under the application base
 * directory, while the backing field keeps whatever was set.
 */
using Valnetor.PCsKeeper.Entity.Im;
using Valnetor.PCsKeeper.Entity.Im.Talk;
using System;

namespace Valnetor.PCsKeeper.Entity.Dto
{
    /// <summary>
    /// With a base directory of C:\App\, an unset SenderAvatar reads as C:\App\photo\default.png.
    /// UserPir is a separate property and is not used in that fallback.
    /// </summary>
    public class SearchChatRecordDto
    {
        /// <summary>
        /// 消息Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        public TalkType TalkType { get; set; }
        /// <summary>
        /// 发送用户的图像
        /// </summary>
        public string UserPir { get; set; }
        /// <summary>
        /// 发送用户的图像
        /// </summary>
        public string SenderAvatar { get { if (string.IsNullOrEmpty(_senderAvatar)) { return AppDomain.CurrentDomain.BaseDirectory + "photo\\default.png"; } else return _senderAvatar; } set { _senderAvatar = value; } }
        /// <summary>
        /// 接收用户的图像
        /// </summary>
        public string ReceiverAvatar { get { if (string.IsNullOrEmpty(_receiverAvatar)) { return AppDomain.CurrentDomain.BaseDirectory + "photo\\default.png"; } else return _receiverAvatar; } set { _receiverAvatar = value; } }

        /// <summary>
        /// 消息发送者
        /// </summary>
        public string Sender { get; set; } = string.Empty;
        /// <summary>
        /// 发送者名称
        /// </summary>
        public string SenderName { get; set; } = string.Empty;
        /// <summary>
        /// 消息接收者
        /// </summary>
        public string Receiver { get; set; } = string.Empty;
        /// <summary>
        /// 接收者的名称
        /// </summary>
        public string ReceiverName { get; set; } = string.Empty;
        /// <summary>
        /// 群Id
        /// </summary>
        public string GroupId { get; set; }
        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; }
        //群头像
        public string GroupPic { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime DateTime { get; set; }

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
