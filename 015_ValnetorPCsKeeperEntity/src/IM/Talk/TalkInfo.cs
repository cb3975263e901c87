/*
 * One entry in the conversation list: the user or group it stands for, its flag bits (pinned,
 * needs handling, do-not-disturb, admin), unread count, draft, last message and group-call state.
 * Each mutator first changes the object's own state, then raises its event. The null-conditional
 * invoke makes that a no-op when nobody subscribes. FillMessage, FillDraft and CancelDraft all
 * report through SetMessage. The draft paths read LastMessage, which the constructor leaves null,
 * so a message must be assigned before drafts are touched.
 */
using System;

namespace Valnetor.PCsKeeper.Entity.Im.Talk
{
    /// <summary>
    /// 会话实体
    /// </summary>
    [Serializable]
    public class TalkInfo
    {
        public delegate void FlagEventHandler(TalkInfo talkInfo, bool isFlag);
        public delegate void TopEventHandler(TalkInfo talkInfo, bool isTop);
        public delegate void BreakEventHandler(TalkInfo talkInfo, bool isTop);
        public delegate void SetUserNameHandler(TalkInfo talkInfo, string userName);
        public delegate void SetUserImageHandler(TalkInfo talkInfo, string image);
        /// <summary>
        /// When SetMessage is invoked with only the message, the delegate's defaults apply: count 1
        /// and isTips true.
        /// </summary>
        public delegate void SetMessageEvevtHelper(ImMessage message, int intRecordCount = 1, bool isTips = true);
        public delegate void UserVideoEventHelper(bool isStartVideo);
        public delegate void CancelGroupCallEvevtHelper();

        public event FlagEventHandler OnSetFlag;
        public event TopEventHandler OnSetTop;
        public event SetUserNameHandler OnSetUserName;
        public event SetUserImageHandler SetUserImage;
        public event BreakEventHandler OnSetBreak;
        public event SetMessageEvevtHelper SetMessage;
        public event CancelGroupCallEvevtHelper CancelGroupCallEvevt;
        public event UserVideoEventHelper UserVideoEvent;

        /// <summary>
        /// Only the three name fields are set to empty; Image, TalkGuid and LastMessage stay null.
        /// </summary>
        public TalkInfo()
        {
            UserName = string.Empty;
            UserDuties = string.Empty;
            UserId = string.Empty;
        }

        /// <summary>
        /// 设置用户是否开启视频
        /// </summary>
        /// <param name="isStartVideo"></param>
        public void SetUserVideo(bool isStartVideo)
        {
            // Only raises the event; no state on this object changes.
            UserVideoEvent?.Invoke(isStartVideo);
        }

        /// <summary>
        /// 设置用户图像
        /// </summary>
        /// <param name="talkInfo"></param>
        /// <param name="image"></param>
        public void SetUserImageFun(TalkInfo talkInfo, string image)
        {
            // Only raises SetUserImage; the Image property is not assigned, and handlers receive
            // the talkInfo argument rather than necessarily this instance.
            SetUserImage?.Invoke(talkInfo, image);
        }

        /// <summary>
        /// 取消群呼
        /// </summary>
        public void CancelGroupCall()
        {
            // State is reset before the event fires, so handlers already see IsGroupCall false,
            // the cancel flag true and an empty GroupCallMsgId.
            IsGroupCall = false;
            IsClickCancelGroupCall = true;
            GroupCallMsgId = string.Empty;
            CancelGroupCallEvevt?.Invoke();
        }

        /// <summary>
        /// 设置用户昵称
        /// </summary>
        /// <param name="talkInfo"></param>
        /// <param name="userName"></param>
        public void SetUserName(TalkInfo talkInfo, string userName)
        {
            // UserName is stored on this instance, but handlers get the talkInfo argument, which
            // may be a different object.
            UserName = userName;
            OnSetUserName?.Invoke(talkInfo, userName);
        }

        /// <summary>
        /// 填充消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="intNoReadRecordCount"></param>
        public void FillMessage(ImMessage message, int intNoReadRecordCount = 1, bool isTips = true)
        {
            // Adds to the running unread count and passes the new total. With 2 unread,
            // FillMessage(msg, 3) stores and sends 5. LastMessage is left unchanged by this
            // overload.
            NoReadRecordCount += intNoReadRecordCount;
            SetMessage?.Invoke(message, NoReadRecordCount, isTips);
        }

        /// <summary>
        /// 填充消息,并且当私聊时，是否需要未读消息累计
        /// </summary>
        /// <param name="message"></param>
        /// <param name="countAccumulate"></param>
        public void FillMessage(ImMessage message, bool countAccumulate = true)
        {
            // With countAccumulate false, one unread item is taken back but never below zero: 3
            // becomes 2, and 0 stays 0. With true the count is unchanged, because this overload
            // never adds. The type of the second argument picks the overload: an int picks the
            // counting one, a bool picks this one.
            if (!countAccumulate && NoReadRecordCount > 0)
            {
                NoReadRecordCount--;
            }
            // The draft text on the current last message is copied onto the incoming message
            // before it replaces LastMessage, so a pending draft survives a new arrival.
            // LastMessage must not be null while IsDraft is true.
            if (IsDraft == true)
            {
                message.DraftText = LastMessage.DraftText;

                this.LastMessage = message;

            }
            else
            {


                this.LastMessage = message;
            }


            // Invoked with the message alone, so handlers receive count 1 and isTips true rather
            // than NoReadRecordCount.
            SetMessage?.Invoke(message);
        }

        /// <summary>
        /// 填充草稿
        /// </summary>
        /// <param name="strDraft"></param>
        public void FillDraft(string strDraft, DateTime time)
        {
            // Writes the draft and its time onto LastMessage in place, then notifies with count 0
            // and isTips false. The unread total is not touched.
            IsDraft = true;
            LastMessage.DraftText = strDraft;
            LastMessage.Time = time;
            SetMessage?.Invoke(LastMessage, 0, false);
        }

        /// <summary>
        /// 取消草稿
        /// </summary>
        public void CancelDraft()
        {
            // Clears the draft on LastMessage in place and notifies the same way FillDraft does;
            // LastMessage must not be null.
            IsDraft = false;
            LastMessage.DraftText = string.Empty;
            SetMessage?.Invoke(LastMessage, 0, false);
        }

        /// <summary>
        /// 设置会话的待处理标志
        /// </summary>
        public void SetFlag(Object source, bool isDelegate)
        {
            // SetAdmin runs first, so an admin conversation gets pinned as a side effect of any
            // flag change.
            SetAdmin();
            if (isDelegate)
            {
                // The bit is tested before OR or XOR because XOR toggles: clearing with XOR while
                // NeedDeal is off would turn it on. For example, Flag = IsStick|NeedDeal with
                // isDelegate false leaves IsStick.
                if ((Flag & TalkFlag.NeedDeal) != TalkFlag.NeedDeal)
                {
                    Flag = Flag | TalkFlag.NeedDeal;
                }
            }
            else
            {
                if ((Flag & TalkFlag.NeedDeal) == TalkFlag.NeedDeal)
                {
                    Flag = Flag ^ TalkFlag.NeedDeal;
                }
            }

            // Raised on every call with the requested state, whether or not a bit actually
            // changed.
            OnSetFlag?.Invoke(this, isDelegate);
        }

        /// <summary>
        /// Adds IsStick to any conversation that carries the Admin bit; it never removes a bit.
        /// </summary>
        private void SetAdmin()
        {
            if ((Flag).HasFlag(TalkFlag.Admin) && !(Flag).HasFlag(TalkFlag.IsStick))
            {
                Flag = Flag | TalkFlag.IsStick;
            }
        }
        /// <summary>
        /// 设置会话的置顶标志
        /// </summary>
        public void SetTop(Object source, bool isTop)
        {
            // SetAdmin adds IsStick before the branch, so SetTop(false) on an admin conversation
            // still ends with IsStick cleared. SetTop(true) leaves it set either way.
            SetAdmin();
            if (isTop)
            {
                if ((Flag & TalkFlag.IsStick) != TalkFlag.IsStick)
                {
                    Flag = Flag | TalkFlag.IsStick;
                }
            }
            else
            {
                if ((Flag & TalkFlag.IsStick) == TalkFlag.IsStick)
                {
                    Flag = Flag ^ TalkFlag.IsStick;
                }
            }

            OnSetTop?.Invoke(this, isTop);
        }

        /// <summary>
        /// 设置会话的免扰
        /// </summary>
        public void SetBreak(Object source, bool isBreak)
        {
            // Unlike SetFlag and SetTop, this does not call SetAdmin. It changes only the
            // DonItDisturb bit, using the same test-before-XOR guard.
            if (isBreak)
            {
                if ((Flag & TalkFlag.DonItDisturb) != TalkFlag.DonItDisturb)
                {
                    Flag = Flag | TalkFlag.DonItDisturb;
                }
            }
            else
            {
                if ((Flag & TalkFlag.DonItDisturb) == TalkFlag.DonItDisturb)
                {
                    Flag = Flag ^ TalkFlag.DonItDisturb;
                }
            }

            OnSetBreak?.Invoke(this, isBreak);
        }

        /// <summary>
        /// 会话图像
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// 未读聊天数量
        /// </summary>
        public int NoReadRecordCount { get; set; } = 0;

        /// <summary>
        /// 会话类型
        /// </summary>
        public TalkType ImType { get; set; } = TalkType.Person;

        /// <summary>
        /// 会话标志信息
        /// </summary>
        public TalkFlag Flag { get; set; } = TalkFlag.Normal;
        /// <summary>
        /// 会话唯一GUID标识
        /// </summary>
        public string TalkGuid { get; set; }
        /// <summary>
        /// 用户账户
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 是否有草稿
        /// </summary>
        public bool IsDraft { get; set; } = false;
        /// <summary>
        /// 用户职务
        /// </summary>
        public string UserDuties { get; set; }
        /// <summary>
        /// 最后一条消息
        /// </summary>
        public ImMessage LastMessage { get; set; }

        /// <summary>
        /// 是否正在群呼
        /// </summary>
        public bool IsGroupCall { get; set; } = false;

        /// <summary>
        /// CancelGroupCall resets this to an empty string.
        /// </summary>
        public string GroupCallMsgId { get; set; } = string.Empty;

        /// <summary>
        /// 是否点击取消群呼
        /// </summary>
        public bool IsClickCancelGroupCall { get; set; } = true;

        /// <summary>
        /// 是否添加
        /// </summary>
        public bool IsFocus { get; set; }

        /// <summary>
        /// 群成员的数量
        /// </summary>
        public int GroupMemberCount { get; set; } = 0;
         /// <summary>
         /// 未处理条目数
         /// </summary>
        public int HandleCount { get; set; } = 0;

        /// <summary>
        /// Starts null; nothing in this class assigns it.
        /// </summary>
        public ImMessage LastMessageGroupCall { get; set; }
    }
}
