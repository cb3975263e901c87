/*
 * Applies the current user's pin and mute choices to a one-to-one or group conversation, and
 * decides whether an incoming message should start or stop the new-message alert. SetTop and
 * SetDonItDisturb turn a bool into a 1/0 flag and pass it to GroupBiz or SingleBiz, depending on
 * the conversation type. MsgRemind reads the conversation's mute flag and the main window's focus
 * to choose between Main_Load.NotifyStar and Main_Load.NotifyStop.
 */
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Logic.Win32;
using System;

using Valnetor.PCsKeeper.Logic.Mail;

namespace Valnetor.PCsKeeper.Logic.IM
{
    /// <summary>
    /// 个人和组织会话操作（置顶等）
    /// </summary>
    public class MsgTopDonItDisturb
    {
        /// <summary>
        /// 会话置顶
        /// </summary>
        /// <param name="talkInfo"></param>
        /// <param name="isTop"></param>
        public static void SetTop(TalkInfo talkInfo, bool isTop)
        {
            int topStatus = 0;
            if (isTop)
            {
                topStatus = 1;
            }
            // Group and person calls take their arguments in a different order: the group call
            // puts the conversation id first, the person call puts the own uid first. Any other
            // conversation type is ignored.
            if (talkInfo.IMType == TalkType.Group)
            {
                GroupBiz bus = new GroupBiz();
                bus.ModifySessionTopStatus(talkInfo.UserID, Config.ApiLoginInfo.uid, topStatus);
            }
            if (talkInfo.IMType == TalkType.Person)
            {
                SingleBiz bus = new SingleBiz();
                bus.ModifySingleTopStatus(Config.ApiLoginInfo.uid, talkInfo.UserID, topStatus);
            }
        }
        /// <summary>
        ///  会话免打扰
        /// </summary>
        /// <param name="talkInfo"></param>
        /// <param name="isBreak">true 免打扰，false，取消免打扰</param>
        public static void SetDonItDisturb(TalkInfo talkInfo, bool isBreak)
        {
            int disturStatus = 0;
            if (isBreak)
            {
                disturStatus = 1;
            }
            if (talkInfo.IMType == TalkType.Group)
            {
                GroupBiz bus = new GroupBiz();
                bus.ModifySessionDisturbStatus(talkInfo.UserID, Config.ApiLoginInfo.uid, disturStatus);
            }
            if (talkInfo.IMType == TalkType.Person)
            {
                SingleBiz bus = new SingleBiz();
                bus.ModifySingleDisturbStatus(Config.ApiLoginInfo.uid, talkInfo.UserID, disturStatus);
            }
        }
        /// <summary>
        /// 消息发震动
        /// </summary>
        /// <param name="isCurrent">true=当前会话,false=会话列表消息，不是当前会话</param>
        public static void MsgRemind(bool isCurrent, TalkInfo talkInfo, bool isStop)
        {
            if (isStop)
            {
                Valnetor.PCsKeeper.Logic.Mail.Main_Load.NotifyStop();
            }
            else
            {
                // A message in a conversation that is not open raises the alert unless that
                // conversation is muted.
                if (!isCurrent && (talkInfo.Flag & TalkFlag.DonItDisturb) != TalkFlag.DonItDisturb)
                {
                    Valnetor.PCsKeeper.Logic.Mail.Main_Load.NotifyStar();
                }
                else
                {
                    // A message in the open conversation raises the alert only when the main form
                    // is marked active but is not the foreground window, and the conversation is
                    // not muted. A non-open, muted conversation also lands here and stays silent,
                    // because isCurrent is false.
                    if (isCurrent && Logic.GlobaVariable.MainFormActivated && (IntPtr)Logic.GlobaVariable.MainFormhWnd != Logic.Win32.NativeMethods.GetForegroundWindow() && (talkInfo.Flag & TalkFlag.DonItDisturb) != TalkFlag.DonItDisturb)
                    {
                        Valnetor.PCsKeeper.Logic.Mail.Main_Load.NotifyStar();
                    }
                }
            }
        }
    }
}
