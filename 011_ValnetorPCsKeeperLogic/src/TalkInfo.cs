/*
 * Holds the state of one conversation: who it is with, the unread count, the last message, a
 * draft, group-call state, and a TalkFlag bit set for pinned, do-not-disturb, needs-handling and
 * admin. Each action method first changes the fields and then raises its own event, so the list
 * item bound to this object can redraw. SetTop and SetBreak also hand the change to
 * MsgTopDonItDisturb. The draft and read methods use LastMessage directly, so it must be set
 * before FillDraft, CancelDraft, UpdateRead or a draft-preserving FillMessage runs.
 */
using System;
using Valnetor.PCsKeeper.Logic.IM;

namespace Valnetor.PCsKeeper.Logic
{
    /// <summary>
    /// 说话人
    /// </summary>
    [Serializable]
    public class TalkInfo
    {
        #region Variable
        /// <summary>
        /// 头像地址
        /// </summary>
        public string Image { get; set; } = string.Empty;
        /// <summary>
        /// 话题ID
        /// </summary>
        public string TalkGuid { get; set; } = string.Empty;

        /// <summary>新版的用户ID</summary>
        public string UserID { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public string UserDuties { get; set; } = string.Empty;

        /// <summary>
        /// Kept at or above 0 by the counting FillMessage overload, but the overload that takes a
        /// count adds any integer unchecked.
        /// </summary>
        public int NoReadRecordCount { get; set; } = 0;
        /// <summary>
        /// 最后一次消息
        /// </summary>
        public MessageInfo LastMessage { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        public TalkType IMType { get; set; } = TalkType.Person;
        /// <summary>
        /// 话题类型
        /// </summary>
        public TalkFlag Flag { get; set; } = TalkFlag.Normal;
        /// <summary>
        /// 焦点
        /// </summary>
        public bool IsFocus { get; set; }

        /// <summary>
        /// While true, each incoming message inherits the draft text of the previous last message.
        /// </summary>
        public bool IsDraft { get; set; } = false;

        public bool IsGroupCall { get; set; } = false;

        public string GroupCallMsgID { get; set; } = string.Empty;

        public bool IsClickCancelGroupCall { get; set; } = true;
        #endregion
        #region Event
        /// <summary>
        /// 设置标记事件
        /// </summary>
        public event FlagEventHandler OnSetFlag;
        /// <summary>
        /// 设置置顶事件
        /// </summary>
        public event TopEventHandler OnSetTop;
        /// <summary>
        /// Raised by SetUserName with the conversation passed in, which may differ from this
        /// instance.
        /// </summary>
        public event SetUserNameHandler OnSetUserName;
        /// <summary>
        /// 设置免打扰事件
        /// </summary>
        public event BreakEventHandler OnSetBreak;
        public event SetMessageEvevtHelper SetMessageEvent;
        public event SetMessageAndNoReadRecordCountEvevtHelper SetMessageAndNoReadRecordCount;

        #endregion
        #region  Constructed Method
        /// <summary>
        /// Assigns the same empty strings the property initializers already give.
        /// </summary>
        public TalkInfo()
        {
            UserName = string.Empty;
            UserDuties = string.Empty;
            UserID = string.Empty;
        }
        #endregion
        #region Delegate
        /// <summary>
        /// The second parameter carries the new do-not-disturb state, despite its name isTop.
        /// </summary>
        public delegate void BreakEventHandler(TalkInfo talkInfo, bool isTop);
        public delegate void FlagEventHandler(TalkInfo talkInfo, bool isFlag);
        public delegate void SetMessageAndNoReadRecordCountEvevtHelper(MessageInfo message, int intRecordCount, bool isTips);
        public delegate void SetMessageEvevtHelper(MessageInfo message, bool isTips);
        public delegate void SetUserNameHandler(TalkInfo talkInfo, string userName);
        public delegate void TopEventHandler(TalkInfo talkInfo, bool isTop);
        #endregion

        public MessageInfo LastMessageGroupCall { get; set; }
        /// <summary>
        /// 取消群召集
        /// </summary>
        public void CancelGroupCall()
        {
            this.IsGroupCall = false;
            this.IsClickCancelGroupCall = true;
            this.GroupCallMsgID = string.Empty;
            // The fields are reset before the event fires, so handlers already see the cleared
            // state.
            this.CancelGroupCallEvevt?.Invoke();
        }
        /// <summary>
        /// Raised by CancelGroupCall after the group-call fields have been reset.
        /// </summary>
        public delegate void CancelGroupCallEvevtHelper();
        public event CancelGroupCallEvevtHelper CancelGroupCallEvevt;
        #region Action Method

        public void SetUserName(TalkInfo talkInfo, string userName)
        {
            this.UserName = userName;
            // Only this instance's UserName changes; handlers receive the talkInfo argument as
            // given.
            this.OnSetUserName?.Invoke(talkInfo, userName);
        }

        /// <summary>
        /// 填充消息
        /// </summary>
        /// <param name="message">填充的消息</param>
        /// <param name="intNoReadRecordCount">要增加未读消息的数量</param>
        /// <param name="isTips">是否会自动跳转到消息</param>
        public void FillMessage(MessageInfo message, int intNoReadRecordCount, bool isTips = true)
        {
            // Adds the delta as given, and the event receives that delta rather than the new
            // total.
            this.NoReadRecordCount += intNoReadRecordCount;
            this.LastMessage = message;
            this.SetMessageAndNoReadRecordCount?.Invoke(message, intNoReadRecordCount, isTips);
        }

        /// <summary>
        /// 填充消息
        /// </summary>
        /// <param name="message">填充的消息</param>
        /// <param name="countAccumulate">true时阅读消息记录加1，false未读消息记录-1</param>
        public void FillMessage(MessageInfo message, bool countAccumulate = true)
        {
            //如果是启动后第一次加載，不在有消息進來，啟動後的消息檢查不在增加未讀消息，而交給主窗體的檢查功能，
            //待主窗體檢查完后，再把IsOneLoad設為false，以便后面的消息進來開始統計未讀消息
            if (!GlobaVariable.IsOneLoad && countAccumulate)
            {
                // While IsOneLoad is true, arriving messages don't raise the count, so a message
                // seen during startup is not counted twice.
                this.NoReadRecordCount++;
            }
            if (!countAccumulate && this.NoReadRecordCount > 0)
            {
                // Decrements never go below 0: a count of 0 with countAccumulate false stays 0.
                this.NoReadRecordCount--;
            }
            if (IsDraft)
            {
                // Copies the draft from the previous LastMessage onto the new message so the draft
                // stays shown; this needs LastMessage to be non-null.
                message.DraftText = LastMessage.DraftText;
                this.LastMessage = message;
            }
            else
            {
                this.LastMessage = message;
            }
            // This overload always passes true for isTips, while the draft methods pass false.
            this.SetMessageEvent?.Invoke(message, true);
        }
        /// <summary>
        /// 填充草稿箱
        /// </summary>
        public void FillDraft(string strDraft)
        {
            IsDraft = true;
            // Writes the draft into the current last message and raises the event with isTips
            // false.
            this.LastMessage.DraftText = strDraft;
            this.SetMessageEvent?.Invoke(LastMessage,false);
        }
        /// <summary>
        /// 设置草稿箱为空
        /// </summary>
        public void CancelDraft()
        {
            IsDraft = false;
            this.LastMessage.DraftText = string.Empty;
            this.SetMessageEvent?.Invoke(LastMessage, false);
        }

        public void UpdateRead()
        {
            // Sends a read notice for LastMessage through SingleBiz.
            new SingleBiz().SendSingleChatDoneToSocket(LastMessage, this, true);
        }
        /// <summary>
        /// 设置委派待办
        /// </summary>
        public void SetFlag(object source, bool isDelegate)
        {
            // Every flag setter first calls SetAdmin, so an Admin conversation has IsStick set
            // again before the requested change is applied.
            SetAdmin();
            if (isDelegate)
            {
                // Each bit is set only if it is missing and cleared only if it is present, so the
                // XOR below always clears the bit and never sets it.
                if ((this.Flag & TalkFlag.NeedDeal) != TalkFlag.NeedDeal)
                {
                    this.Flag |= TalkFlag.NeedDeal;
                }
            }
            else
            {
                if ((this.Flag & TalkFlag.NeedDeal) == TalkFlag.NeedDeal)
                {
                    // Clears NeedDeal: for Flag = IsStick|NeedDeal, the XOR leaves IsStick alone.
                    this.Flag = this.Flag ^= TalkFlag.NeedDeal;
                }
            }
            // Handlers receive the value that was requested, not whether Flag actually changed.
            this.OnSetFlag?.Invoke(this, isDelegate);
        }

        /// <summary>
        /// 设置默认会话不允许取消置顶
        /// </summary>
        private void SetAdmin()
        {
            if ((this.Flag & TalkFlag.Admin) == TalkFlag.Admin)
            {
                if ((this.Flag & TalkFlag.IsStick) != TalkFlag.IsStick)
                {
                    this.Flag |= TalkFlag.IsStick;
                }
            }
        }

        /// <summary>
        /// 设置置顶
        /// </summary>
        public void SetTop(object source, bool isTop)
        {
            SetAdmin();
            if (isTop)
            {
                if ((this.Flag & TalkFlag.IsStick) != TalkFlag.IsStick)
                {
                    this.Flag |= TalkFlag.IsStick;
                }
            }
            else
            {
                if ((this.Flag & TalkFlag.IsStick) == TalkFlag.IsStick)
                {
                    this.Flag = this.Flag ^= TalkFlag.IsStick;
                }
            }
            this.OnSetTop?.Invoke(this, isTop);
            // Runs after the event, handing the new pin state to MsgTopDonItDisturb.
            MsgTopDonItDisturb.SetTop(this, isTop);
        }
        /// <summary>
        /// 设置免打扰
        /// </summary>
        public void SetBreak(object source, bool isBreak)
        {
            SetAdmin();
            if (isBreak)
            {
                if ((this.Flag & TalkFlag.DonItDisturb) != TalkFlag.DonItDisturb)
                {
                    this.Flag |= TalkFlag.DonItDisturb;
                }
            }
            else
            {
                if ((this.Flag & TalkFlag.DonItDisturb) == TalkFlag.DonItDisturb)
                {
                    this.Flag = this.Flag ^= TalkFlag.DonItDisturb;
                }
            }
            this.OnSetBreak?.Invoke(this, isBreak);
            // Runs after the event, handing the new do-not-disturb state to MsgTopDonItDisturb.
            MsgTopDonItDisturb.SetDonItDisturb(this, isBreak);
        } 
        #endregion
    }
}
