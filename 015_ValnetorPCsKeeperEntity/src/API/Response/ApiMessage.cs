/*
 * Holds one chat message as a plain property bag, together with an enumeration of conversation
 * kinds. Only GroupId has a backing field and a default, and MsgDate is derived from Utc each time
 * it is read. Clone builds its copy property by property, so every new settable property must be
 * added there or copies will lose it.
 */
using System;
using Valnetor.PCsKeeper.Entity.DataBase;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// Only SingleChat has an explicit value and the rest count up from it, so GroupChat is 1 and
    /// Tips is 4; inserting a member before Tips renumbers every member after it.
    /// </summary>
    public enum CvsaType
    {
        SingleChat = 0,//单聊
        GroupChat,//群聊
        FinanceRemind,//财务提醒
        GroupSend,//群发
        Tips,//后台推送类型
        Person = SingleChat, Single = SingleChat, Group = GroupChat, Service = Tips,
    }
    public class ApiMessage:ICloneable
    {
        /// <summary>
        /// UTC时间,该消息的时间 所有时间戳都使用同一种格式 数字型时间戳
        /// </summary>
        public long Utc { get; set; }

        /// <summary>
        /// ID,发送的packageid（通过服务端回发判断消息是否发送成功）
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// UID,用户ID（发送者如果有多个用户登陆，只发送一条包，抄送CC的人往抄送人的账户中写入聊天记录）
        /// </summary>
        public string Uid { get; set; }

        /// <summary>
        /// NICK 发送者名字（一次性发送很多条消息可以不带）
        /// </summary>
        public string Nick { get; set; }

        /// <summary>
        /// AVATAR 头像（可选填写可通过Uid去查询服务器端进行获取,一次性发送很多条消息可以不带）
        /// </summary>
        public string Avatar { get; set; }

        /// <summary>
        /// TYPE 消息类型
        /// </summary>
        public MsgType Type { get; set; }

        /// <summary>
        /// LENGTH 当语音消息的时候是语音长度（秒）图片消息的时候是图片大小(KB)
        /// </summary>
        public long Length { get; set; }

        /// <summary>
        /// MSG 消息内容
        /// </summary>
        public string Msg { get; set; }

        public string ShareUrl { get; set; }
        /// <summary>
        /// EXT 扩展字段 取决于发送消息的类型
        /// （extension）
        /// </summary>
        public Object Ext { get; set; }
     

        /// <summary>
        /// IsRead  0：未读，1：已取， 2：已读（发送方会收到接受端的已读状态包）
        /// </summary>
        public int? IsRead { get; set; }

        /// <summary>
        /// 该消息是否在聊天窗口显示
        /// </summary>
        public int Display { get; set; }

        /// <summary>
        /// 消息待办
        /// </summary>
        public int Backlog { get; set; }
      
        public int JobState { get; set; }
        /// <summary>
        /// 语音是否已听
        /// </summary>
        public int VoiceHear { get; set; }
        /// <summary>
        /// Starts as "0" rather than null, so a message whose group was never set reports "0"; an
        /// assigned null is kept as it is.
        /// </summary>
        private string _groupId = "0";
        /// <summary>
        ///群组消息的时候填写群组ID
        /// </summary>
        public string GroupId {
            get
            {
                return _groupId;
            }
            set { _groupId = value; }
        }
        public string GroupName { get; set; }
        /// <summary>
        /// 数据本地存储路径 图片、语音、视频、文件
        /// </summary>
        public string LocalUrl { get; set; }
        /// <summary>
        /// Recomputed on every read: Utc is turned into text, parsed by TimeStampHelper, then
        /// formatted as a four-digit year and a two-digit month and day, each followed by the 年, 月
        /// or 日 character. It has no setter, so Clone does not copy it, and a copy with the same
        /// Utc gives the same text.
        /// </summary>
        public string MsgDate { get { return Valnetor.PCsKeeper.Public.TimeStampHelper.ConvertStringToDateTime(this.Utc.ToString()).ToString("yyyy年MM月dd日"); } }
        public int FileUploadStatus { get; set; }
        /// <summary>
        /// 上传或下载文件的本地路径
        /// </summary>
        public string FileAbsolutePath { get; set; }
        public string ReceiverUid { get; set; }
        public string FileName { get; set; }
        public string UploadId { get; set; }
        public string FileKey { get; set; }

        /// <summary>
        /// Defaults to an empty string, so it reads as null only if null is assigned.
        /// </summary>
        public string Follow { get; set; } = string.Empty;

        public bool GroupInfoChange { get; set; }//群资料是否被修改
        public int GroupNumbers { get; set; }
        #region 成员

        /// <summary>
        /// Reference members such as Ext are copied as references, so the original and the copy
        /// share the same Ext object; the _groupId assignment after GroupId writes the same field a
        /// second time.
        /// </summary>
        public Object Clone()
        {
            return new ApiMessage()
            {
                Avatar = Avatar,
                Backlog = Backlog,
                Display = Display,
                Ext = Ext,
                FileAbsolutePath = FileAbsolutePath,
                FileKey = FileKey,
                FileName = FileName,
                FileUploadStatus = FileUploadStatus,
                GroupId = GroupId,
                GroupName = GroupName,
                Id = Id,
                IsRead = IsRead,
                JobState = JobState,
                Length = Length,
                LocalUrl = LocalUrl,
                Msg = Msg,
                Nick = Nick,
                ReceiverUid = ReceiverUid,
                ShareUrl = ShareUrl,
                Type = Type,
                Uid = Uid,
                UploadId = UploadId,
                Utc = Utc,
                VoiceHear = VoiceHear,
                _groupId = _groupId,
                GroupInfoChange = GroupInfoChange,
                GroupNumbers = GroupNumbers,
                Follow = Follow
            };
        }

        #endregion
    }
}
