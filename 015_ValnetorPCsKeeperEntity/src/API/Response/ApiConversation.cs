using System;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 会话DTO
    /// </summary>
    [Serializable]
    public class ApiConversation
    {
        /// <summary>
        /// 会话ID
        /// </summary>
        public string CvsaID { get; set; } = string.Empty;

        /// <summary>
        /// 会话类型
        /// </summary>
        public CvsaType CvsaType { get; set; } = CvsaType.FinanceRemind;

        /// <summary>
        /// 名称
        /// </summary>
        public string CvsaName { get; set; } = string.Empty;

        /// <summary>
        /// 头像
        /// </summary>
        public string CvsaPir { get; set; } = string.Empty;

        /// <summary>
        /// 是否置顶
        /// </summary>
        public int IsTop { get; set; } = 0;

        /// <summary>
        /// 制定会话，是否免打扰
        /// </summary>
        public int IsDisturb { get; set; } = 0;

        /// <summary>
        /// 该会话是系统默认待办，是否开关
        /// </summary>
        public int IsTopicState { get; set; } = 0;

        /// <summary>
        /// 待办ID
        /// </summary>
        public string TopicID { get; set; } = string.Empty;

        /// <summary>
        /// 群成员总数
        /// </summary>
        public int GroupSum { get; set; } = 0;

        /// <summary>
        /// 是否为群主账号
        /// </summary>
        public int IsGroupMaster { get; set; } = 0;

        /// <summary>
        /// 时间戳
        /// </summary>
        public long? CvsaTime { get; set; } = 0;

        /// <summary>
        /// 消息文本
        /// </summary>
        public string CvsaMsg { get; set; } = string.Empty;

        /// <summary>
        /// 消息类型<1图片;2文件;3视频;4音频;5文本;6待办;7审批;8分享>
        /// </summary>
        public int MsgType { get; set; } = 0;

        /// <summary>
        /// 消息发送者昵称
        /// </summary>
        public string SendName { get; set; } = string.Empty;

        /// <summary>
        /// 群名称和头像是否可修改
        /// </summary>
        public bool ModifyState { get; set; } = false;

        /// <summary>
        /// 消息条数
        /// </summary>
        public int backlogSum { get; set; } = 0;

        /// <summary>
        /// 消息发送状态
        /// </summary>
        public int jobState { get; set; } = 0;

        /// <summary>
        /// 是否为管理
        /// </summary>
        public bool IsSystemAdmin { get; set; } = false;

        /// <summary>
        /// 存储本地图片
        /// </summary>
        public string LocalUrl { get; set; } = string.Empty;

        /// <summary>
        /// 消息JSON对象
        /// </summary>
        public ApiMessages MsgItem { get; set; } = new ApiMessages();
    }
}
