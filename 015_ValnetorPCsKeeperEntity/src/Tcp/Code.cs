/*
 * Three enumerations of numeric codes, each member labelled with a Chinese Description attribute:
 * CodeEnum names request and push kinds, StateEnum names the outcome of a send, and ErrorCodeEnum
 * names error reasons. Every member has an explicit value, so source order carries no meaning and
 * the numbers are not contiguous. The Description text is metadata that is read through reflection
 * when a readable label is needed; the enums themselves have no behaviour.
 */
using System.ComponentModel;

namespace Valnetor.PCsKeeper.Entity.Tcp
{
    /// <summary>
    /// Values are not listed in numeric order (MessageRecall 6028 and ClearUnReadNumber 6034 come
    /// after 6083) and they leave gaps, so a new member's value must be checked against all the
    /// existing ones. Casting an unlisted integer to CodeEnum still succeeds and simply matches no
    /// name.
    /// </summary>
    public enum CodeEnum
    {
        /// <summary>
        /// 心跳包
        /// </summary>
        [Description("心跳包")]
        Heartbeat = 6001,
        /// <summary>
        /// Socket登录
        /// </summary>
        [Description("Socket登录")]
        SocketLogin = 6002,
        /// <summary>
        /// 单聊
        /// </summary>
        [Description("单聊")]
        SingleChat = 6003,
        /// <summary>
        /// 群聊
        /// </summary>
        [Description("群聊")]
        GroupChat = 6005,
        /// <summary>
        /// 建群
        /// </summary>
        [Description("建群")]
        GroupBuild = 6006,
        /// <summary>
        /// 退群
        /// </summary>
        [Description("退群")]
        GroupLeave = 6008,
        /// <summary>
        /// 加群
        /// </summary>
        [Description("加群")]
        GroupAdd = 6009,
        /// <summary>
        /// 群主转让
        /// </summary>
        [Description("群主转让")]
        GroupTransfer = 6010,
        /// <summary>
        /// 离线消息
        /// </summary>
        [Description("离线消息")]
        OfflineChat = 6013,
        /// <summary>
        /// 重新登录
        /// </summary>
        [Description("重新登录")]
        ReLoginOn = 6015,
        /// <summary>
        /// 修改群头像
        /// </summary>
        [Description("修改群头像")]
        GroupPhotoModify = 6018,
        /// <summary>
        /// 修改群名称
        /// </summary>
        [Description("修改群名称")]
        GroupNameModify = 6019,
        /// <summary>
        /// 群解散
        /// </summary>
        [Description("群解散")]
        GroupDissolve = 6080,
        /// <summary>
        /// 单聊已读或语音已听
        /// </summary>
        [Description("单聊已读或语音已听")]
        SingleChatDone = 6081,
        /// <summary>
        /// 群聊已读或语音已听
        /// </summary>
        [Description("群聊已读或语音已听")]
        GroupChatDone = 6083,
        /// <summary>
        /// 消息撤销
        /// </summary>
        [Description("消息撤销")]
        MessageRecall = 6028,
        /// <summary>
        /// 会议提醒
        /// </summary>
        [Description("会议提醒")]
        MeetingRemind = 6060,
        /// <summary>
        /// 日程提醒
        /// </summary>
        [Description("日程提醒")]
        ScheduleRemind = 6103,
        /// <summary>
        /// 清空会话未读数量
        /// </summary>
        [Description("清空会话未读数量")]
        ClearUnReadNumber = 6034,
        /// <summary>
        /// 提醒通知
        /// </summary>
        [Description("提醒通知")]
        RemindNoctice = 6100,
        // The names the client's TCP and IM code use (another version), with the values above.
        Sn6001_71 = Heartbeat, Sn6002_71 = SocketLogin, Sn6003_72 = SingleChat, Sn6005_75 = GroupChat, Sn6006_70 = GroupBuild,
        Sn6008_71 = GroupLeave, Sn6009_73 = GroupAdd, Sn6010_76 = GroupTransfer, Sn6013_18 = OfflineChat,
        Sn6018_18 = GroupPhotoModify, Sn6019_77 = GroupNameModify, Sn6028_77 = MessageRecall, Sn6080_159 = GroupDissolve,
        Sn6081_151 = SingleChatDone, Sn_6034 = ClearUnReadNumber, Sn_6100 = RemindNoctice,
        SingleCmd = SingleChat, SendChatMessage = SingleChat, SingleChatDoneCmd = SingleChatDone, ReadState = SingleChatDone,
        BuildGroup = GroupBuild, CreateGroupOfflineNotice = GroupBuild, RemoveGroupMember = GroupLeave,
        AddGroup = GroupAdd, GroupChangeNotice = GroupAdd, ModifyGroupName = GroupNameModify, DissolveGroup = GroupDissolve,
        RecallSendChatMessage = MessageRecall, AsyncConversation = ClearUnReadNumber,
        AddFriendRequest = 6016, AddFriendRequestSuccess = 6017,
    }
    /// <summary>
    /// Send is -1, a state of its own apart from the 0 and 1 that report failure and success, so a
    /// non-zero value does not by itself mean OK.
    /// </summary>
    public enum StateEnum
    {
        /// <summary>
        /// -1
        /// </summary>
        [Description("信息发送")]
        Send = -1,
        /// <summary>
        /// 0失败
        /// </summary>
        [Description("失败")]
        Fail = 0,
        /// <summary>
        /// 1成功
        /// </summary>
        [Description("成功")]
        OK = 1
    }
    /// <summary>
    /// Two codes sit at 4400 and 4401 and the rest run from 4001 to 4024 without 4014, so
    /// Enum.IsDefined returns false for 4014 and for any other unlisted number.
    /// </summary>
    public enum ErrorCodeEnum
    {
        /// <summary>
        /// 2、错误码（error_code)的范围，该部分只有在响应类请求时才会返回，用于表示错误原因
        /// </summary>
        [Description("非法访问")]
        Error_4400 = 4400,
        [Description("获取客户端连接信息失败")]
        Error_4401 = 4401,
        /// <summary>
        /// The text gives two possible causes, a changed token or a login on another device, and
        /// the code alone does not tell them apart.
        /// </summary>
        [Description("用户授权失败，可能是用户token发生变化或该用户在其他设备上进行了登录")]
        Error_4001 = 4001,
        [Description("数据包格式错误")]
        Error_4002 = 4002,
        [Description("数据包长度有误")]
        Error_4003 = 4003,
        [Description("数据签名错误")]
        Error_4004 = 4004,
        [Description("消息格式错误（json解码失败）")]
        Error_4005 = 4005,
        [Description("消息字段错误(传递了非法的字段或没有找到指定字段)")]
        Error_4006 = 4006,
        [Description("起始标记错误")]
        Error_4007 = 4007,
        [Description("功能Code错误")]
        Error_4008 = 4008,
        [Description("后台缓存数据库出现异常，不能正常操作了,此时APP可对用户进行友好提示")]
        Error_4009 = 4009,
        [Description("没有找到群成员信息（可能缓存丢失，可以重试一次）")]
        Error_4010 = 4010,
        [Description("没有群主权限")]
        Error_4011 = 4011,
        [Description("群主修改失败")]
        Error_4012 = 4012,
        [Description("没有找到会议发言人信息")]
        Error_4013 = 4013,
        [Description("不是指定群组成员，不能发言")]
        Error_4015 = 4015,
        [Description("会议已经关闭，不能发言")]
        Error_4016 = 4016,
        [Description("没有找到该群的群主信息")]
        Error_4017 = 4017,
        [Description("不能给自己发送该信息[例如：在自己和自己的聊天场景中]")]
        Error_4018 = 4018,
        [Description("用户和tcp通道绑定失败")]
        Error_4019 = 4019,
        [Description("该功能还未启用，表示服务端还未启用该功能")]
        Error_4020 = 4020,
        [Description("获取http请求中的header中的im-uid或im-token失败")]
        Error_4021 = 4021,
        [Description("非法的appid")]
        Error_4022 = 4022,
        [Description("消息id重复，表示该消息id已经被服务器处理过的")]
        Error_4023 = 4023,
        [Description("该消息已经超过撤回消息的最大限制")]
        Error_4024 = 4024,
    }
}
