/*
 * The enums the client's logic and windows share. Names of two versions that mean the same thing
 * share one value. ErrorEnum keeps the language pack's names (LanguageLogic.GetEnum looks a member
 * up by name there); only the "no error" names share a value, because Enum.ToString of a shared
 * value gives any one of its names.
 */
using System;

namespace Valnetor.PCsKeeper.Logic
{
    /// <summary>会话类型</summary>
    [Flags]
    public enum TalkType
    {
        Person = 1, User = Person, User_Conversation = Person,
        Group = 2, GroupChat = Group,
        Info = 4, Remind = Info,
        Domain = 8,
        Mail = 16,
    }

    /// <summary>会话标识</summary>
    [Flags]
    public enum TalkFlag
    {
        Normal = 0,
        DonItDisturb = 1, MsgNoLarm = DonItDisturb,
        NeedDeal = 2,
        IsStick = 4, Top = IsStick,
        Admin = 8,
        SysNotice = 16,
    }

    /// <summary>会话右键菜单</summary>
    public enum RightMenuType
    {
        Stick, ShangYes = Stick,
        UnStick, ShangNo = UnStick,
        Silence, DisturbYes = Silence,
        UnSilence, DisturbNO = UnSilence,
        Delete,
    }

    /// <summary>错误提示</summary>
    public enum ErrorEnum
    {
        TcpError, ServerClosed, GetOrgError, TcpJsonError, ApiConversationsError, Nonetwork, NotSoundFileExists, ServiceExit,
        None = -1, Nothing = None, 请求成功 = None,
        Network = 100, Net1, Net2, NotFoundUserInfoError, CreatGroupError, SocketIsNetworkFaild, SocketNotAvailable,
        WebBrowerNotAvailable, connectFailed, 网络不可用请重试, 未发现消息中继服务器, 未登录或者服务异常退出,
    }

    /// <summary>组合键</summary>
    public enum KeyGropType
    {
        ShowWinodw, Show = ShowWinodw,
        HideWinodw, Hide = HideWinodw,
        Screenshot, SnapShots = Screenshot,
    }
}

namespace Valnetor.PCsKeeper.Logic
{
    /// <summary>提示中代替当前用户名的称呼</summary>
    public enum UsageEnum { 你 }
}
