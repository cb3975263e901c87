using System;
using System.Dynamic;

namespace Valnetor.PCsKeeper.Entity.DataBase
{
    /// <summary>
    /// 聊天记录
    /// </summary>
    public class ChatRecord
    {
        /// <summary>
        /// 分享地址
        /// </summary>
        public string ShareUrl { get; set; }

        /// <summary>
        /// 添加时间戳
        /// </summary>
        public long Utc { get; set; }

        /// <summary>
        /// 聊天记录ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 账户ID
        /// </summary>
        public string Uid { get; set; }
        
        /// <summary>
        /// 昵称
        /// </summary>
        public string Nick { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string Avatar { get; set; }

        /// <summary>
        /// 消息类型[10图片;20文字]
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 语音时长 单位:（毫秒）
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// 聊天记录(base64字符串) 图片信息,文件消息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 离线消息标识 1 代表是离线消息 0代表是实时消息
        /// </summary>
        public int Backlog { get; set; }

        /// <summary>
        /// 消息状态[200成功，<200 失败]
        /// </summary>
        public int JobState { get; set; }

        /// <summary>
        /// 语音是否读取[1已读，0未读]
        /// </summary>
        public int VoiceHear { get; set; }

        /// <summary>
        /// 扩展字段
        /// </summary>
        public object Ext { get; set; }

        /// <summary>
        /// 本地图片
        /// </summary>
        public string LocalUrl { get; set; }

        /// <summary>
        /// 群Id
        /// </summary>
        public string GroupId { get; set; }

        /// <summary>
        /// 消息是否读取 1已读，0未读
        /// </summary>
        public int IsRead { get; set; }

        /// <summary>
        /// 消息日期
        /// </summary>
        public string MsgDate { get; set; }
    }
}
