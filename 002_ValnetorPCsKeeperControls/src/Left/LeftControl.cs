/*
 * Keeps the left-hand column of the chat window. Each conversation is a SingleTalkControl row in
 * FlConversationBox. A search panel takes that list's place when a keyword is entered, and a
 * custom scroll bar is driven by a global mouse hook. Handlers wired in the constructor and in the
 * Load handler find a row by the control name "SingleTalkControl_" plus the user or group ID.
 * _ListUser records the IDs already shown so LoadRows never adds a second row for one ID. After
 * rows change, SoftConversation reorders them on a background task and LoadMyScrollBar resizes the
 * slider; many handlers run off the UI thread, so UI changes go through _TH or Invoke.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Language.Controls.Left;
using Valnetor.PCsKeeper.Logic;
using static Valnetor.PCsKeeper.Logic.Config;
using Valnetor.PCsKeeper.Logic.Customontrol.Left;
using Valnetor.PCsKeeper.Logic.IM;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Logic.Win32;
using LanguageEntity = Valnetor.PCsKeeper.Language;
using PublicEntity = Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public;
using LogicEntity = Valnetor.PCsKeeper.Logic;

#endregion

namespace Valnetor.PCsKeeper.Controls.Left
{
    /// <summary>
    /// LoadRows names each row from its TalkInfo.UserID. Lookups here match either that name or
    /// Info.UserID, so the two must stay in step. Every loop casts the children of
    /// FlConversationBox to SingleTalkControl, so that panel must hold nothing else or the cast
    /// throws InvalidCastException.
    /// </summary>
    public class LeftControl : UserControl
    {
        #region 属性

        /// <summary>
        /// 滚动条值
        /// </summary>
        private double ScrollBaH;

        /// <summary>
        /// 左侧会话面板的高度
        /// </summary>
        private double PanelShowH = 0;

        /// <summary>
        /// 左侧会话容器的高度
        /// </summary>
        private double PanelLayoutH = 0;

        /// <summary>
        /// 左侧会话容器的真是高度
        /// </summary>
        private double PanelLayoutDRH = 0;

        /// <summary>
        /// 滚动条比率
        /// </summary>
        private double SbrScale = 0;

        /// <summary>
        /// 滚动条高度
        /// </summary>
        private double SBrHeight = 0;

        /// <summary>
        /// 是不是会话列表状态
        /// </summary>
        private bool _IsConversationListState = true;

        /// <summary>
        /// 是不是显示右展示菜单
        /// </summary>
        public bool IsShowRightMenu = false;

        /// <summary>
        /// 会话列表
        /// </summary>
        Dictionary<string, string> _ListUser = new Dictionary<string, string>();

        //自定义多线程方法集合
        private PublicEntity.ThreadEntrustment _TH { get; set; }

        /// <summary>
        /// 左侧操作栏多语言包
        /// </summary>
        private LanguageEntity.Controls.Left.LeftControl _language { get; set; }

        /// <summary>
        /// 通讯录页面
        /// </summary>
        internal static Contact Contact { get; set; }

        /// <summary>
        /// 当前搜索关键词
        /// </summary>
        private string Keyword { get; set; }

        /// <summary>
        /// 右键菜单
        /// </summary>
        private RightMenu _RightMenu { get; set; }

        #endregion

        #region 事件

        /// <summary>
        /// Signature for the row-click notification; the TalkInfo is the clicked row's data.
        /// </summary>
        public delegate void OnSingleTalkClickEventHandler(object sourse, TalkInfo info);
        /// <summary>
        /// Raised from inside a TaskEx.Run task in SingleTalkControl_OnSingleTalkClick, so
        /// subscribers are not on the UI thread when it fires.
        /// </summary>
        public event OnSingleTalkClickEventHandler OnSingleTalkClick;

        /// <summary>
        /// Signature for handing a picked member list to the owner together with a HeadType.
        /// </summary>
        public delegate void OnGropUserChangeEventHelper(List<string> listUser, HeadType headType);
        /// <summary>
        /// Raised with HeadType.Add when the contact picker returns in Group mode; like the click
        /// event, it fires from a background task.
        /// </summary>
        public event OnGropUserChangeEventHelper OnGropUserChange;
        #endregion 事件

        #region 基础功能
        /// <summary>
        /// Win32 HideCaret from user32; NoDataTip_MouseDown calls it so the read-only tip box shows
        /// no text cursor when clicked.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern bool HideCaret(IntPtr hWnd);
        /// <summary>
        /// Wires this control to the events raised elsewhere. These handlers stay attached for the
        /// life of the control, and several of them are called from non-UI threads.
        /// </summary>
        public LeftControl()
        {
            //自定义线程类赋值
            _TH = new PublicEntity.ThreadEntrustment(this);
            // _TH is assigned before this call because searchPanelControlObj_SizeChanged, which
            // InitializeComponent hooks up, uses _TH and may fire while the auto-sized search
            // panel is laid out.
            InitializeComponent();
            // _language supplies the draft label and the delete-confirmation texts; LoadRows
            // checks it for null before use.
            _language = LanguageEntity.LanguageLogic.GetLanguage<LanguageEntity.Controls.Left.LeftControl>();
            PanelScrollBar.Scroll += PanelScrollBar_Scroll;
            searchPanelControlObj.OnClickFlowContentEvent += OnClickFlowContentEvent;
            // Incoming messages and completed forwards either update an existing row or create
            // one.
            Left_load.ReceiveMessages += Left_load_ReceiveMessages;
            Left_load.ForwardMessageCompleted += new Action<string, MessageInfo>(Left_load_ForwardSuccessCompletedAction);
            GroupBiz.DeleteConversationEvent += new Action<object, string>(GroupBiz_DeleteConversationEvent);
            RemindBiz.ReceivedRemindEvent += new Action<string, DateTime>(RemindBiz_ReceivedRemindEvent);
            ConversationBiz.ClearUnReadNumberEvent += ConversationBiz_ClearUnReadNumberEvent;
            // Lets other code request a re-sort of the list through SoftConversation.
            Main_Load.SetLeftSoftConversation += SetLeftSoftConversationFun;
            // UpdateTip_SaveConversationEvent saves every row through ExitClose and then reports
            // true.
            UpdateTip.SaveConversationEvent += UpdateTip_SaveConversationEvent;
        }

        /// <summary>
        /// 提示窗口点击OK后还有会话记录的处理
        /// </summary>
        /// <returns></returns>
        private bool UpdateTip_SaveConversationEvent()
        {
            // Save happens before the true result is returned, so the caller sees the list already
            // written.
            ExitClose();
            return true;
        }

        /// <summary>
        /// 消除未读消息
        /// </summary>
        private void ConversationBiz_ClearUnReadNumberEvent(string userId)
        {
            // Scans every row without stopping at the first match; LoadRows keeps IDs unique, so
            // at most one row is cleared.
            for (int i = 0; i < FlConversationBox.Controls.Count; i++)
            {
                SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                if (c.Name == "SingleTalkControl_" + userId)
                {
                    c.ClearUnReadNumber();
                }
            }
        }

        /// <summary>
        /// 收到通知消息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="time"></param>
        private void RemindBiz_ReceivedRemindEvent(string type, DateTime time)
        {
            // Puts a reminder into the first row whose IMType carries the Remind flag. If no such
            // row is listed, the reminder is not shown here.
            for (int i = 0; i < FlConversationBox.Controls.Count; i++)
            {
                SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];

                // TalkType is tested bitwise, so a row counts as a reminder row when Remind is one
                // of its flags, even if other flags are set.
                if ((LogicEntity.TalkType.Remind & c.Info.IMType) == LogicEntity.TalkType.Remind)
                {
                    // The reminder type string becomes both the content and the preview tip. The
                    // true argument is the same flag Left_load_ReceiveMessages passes as
                    // countAccumulate.
                    c.Info.FillMessage(new MessageInfo
                    {
                        Content = type,
                        TipsText = type,
                        Time = time
                    }, true);
                    break;
                }
            }
        }

        /// <summary>
        /// 删除群
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="groupId"></param>
        private void GroupBiz_DeleteConversationEvent(object sender, string groupId)
        {
            // A group that has no row is ignored, which also makes a repeated delete event
            // harmless.
            if (!_ListUser.ContainsKey(groupId))
                return;
            // RemoveUserConversation removes the row and re-sorts, but it leaves _ListUser
            // untouched, so the next line must drop the ID or LoadRows would refuse to show that
            // group again.
            this.RemoveUserConversation(groupId);
            _ListUser.Remove(groupId);
            // Moves focus to the top remaining row; nothing happens if the list is now empty.
            this.ShowOneUser();
        }

        /// <summary>
        /// 删除会话
        /// </summary>
        /// <param name="strUserID"></param>
        public void RemoveUserConversation(string strUserID)
        {
            // Removes the row through DeleteConversation(string), which touches neither _ListUser
            // nor the stored conversation list. Callers must clear _ListUser themselves.
            DeleteConversation(strUserID);
            SoftConversation();
        }


        /// <summary>
        /// Creates the native window handle only if none exists yet.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!IsHandleCreated)
                try
                {
                    try
                    {
                        // Any exception from base.CreateHandle is discarded here. The finally
                        // block then calls RecreateHandle if no handle resulted; an exception from
                        // that second attempt is not caught.
                        base.CreateHandle();
                    }
                    catch (Exception exception)
                    {
                    }
                }
                finally
                {
                    if (!IsHandleCreated)
                        RecreateHandle();
                }
        }


        ///// <summary>
        ///// 展示消息
        ///// </summary>
        ///// <param name="userID"></param>
        ///// <param name="messageInfo"></param>
        ///// <param name="iMType"></param>
        ///// <param name="countAccumulate"></param>
        void Left_load_ReceiveMessages(string userID, MessageInfo messageInfo, LogicEntity.TalkType iMType, bool countAccumulate)
        {
            // When no row carries this user's name, a TalkInfo is fetched from Left_load and a row
            // is built with sorting. The TalkInfo's unread count is zeroed only after LoadRows has
            // copied it into the new row.
            if (!this.FlConversationBox.Controls.ContainsKey("SingleTalkControl_" + userID))
            {
                var talkInfo = new TalkInfo();
                var bolReturn = this.IsSelectUser(userID, ref talkInfo, messageInfo);
                if (!bolReturn)
                {
                    // GeTalkInfo may return null, in which case no row is created.
                    talkInfo = Left_load.GeTalkInfo(userID, iMType);
                    if (talkInfo != null)
                    {
                        this.LoadRows(talkInfo);
                        talkInfo.NoReadRecordCount = 0;
                    }
                }
            }
            // The message lands in the matching row. If GeTalkInfo gave nothing above, no row
            // matches and the message does not appear in the list.
            for (int i = 0; i < FlConversationBox.Controls.Count; i++)
            {
                SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                if (c.Name == "SingleTalkControl_" + userID)
                {
                    c.Info.FillMessage(messageInfo, countAccumulate);
                    break;
                }
            }
        }
        ///// -----------------------------------------------------------------
        /////消息展示部分
        ///// -----------------------------------------------------------------

        #region "消息展示部分"

        /// <summary>
        /// 清除文本
        /// </summary>
        /// <param name="info"></param>
        private void OnClickFlowContentEvent(TalkInfo info, Entity.IM.SearchDataType type)
        {
            // Clearing the search text first makes the search control hand the view back to the
            // conversation list.
            this.ConsearchControl.ClearSearchText();

            // A group hit whose conversation is not in the list is added as a group.
            this.ShowUserMsgWindow(info.UserID, info.IMType == LogicEntity.TalkType.Group ? LogicEntity.TalkType.Group : LogicEntity.TalkType.User);

            // For a chat-record hit, the global flag is set before the right pane is asked to jump
            // to that record, using the row that ShowUserMsgWindow just focused or created.
            if (type == Entity.IM.SearchDataType.ChatRecord)
            {
                GlobaVariable.IsLoadChatRecordShow = true;

                for (int i = 0; i < FlConversationBox.Controls.Count; i++)
                {
                    SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];

                    // There is no break, so the right window is requested once per matching row;
                    // unique IDs make that one request.
                    if (c.Name == "SingleTalkControl_" + info.UserID)
                    {
                        Main_Load.ShowRightWindowFun(Entity.IM.EventType.locationChatRecord, c.Info);
                    }
                }
            }

        }
        /// <summary>
        /// 保存回话信息
        /// </summary>
        public void ExitClose()
        {
            // Collects every row's TalkInfo in current display order and detaches each row with
            // RemoveCurretObject. The list is then written through Left_load.SavaDataToXml. The
            // rows themselves stay in FlConversationBox and in _ListUser.
            var listTalk = new List<TalkInfo>();
            for (int i = 0; i < FlConversationBox.Controls.Count; i++)
            {
                SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                listTalk.Add(c.Info);
                c.RemoveCurretObject();
            }
            Left_load.SavaDataToXml(listTalk);
        }

        /// <summary>
        /// 添加一个会话窗口
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="iMType"></param>
        public void AddUserMsgWindow(string userID, LogicEntity.TalkType iMType, bool ischenkWindow = true)
        {
            // Builds the row from Left_load's TalkInfo. With ischenkWindow true, it also scrolls
            // to the top and focuses the row through ShowUserMsgWindow. A null TalkInfo makes the
            // whole call do nothing.
            var talkInfo = Left_load.GeTalkInfo(userID, iMType);
            if (talkInfo != null)
            {
                this.LoadRows(talkInfo);
                if (ischenkWindow)
                {
                    // The scroll value is set on the UI thread because this method is reached from
                    // background tasks such as OpenWinodw and SingleTalkControl_OnSingleTalkClick.
                    if (this.PanelScrollBar.InvokeRequired)
                    {
                        this.PanelScrollBar.Invoke(new Action(() =>
                        {
                            this.PanelScrollBar.Value = 0;
                        }));
                    }
                    else
                    {
                        this.PanelScrollBar.Value = 0;
                    }

                    this.ShowUserMsgWindow(userID);
                }

                // Registers the conversation with ConversationBiz; a Group IMType is stored as
                // CvsaType.Group, and every other type as Person.
                new ConversationBiz().AddConversation(new ApiConversation
                {
                    CvsaID = talkInfo.UserID,
                    CvsaName = talkInfo.UserName,
                    CvsaType = talkInfo.IMType == LogicEntity.TalkType.Group ? Entity.API.Response.CvsaType.Group : Entity.API.Response.CvsaType.Person,
                    LocalUrl = talkInfo.Image
                });
            }
        }

        /// <summary>
        /// 展示消息窗口
        /// </summary>
        public void ShowOneUser()
        {
            // Focuses the row at index 0, which after SoftConversation is the row with the largest
            // Index; an empty list is left alone.
            if (this.FlConversationBox.Controls.Count > 0)
            {
                SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[0];
                this.ShowUserMsgWindow(c.Info.UserID);
            }
        }
        /// <summary>
        /// 移除一个会话窗口
        /// </summary>
        /// <param name="userID"></param>
        public void RemoveUserMsgWindow(string userID)
        {
            // Switches back to the conversation list, resetting the scroll, before removing any
            // row with this name.
            this.ShoworHidePanl(true);
            for (int i = 0; i < FlConversationBox.Controls.Count; i++)
            {
                SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                if (c.Name == "SingleTalkControl_" + userID)
                {
                    // Each matching row is detached first and then removed from the Controls
                    // collection directly, not through _TH. Unlike DeleteConversation(TalkInfo),
                    // the stored conversation in ConversationBiz is not deleted.
                    c.RemoveCurretObject();
                    FlConversationBox.Controls.Remove(c);
                }
            }

            // _ListUser is locked here, in LoadRows and in DeleteConversation because rows are
            // added from several concurrent tasks, such as those LoadleftList starts.
            lock (_ListUser)
            {
                if (_ListUser.ContainsKey(userID))
                {
                    _ListUser.Remove(userID);
                }
            }

            // Re-sorts and resizes the list once the row is gone.
            SoftConversation();
        }
        /// <summary>
        /// 设置焦点
        /// </summary>
        /// <param name="userID"></param>
        public void ShowUserMsgWindow(string userID, LogicEntity.TalkType iMType = LogicEntity.TalkType.User)
        {
            // Shows the list view and snapshots all rows. Then it clears the current mark from
            // every current row and marks the rows for userID as current, simulating a click on
            // each. If no row exists, it calls AddUserMsgWindow with iMType, which defaults to
            // User.
            ShoworHidePanl(true);
            var lastList = new List<SingleTalkControl>();
            Control currentObject = new Control();
            for (int i = 0; i < FlConversationBox.Controls.Count; i++)
            {
                SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                lastList.Add(c);
                if (c.Name == "SingleTalkControl_" + userID)
                {
                    currentObject = c;
                }
            }

            // Clearing every current row first leaves at most the target row highlighted
            // afterwards.
            var listTalk = lastList.Where(c => c.IsCurrent).ToList();
            for (int i = 0; i < listTalk.Count; i++) { listTalk[i].SetLostCurrent(); }

            listTalk = lastList.Where(c => c.Info.UserID == userID).ToList();
            if (listTalk.Count == 0)
            {
                // AddUserMsgWindow loads the row and, with its default ischenkWindow of true,
                // calls back into this method, which then finds the new row and focuses it.
                this.AddUserMsgWindow(userID, iMType);
            }
            else
            {
                for (int i = 0; i < listTalk.Count; i++)
                {
                    listTalk[i].SetCurrent();
                    listTalk[i].SingleTalkControl_Click();
                }

                // Re-sorting happens only on the existing-row path; the add path sorts inside
                // LoadRows.
                SoftConversation();
            }
        }
        #endregion

        ///// <summary>
        ///// 设置左侧基础参数
        ///// </summary>
        ///// <param name="IsShow"></param>
        private void LoadMyScrollBar(bool IsShow)
        {
            //滚动条高度
            ScrollBaH = this.PanelScrollBar.Height;
            //会话列表高度或者查询面板列表高度
            if (this._IsConversationListState)
            {
                // PanelShowH comes from whichever panel is showing, and the wheel handler converts
                // wheel deltas to a percentage against it. PanelLayout.DisplayRectangle.Height is
                // the scrollable content height, so SbrScale is the visible fraction of the
                // content.
                this.PanelShowH = this.FlConversationBox.Height;
            }
            else
            {
                this.PanelShowH = this.PlSearchBox.Height;
            }
            //容器的高度
            this.PanelLayoutH = this.PanelLayout.Height;
            //会话内容的真实高度
            this.PanelLayoutDRH = this.PanelLayout.DisplayRectangle.Height;
            //滚动条比率
            this.SbrScale = this.PanelLayoutH / this.PanelLayoutDRH;
            //滚动条高度
            this.SBrHeight = Math.Floor(this.ScrollBaH * this.SbrScale);
            // The slider is capped at the bar height minus 100. Example: bar 452, container 452,
            // content 20 rows × 64 = 1280 gives scale 0.353 and a slider of floor(159.6) = 159.
            // Content no taller than the container gives scale 1, a height of 452, and the cap
            // brings it to 352.
            if (this.SBrHeight > this.ScrollBaH - 100)
            {
                this.SBrHeight = this.ScrollBaH - 100;
            }

            // SliderHeight is set on the UI thread because LoadMyScrollBar is reached from
            // background tasks such as SoftConversation.
            if (this.PanelScrollBar.InvokeRequired)
            {
                this.PanelScrollBar.Invoke(new Action(() =>
                {
                    this.PanelScrollBar.SliderHeight = (int)(this.SBrHeight);
                }));
            }
            else
            {
                this.PanelScrollBar.SliderHeight = (int)(this.SBrHeight);
            }
            // Each call in this class passes false, so a recalculation hides the bar; the mouse
            // hook shows it again when the cursor moves over the list.
            _TH.SetControlVisibleandEnabled(this.PanelScrollBar, IsShow);
        }

        /// <summary>
        /// 滚动事件
        /// </summary>
        void PanelScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (GlobaVariable.IsShowOrganization == false)
            {
                // Value is read as a 0–100 percentage of the hidden content height. Example: Value
                // 50, content 1280 and container 452 give floor(50 × 828 / 100) = 414, so the
                // panel scrolls 414 pixels down. Nothing scrolls while the organization view is
                // shown.
                this.PanelLayout.AutoScrollPosition = new Point(0, (int)Math.Floor((double)this.PanelScrollBar.Value * (this.PanelLayoutDRH - this.PanelLayoutH) / 100));
            }
        }

        /// <summary>
        /// 搜索事件
        /// </summary>
        void SearchControl1_OnTxtSearchEnter(object sender, string keyword)
        {
            // Runs SearchBiz.Search on the calling thread. When all four result lists are empty,
            // the no-data tip is shown and the view is not switched. Otherwise the search panel
            // replaces the list and is filled with the results.
            this.Keyword = keyword;
            var searchBiz = new SearchBiz();
            var data = searchBiz.Search(keyword);
            if (data.SearchUser.Count == 0 && data.ChatRecord.Count == 0 && data.GroupAndMember.Count == 0 && data.SearchConversation.Count == 0)
            {
                ShowSearchNoData(keyword);
            }
            else
            {
                // Switching first sets _IsConversationListState to false, so the LoadMyScrollBar
                // call below measures the search box.
                this.ShoworHidePanl(false);

                searchPanelControlObj.Init(keyword, data);

                _TH.SetControlVisibleandEnabled(this.NoDataTip, false);
            }

            // In the no-data case the state flag is unchanged, so the slider is computed from the
            // conversation list.
            this.LoadMyScrollBar(false);
        }

        /// <summary>
        /// 展示搜索无数据
        /// </summary>
        private void ShowSearchNoData(string keyword)
        {
            // Shows the tip and hides the search panel, the conversation list and the search box,
            // so only the tip remains under the search bar.
            _TH.SetControlVisibleandEnabled(this.NoDataTip, true);
            //防止搜索内容过长影响界面美观所加的截取
            keyword = (keyword.Length > 20 ? keyword.Substring(0, 20) + "..." : keyword);

            // Uses the keyword after truncation: a 25-character keyword shows its first 20
            // characters followed by "..." (23 in all).
            _TH.SetTextBoxText(this.NoDataTip, "搜索不到关于“" + keyword + "”的信息");
            // Moves the tip to (10, 70) inside this control, below the 48-pixel search bar.
            _TH.SetControlLocation(this.NoDataTip, new Point(10, 70));
            _TH.SetControlVisibleandEnabled(this.searchPanelControlObj, false);
            _TH.SetControlVisibleandEnabled(this.FlConversationBox, false);
            _TH.SetControlVisibleandEnabled(this.PlSearchBox, false);
        }

        //-----------------------------------------------------------------
        //初始化加载
        //-----------------------------------------------------------------

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void LeftControl_Load(object sender, EventArgs e)
        {
            // These subscriptions happen at Load rather than in the constructor. The global mouse
            // hook begins driving scrolling and the right-click menu from this point.
            this.ConsearchControl.OnTxtSearchEnter += SearchControl1_OnTxtSearchEnter;
            HooKHelper.OnMouseActivity += HooKHelper_OnMouseActivity;
            this.ConsearchControl.OnClearKeyword += ConsearchControl_OnClearKeyword;
            Main_Load.AddMsgIm += Main_Load_AddMsgIm;
            Main_Load.OnUpdateGropName += Main_Load_OnUpdateGropName;
            // When the start form is shown, neither background load runs. _RightMenu and Contact
            // then stay null, so the right-click menu does nothing.
            if (!GlobaVariable.IsShowStartFrom)
            {
                //此线程加载历史对话，并将历史对话展示
                Thread myNewThread = new Thread(new ParameterizedThreadStart(this.LoadleftList));
                // Background threads do not keep the process alive. Both threads are started
                // through Main_Load.ThreadHelp, and LoadleftList later passes its parameter back
                // to StopThred.
                myNewThread.IsBackground = true;
                myNewThread.Priority = ThreadPriority.Highest;
                Main_Load.ThreadHelp.StartThread(myNewThread);
                //此线程只是为了初始化联系人，
                Thread myNewThread2 = new Thread(new ParameterizedThreadStart(this.Loadorganization));
                myNewThread2.IsBackground = true;
                myNewThread2.Priority = ThreadPriority.Highest;
                Main_Load.ThreadHelp.StartThread(myNewThread2);
            }
        }

        /// <summary>
        /// Renames the first row whose name matches the group ID through TalkInfo.SetUserName; a
        /// group with no row is ignored.
        /// </summary>
        private void Main_Load_OnUpdateGropName(string strGropID, string strGropName)
        {
            for (int i = 0; i < FlConversationBox.Controls.Count; i++)
            {
                SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                if (c.Name == "SingleTalkControl_" + strGropID)
                {
                    TalkInfo talkInfo = c.Info;
                    talkInfo.SetUserName(talkInfo, strGropName);
                    break;
                }
            }
        }

        /// <summary>
        /// 当有消息接收过来时
        /// </summary>
        /// <param name="strUid">用户类型</param> 
        /// <param name="message">消息</param> 
        /// <param name="intMessageTotal">消息数量</param>
        /// <returns></returns>
        private TalkInfo Main_Load_AddMsgIm(string strUid, ApiMessage message, LogicEntity.TalkType talkType, int intMessageTotal, bool isDisplayBubble = true)
        {
            // Newlines are replaced with spaces on the caller's ApiMessage object itself, before
            // the preview tip is built from it.
            message.Msg = message.Msg.Replace("\n", " ");
            // IsRead falls back to 1 when the API leaves it null, and the time comes from parsing
            // message.Utc as a string through TimeStampHelper.
            var _MassageInfo = new LogicEntity.MessageInfo
            {
                MsgID = message.Id,
                IsRead = message.IsRead ?? 1,
                Content = message.Msg,
                Length = message.Length,
                LocalFilePath = message.LocalUrl,
                MsgType = message.Type,
                Receiver = message.ReceiverUid,
                Sender = message.Uid,
                TipsText = LogicEntity.Common.CommonBiz.GetTipsText(message.Msg, (int)message.Type),
                Follow = message.Follow,
                Time = PublicEntity.TimeStampHelper.ConvertStringToDateTime(message.Utc.ToString())
            };

            var talkInfo = new TalkInfo();
            // An existing row receives the message here, with isDisplayBubble passed on. Otherwise
            // a row is built without sorting and the TalkInfo's unread count is zeroed after
            // LoadRows has copied it.
            var bolReturn = this.IsSelectUser(strUid, ref talkInfo, _MassageInfo, isDisplayBubble);
            if (!bolReturn)
            {
                talkInfo = Left_load.GeTalkInfo(strUid, talkType);
                if (talkInfo != null)
                {
                    this.LoadRows(talkInfo, false);
                    talkInfo.NoReadRecordCount = 0;
                }
            }

            // A group message flagged GroupInfoChange renames the conversation when the message's
            // group ID matches it.
            if (talkInfo != null && talkType == LogicEntity.TalkType.Group && message.GroupInfoChange && talkInfo.UserID == message.GroupId)
                talkInfo.UserName = message.GroupName;

            // Example: for an existing row with isDisplayBubble true and intMessageTotal 3,
            // FillMessage gets 2. For a new row it gets 3, and a total of 0 skips the call.
            if (intMessageTotal >= 1)
            {
                // An existing row has already counted this message in IsSelectUser.
                talkInfo.FillMessage(_MassageInfo, bolReturn && isDisplayBubble ? intMessageTotal - 1 : intMessageTotal, true);
            }
            // Returns the TalkInfo the message went into, or null when neither a row nor Left_load
            // supplied one.
            return talkInfo;
        }


        /// <summary>
        /// 判断该会话是不是存在于已显示的列表
        /// </summary>
        /// <param name="strUid"></param>
        /// <returns></returns>
        private bool IsSelectUser(string strUid, ref TalkInfo talk, MessageInfo massageInfo, bool isDisplayBubble = true)
        {
            // Besides reporting whether a row exists, this fills the message into that row and
            // points talk at the row's TalkInfo. When no row matches, talk keeps the caller's
            // value and false is returned.
            bool bolReturn = false;
            for (int i = 0; i < FlConversationBox.Controls.Count; i++)
            {
                SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                if (c.Name == "SingleTalkControl_" + strUid)
                {
                    bolReturn = true;
                    c.Info.FillMessage(massageInfo, isDisplayBubble);
                    talk = c.Info;
                    break;
                }
            }
            return bolReturn;
        }

        /// <summary>
        /// 加载联系人
        /// </summary>
        /// <param name="objID"></param>
        private void Loadorganization(object objID)
        {
            // Runs on a background thread and builds the shared static Contact window, kept out of
            // the taskbar, whose selections go to Organization_SelectOrganizaion.
            Contact = new Contact();
            Contact.IsShowInTaskbar = false;
            Contact.SelectOrganizaion += new Contact.SelectOrganizaionEventHelper(this.Organization_SelectOrganizaion);
            Contact.ShowForm(false, OpenOrganizationType.Seach);
            // The search control is enabled only after Contact exists.
            this.ConsearchControl.EnendControl(true);
            // _RightMenu exists only from this point, so right-clicks and the hook's menu-closing
            // code do nothing before it.
            this._RightMenu = new RightMenu();
            this._RightMenu.OnUserClilck += _RightMenu_OnUserClilck;
        }


        /// <summary>
        /// 搜索框清除文本事件
        /// </summary>
        private void ConsearchControl_OnClearKeyword(object sender, EventArgs e)
        {
            // Clearing the keyword returns to the conversation list with the scroll reset, then
            // recomputes the slider for the list.
            this.ShoworHidePanl(true);

            this.LoadMyScrollBar(false);
        }

        /// <summary>
        /// 加载已有的列表内容
        /// </summary>
        /// <param name="objID"></param>
        private void LoadleftList(object objID)
        {
            // Starts one task per stored TalkInfo, each calling LoadRows without sorting, so rows
            // arrive in no fixed order. The _ListUser lock makes their bodies run one at a time.
            this.ShoworHidePanl(true);
            var intHight = 0;
            var intCount = 0;
            foreach (var talk in Main_Load._ListData)
            {
                TaskEx.Run(() =>
                {
                    this.LoadRows(talk, false);
                    intHight += 64;
                    Interlocked.Increment(ref intCount);
                });
            }

            // Polls every 10 ms until every task has counted itself in, then sorts once and tells
            // ThreadHelp this thread is done.
            while (intCount != Main_Load._ListData.Count)
            {
                Thread.Sleep(10);
            }
            this.SoftConversation();
            Main_Load.ThreadHelp.StopThred(objID);
        }

        /// <summary>
        /// 重新排序左侧
        /// </summary>
        private void SetLeftSoftConversationFun()
        {
            // Handler for Main_Load.SetLeftSoftConversation.
            this.SoftConversation();
        }

        ///// <summary>
        ///// 鼠标滚动事件
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        void HooKHelper_OnMouseActivity(object sender, MouseEventArgs e)
        {
            //判断会话列表部分
            if (!GlobaVariable.IsShowOrganization)
            {
                // The hook reports screen coordinates, so the test rectangle is PanelLayout's
                // scrollable display area converted to screen coordinates and cut to the list's
                // width.
                var rec = PanelLayout.RectangleToScreen(PanelLayout.DisplayRectangle);
                rec.Width = FlConversationBox.Width;
                bool isContains = FormHelper.ISContains(rec, e.X, e.Y);
                // Wheel over the list: the current percentage is turned into pixels of PanelShowH,
                // the delta is subtracted, and the result goes back to a percent clamped to 0–100.
                // Example: Value 50, height 1280 and one notch up (Delta 120) give 520 pixels,
                // which is 40.625%, and GetInt turns that into 39.
                if (e.Delta != 0 && e.Button == MouseButtons.None)
                {
                    if (isContains)
                    {
                        var realValue = PanelScrollBar.Value / 100d * PanelShowH - e.Delta;
                        var doubleValue = realValue / PanelShowH * 100;
                        if (doubleValue > 100)
                        {
                            doubleValue = 100;
                        }
                        if (doubleValue < 0)
                        {
                            doubleValue = 0;
                        }
                        if (PanelScrollBar.InvokeRequired)
                        {
                            PanelScrollBar.Invoke(new Action(() =>
                            {
                                PanelScrollBar.Value = GetInt(doubleValue, e.Delta);
                            }));
                        }
                        else
                        {
                            PanelScrollBar.Value = GetInt(doubleValue, e.Delta);
                        }
                    }
                }
                else if (e.Delta == 0 && e.Button == MouseButtons.None)
                {
                    _TH.SetControlVisibleandEnabled(PanelScrollBar, isContains);
                }
            }

            // An open right-click menu closes when the mouse leaves the list area or the wheel
            // turns inside it. Both cases also reset GlobaVariable.IsSingleTalkClick. This check
            // runs even while the organization view is shown.
            if (this.IsShowRightMenu && _RightMenu != null)
            {
                var rec = PanelLayout.RectangleToScreen(PanelLayout.DisplayRectangle);
                rec.Width = FlConversationBox.Width;
                if (!FormHelper.ISContains(rec, e.X, e.Y))
                {
                    this.IsShowRightMenu = false;
                    this._RightMenu.ShowForm(false);
                    GlobaVariable.IsSingleTalkClick = false;
                }
                else if (e.Delta != 0 && e.Button == MouseButtons.None)
                {
                    this.IsShowRightMenu = false;
                    this._RightMenu.ShowForm(false);
                    GlobaVariable.IsSingleTalkClick = false;
                }
            }
        }

        /// <summary>
        /// 左侧滚动条
        /// </summary>
        /// <param name="intdata"></param>
        /// <returns></returns>
        private int GetInt(double value, int intdata)
        {
            // value is already clamped to 0–100, so the cast acts as floor, and a whole value is
            // returned unchanged. Otherwise a negative delta (wheel down) rounds up, capped at
            // 100, and a positive delta gives floor minus 1, floored at 0. Example: 59.375 with
            // Delta −120 gives 60; 40.625 with Delta 120 gives 39.
            int intValue = (int)value;
            if (intValue < value)
            {
                if (intdata < 0)
                {

                    intValue++;
                    if (intValue > 100)
                    {
                        intValue = 100;
                    }
                }
                else
                {
                    {
                        intValue--;
                        if (intValue < 0)
                        {
                            intValue = 0;
                        }
                    }
                }
            }
            return intValue;
        }

        ///// -----------------------------------------------------------------
        /////左侧会话布局部分
        ///// -----------------------------------------------------------------

        /// <summary>
        /// 加载列表
        /// </summary>
        /// <param name="talkInfo"></param>
        private void LoadRows(TalkInfo talkInfo, bool isSoft = true)
        {
            // A null TalkInfo is ignored, and so is one with a null UserID or UserName.
            if (talkInfo != null)
            {
                if (talkInfo.UserID == null || talkInfo.UserName == null)
                {
                    return;
                }
                lock (_ListUser)
                {
                    // An ID already shown, or a blank name, returns from the whole method, so the
                    // ConversationBiz registration below is reached only when a row was really
                    // added.
                    if (_ListUser.ContainsKey(talkInfo.UserID)
                    || string.IsNullOrWhiteSpace(talkInfo.UserName))
                    {
                        return;
                    }
                    // The dictionary is used as a set of shown IDs; the value is the ID again.
                    _ListUser.Add(talkInfo.UserID, talkInfo.UserID);

                    // Row properties go through _TH because LoadRows runs on background tasks. The
                    // 280×64 size matches the 64-pixel row height that ShoworHidePanl and
                    // SoftConversation use to size FlConversationBox.
                    SingleTalkControl singleTalkControl = new SingleTalkControl();
                    _TH.SetControlBackColor(singleTalkControl, ColorTranslator.FromHtml("#ebeef5"));
                    _TH.SetControlFont(singleTalkControl, new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134));
                    _TH.SetControlLocation(singleTalkControl, new Point(0, 0));
                    _TH.SetControlMargin(singleTalkControl, new Padding(0));
                    _TH.SetControlName(singleTalkControl, "SingleTalkControl_" + talkInfo.UserID);
                    _TH.SetControlSize(singleTalkControl, new Size(280, 64));
                    singleTalkControl.OnSingleTalkClick += SingleTalkControl_OnSingleTalkClick;
                    singleTalkControl.OnMouseDownRight += SingleTalkControl_OnMouseDownRight;
                    singleTalkControl.SetList += SingleTalkControl_SetList;
                    if (!talkInfo.IsGroupCall)
                    {
                        if (_language != null)
                        {
                            singleTalkControl.SetKeyLabel(_language.DraftText, ColorTranslator.FromHtml("#f55c54"));
                        }
                        singleTalkControl.Init(talkInfo);
                    }
                    else
                    {
                        if (_language != null)
                        {
                            singleTalkControl.SetKeyLabel(_language.DraftText, ColorTranslator.FromHtml("#f55c54"));
                        }
                        singleTalkControl.Init(talkInfo);
                    }
                    _TH.SetControlDockStyle(singleTalkControl, DockStyle.Top);
                    _TH.AddControlObject(FlConversationBox, singleTalkControl);
                    // The row takes talkInfo's unread count here. Callers such as
                    // Left_load_ReceiveMessages set talkInfo.NoReadRecordCount to 0 only after
                    // this method returns.
                    singleTalkControl.NoReadRecordCount = talkInfo.NoReadRecordCount;
                    // The list is exactly as tall as its rows: 7 rows of 64 pixels give 448.
                    _TH.SetControlHeight(FlConversationBox, FlConversationBox.Controls.Count * singleTalkControl.Height);
                    singleTalkControl.SuspendLayout();
                    // Recomputes the slider for the new content height, leaving the bar hidden.
                    LoadMyScrollBar(false);
                }
                // Callers that add many rows pass false and sort once afterwards, as LoadleftList
                // does.
                if (isSoft)
                {
                    this.SoftConversation();
                }

                // This runs outside the lock; it only records the conversation with
                // ConversationBiz.
                new ConversationBiz().AddConversation(new ApiConversation
                {
                    CvsaID = talkInfo.UserID,
                    CvsaName = talkInfo.UserName,
                    CvsaType = talkInfo.IMType == LogicEntity.TalkType.Group ? Entity.API.Response.CvsaType.Group : Entity.API.Response.CvsaType.Person,
                    LocalUrl = talkInfo.Image
                });
            }
        }

        /// <summary>
        /// A row's SetList event re-sorts the whole list; the menu type, data and top flag are not
        /// used here.
        /// </summary>
        private void SingleTalkControl_SetList(LogicEntity.RightMenuType menuType, TalkInfo talkInfo, bool isTop)
        {
            this.SoftConversation();
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        /// <param name="_TalkInfo"></param>
        private void SingleTalkControl_OnMouseDownRight(TalkInfo _TalkInfo)
        {
            // Nothing happens before Loadorganization has created the menu, and reminder rows
            // never get one.
            if (_RightMenu != null)
            {
                if ((LogicEntity.TalkType.Remind & _TalkInfo.IMType) == LogicEntity.TalkType.Remind)
                {
                    return;
                }
                Win32API.POINT cursorPosition = new Win32API.POINT(); ;
                Win32API.GetCursorPos(ref cursorPosition);
                // The menu is placed 5 pixels right of and below the cursor's screen position.
                _TH.SetControlLocation(_RightMenu, new Point(cursorPosition.X + 5, cursorPosition.Y + 5));
                // A menu already open is hidden first, so it reopens at the new cursor position
                // with the new row's data.
                if (this.IsShowRightMenu)
                {
                    this._RightMenu.ShowForm(false);
                }
                this._RightMenu.info = _TalkInfo;
                if (_RightMenu.info != null)
                {
                    // IsShowRightMenu lets the mouse hook close the menu when the cursor leaves
                    // the list or the wheel turns.
                    this.IsShowRightMenu = true;
                    this._RightMenu.ShowForm(true);
                }
            }
        }

        /// <summary>
        /// 右键菜单的点击时间
        /// </summary>
        /// <param name="menuType"></param>
        /// <param name="talk"></param>
        private void _RightMenu_OnUserClilck(LogicEntity.RightMenuType menuType, TalkInfo talk)
        {
            // Stick and UnStick go through TalkInfo.SetTop, and Silence and UnSilence through
            // SetBreak.
            switch (menuType)
            {
                case LogicEntity.RightMenuType.Stick:
                    talk.SetTop(talk, true);
                    break;
                case LogicEntity.RightMenuType.UnStick:
                    talk.SetTop(talk, false);
                    break;
                case LogicEntity.RightMenuType.Silence:
                    talk.SetBreak(talk, true);
                    break;
                case LogicEntity.RightMenuType.UnSilence:
                    talk.SetBreak(talk, false);
                    break;
                case LogicEntity.RightMenuType.Delete:
                    // Delete asks for confirmation in a FormTips dialog using the language pack
                    // texts. Only OK removes the row, the _ListUser entry and the stored
                    // conversation.
                    var temp = new FormTips();
                    temp.SetTipsText(_language.TipsBody, _language.TipsTitle, _language.TipsOkText, _language.TipsCanelText, true);
                    if (Main_Load.ShowFormDialog(temp, FormType.QQdialog) == DialogResult.OK)
                    {
                        DeleteConversation(talk);
                        // If the deleted row had focus, Main_Load.ShowOneUserFun picks another row
                        // to show.
                        if (talk.IsFocus)
                        {
                            Main_Load.ShowOneUserFun();
                        }

                        this.SoftConversation();
                    }

                    break;
            }
            // The menu is hidden after every choice, including a cancelled delete.
            this._RightMenu.ShowForm(false);
        }

        /// <summary>
        /// 选择会话对象的点击
        /// </summary>
        void SingleTalkControl_OnSingleTalkClick(object sourse, TalkInfo info)
        {
            // The work runs on a task so the click returns at once. A read receipt goes out only
            // when the row has unread messages.
            TaskEx.Run(() =>
            {
                if (info.NoReadRecordCount > 0)
                {
                    new ConversationBiz().SendReadedToSocket(info);
                }

                // Marks the clicked row current and every other row not current; bolTrue records
                // whether a row for this user existed.
                bool bolTrue = false;
                //先选择当前
                for (int i = 0; i < FlConversationBox.Controls.Count; i++)
                {
                    SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                    if (c.Name != "SingleTalkControl_" + info.UserID)
                    {
                        c.SetLostCurrent();
                    }
                    else
                    {
                        bolTrue = true;
                        c.SetCurrent();
                    }
                }

                // Without a row, rows are added without focusing, for the Group flag, the User
                // flag, or both when both are set.
                if (!bolTrue)
                {
                    if ((info.IMType & LogicEntity.TalkType.Group) == LogicEntity.TalkType.Group)
                    {
                        this.AddUserMsgWindow(info.UserID, LogicEntity.TalkType.Group, false);
                    }
                    if ((info.IMType & LogicEntity.TalkType.User) == LogicEntity.TalkType.User)
                    {
                        this.AddUserMsgWindow(info.UserID, LogicEntity.TalkType.User, false);
                    }
                }

                // The event is raised on this task's thread after the row states are updated.
                if (OnSingleTalkClick != null)
                {
                    OnSingleTalkClick(sourse, info);
                }
            });
        }

        /// <summary>
        /// 切换操作主页
        /// </summary>
        /// <param name="isConversationListState">true: 会话列表 false：查询</param>
        private void ShoworHidePanl(bool isConversationListState)
        {
            // Resets the scroll to the top, then records the mode that LoadMyScrollBar reads to
            // pick PanelShowH.
            if (this.PanelScrollBar.InvokeRequired)
            {
                this.PanelScrollBar.Invoke(new Action(() =>
                {
                    PanelScrollBar.Value = 0;
                }));
            }
            else
            {
                PanelScrollBar.Value = 0;
            }

            this._IsConversationListState = isConversationListState;
            //会话列表出现
            if (isConversationListState)
            {
                // List mode hides the tip and the search box and sizes the list to its rows × 64.
                _TH.SetControlVisibleandEnabled(this.NoDataTip, false);
                _TH.SetControlVisibleandEnabled(this.FlConversationBox, true);
                _TH.SetControlVisibleandEnabled(this.PlSearchBox, false);

                _TH.SetControlHeight(this.FlConversationBox, this.FlConversationBox.Controls.Count * 64);
            }
            else
            {
                // Search mode does not hide NoDataTip; SearchControl1_OnTxtSearchEnter hides it
                // after filling the panel. The search box gets this control's height minus the
                // search bar, so 500 − 48 = 452.
                _TH.SetControlVisibleandEnabled(this.PlSearchBox, true);
                _TH.SetControlVisibleandEnabled(this.FlConversationBox, false);
                _TH.SetControlVisibleandEnabled(this.searchPanelControlObj, true);

                _TH.SetControlHeight(this.PlSearchBox, this.Height - this.ConsearchControl.Height);
            }
        }


        /// <summary>
        /// 删除列表方法
        /// </summary>
        /// <param name="strUserID"></param>
        private void DeleteConversation(string strUserID)
        {
            // Removes the first row with this name through _TH after detaching it. _ListUser and
            // the stored conversations are left as they are, and the break ends the loop as soon
            // as the collection changes.
            foreach (Control c in FlConversationBox.Controls)
            {
                SingleTalkControl talk = (SingleTalkControl)c;
                if (c.Name == "SingleTalkControl_" + strUserID)
                {
                    talk.RemoveCurretObject();
                    _TH.ControlsRemove(this.FlConversationBox, talk);

                    break;
                }
            }
        }

        /// <summary>
        /// 删除列表方法
        /// </summary>
        /// <param name="talkInfo"></param>
        private void DeleteConversation(TalkInfo talkInfo)
        {
            // Unlike the string overload, this also drops the ID from _ListUser under its lock.
            foreach (Control c in FlConversationBox.Controls)
            {
                SingleTalkControl talk = (SingleTalkControl)c;
                if (c.Name == "SingleTalkControl_" + talkInfo.UserID)
                {

                    lock (_ListUser)
                    {
                        _ListUser.Remove(talkInfo.UserID);
                    }
                    talk.RemoveCurretObject();
                    _TH.ControlsRemove(this.FlConversationBox, talk);
                    break;
                }
            }

            // The stored conversation is deleted even when no row matched.
            new ConversationBiz().DeleteConversation(talkInfo.UserID);
        }


        /// <summary>
        /// 重新排序列表
        /// </summary>
        /// <returns></returns>
        private void SoftConversation()
        {
            // Runs on a task so callers do not wait. The rows are snapshotted and ordered by
            // descending Index; OrderByDescending is stable, so rows with equal Index keep their
            // current relative order.
            TaskEx.Run(() =>
            {
                //先获取最新排过后的列表
                var lastList = new List<SingleTalkControl>();
                for (int i = 0; i < FlConversationBox.Controls.Count; i++)
                {
                    SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                    lastList.Add(c);
                }

                lastList = lastList.OrderByDescending(c => c.Index).ToList();

                //重新排序 
                lock (FlConversationBox)
                {
                    // Each position is compared with the target order and the correct row moved
                    // there. Example: A(Index 1), B(3), C(2) become B, A, C at step 0 and B, C, A
                    // at step 1; step 2 needs no move. The lock keeps two sorts from interleaving.
                    for (int i = 0; i < lastList.Count; i++)
                    {
                        SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                        if (lastList[i].Info.UserID != c.Info.UserID)
                        {
                            if (FlConversationBox.InvokeRequired)
                            {
                                // Invoke waits for the UI thread, so the lambda reads the current
                                // value of i.
                                FlConversationBox.Invoke(new Action(() =>
                                {
                                    FlConversationBox.Controls.SetChildIndex(lastList[i], i);
                                }));
                            }
                            else
                            {
                                FlConversationBox.Controls.SetChildIndex(lastList[i], i);
                            }
                        }
                    }
                }

                // The list is resized to 280 × rows × 64 and the slider recomputed once the order
                // is final.
                _TH.SetControlSize(FlConversationBox, new Size(280, FlConversationBox.Controls.Count * 64));
                this.LoadMyScrollBar(false);
            });
        }

        /// <summary>
        /// 群成员选择回车事件
        /// </summary>
        /// <param name="userList"></param>
        private void Organization_SelectOrganizaion(List<string> userList, OpenOrganizationType openOrganizationType, object objectData)
        {
            // Dispatches the contact picker's result on a task by how the picker was opened; any
            // other open type is ignored.
            TaskEx.Run(() =>
            {
                switch (openOrganizationType)
                {
                    case OpenOrganizationType.Group:
                        OnGropUserChange?.Invoke(userList, HeadType.Add);
                        break;
                    case OpenOrganizationType.Personal:
                        PersonalOrgAddUser(userList, openOrganizationType, objectData);
                        break;
                    case OpenOrganizationType.Seach:
                        this.OpenWinodw(userList);
                        break;
                    case OpenOrganizationType.MsgForward:
                        this.ForwardMessage(userList, objectData);
                        break;
                }
            });
        }

        /// <summary>
        /// 消息转发
        /// </summary>
        /// <param name="userList"></param>
        private void ForwardMessage(List<string> userList, object objectData)
        {
            //找出当前会话对象
            string conversactionUser = string.Empty;
            // Finds which picked target is the focused row, the last match winning, or leaves an
            // empty string. MessageBiz.ForwardMessage receives that user with the list and the
            // message data.
            userList.ForEach((u) =>
            {
                if (this.FlConversationBox.Controls.ContainsKey("SingleTalkControl_" + u))
                {
                    SingleTalkControl control = (SingleTalkControl)this.FlConversationBox.Controls["SingleTalkControl_" + u];
                    if (control != null && control.IsCurrent) conversactionUser = u;
                }
            });

            new MessageBiz().ForwardMessage(userList, conversactionUser, objectData);
        }

        /// <summary>
        /// A null message is ignored. An existing row gets the forwarded message with a count of 0;
        /// otherwise AddConversation creates a User row for it.
        /// </summary>
        private void Left_load_ForwardSuccessCompletedAction(string userId, MessageInfo messageInfo)
        {
            if (messageInfo != null)
            {
                if (this.FlConversationBox.Controls.ContainsKey("SingleTalkControl_" + userId))
                {
                    SingleTalkControl c = (SingleTalkControl)this.FlConversationBox.Controls["SingleTalkControl_" + userId];
                    if (c.Info != null)
                    {
                        c.Info.FillMessage(messageInfo, 0, false);
                        return;
                    }
                }
                this.AddConversation(userId, messageInfo, LogicEntity.TalkType.User, 0);
            }
        }

        /// <summary>
        /// Returns the TalkInfo that received the message, or null when neither a row nor Left_load
        /// supplied one.
        /// </summary>
        private TalkInfo AddConversation(string strUid, MessageInfo massageInfo, LogicEntity.TalkType talkType, int recordCount)
        {
            var talk = new TalkInfo();
            var result = this.IsSelectUser(strUid, ref talk, massageInfo);
            if (!result)
            {
                talk = Left_load.GeTalkInfo(strUid, talkType);
                if (talk != null)
                {
                    // Here the unread count is zeroed before LoadRows, so a row created by this
                    // path starts with no unread count.
                    talk.NoReadRecordCount = 0;
                    this.LoadRows(talk, false);
                }
            }
            if (talk != null && !string.IsNullOrEmpty(talk.UserID))
            {
                talk.FillMessage(massageInfo, recordCount, false);
            }
            return talk;
        }

        /// <summary>
        /// 通讯录点击发消息
        /// </summary>
        public void OpenWinodw(List<string> userList)
        {
            // Returns to the list view first; an empty list of users does nothing more.
            ShoworHidePanl(true);
            if (userList.Count > 1)
            {
                // Several users become one group: ["a", "b"] is sent as "a,b" to BuildGroup along
                // with the logged-in user's uid.
                var strUserID = string.Join(",", userList);

                var result = new GroupBiz().BuildGroup(ApiLoginInfo.uid, strUserID);

                // A null result returns silently. Status 1 adds and focuses the new group's row,
                // and any other status shows the create-group error.
                if (result == null) return;

                if (result.Status == 1)
                {
                    AddUserMsgWindow(result.Data.GroupId, LogicEntity.TalkType.Group);
                }
                else
                {
                    Main_Load.ErrorTip(LogicEntity.ErrorEnum.CreatGroupError);
                }
            }

            // A single user has an existing row focused, or a User row added and focused.
            if (userList.Count == 1)
            {
                bool bolReturn = false;
                foreach (Control c in this.FlConversationBox.Controls)
                {
                    if (c.Name == "SingleTalkControl_" + userList[0])
                    {
                        bolReturn = true;
                        break;
                    }
                }
                if (bolReturn)
                {
                    ShowUserMsgWindow(userList[0]);
                }


                else
                {
                    AddUserMsgWindow(userList[0], LogicEntity.TalkType.User);
                }

            }
        }

        /// <summary>
        /// Keeps the search box as tall as the search results so PanelLayout's scroll range follows
        /// them, then recomputes the slider.
        /// </summary>
        private void searchPanelControlObj_SizeChanged(object sender, EventArgs e)
        {
            if (_TH == null)
            {
                PublicEntity.ErrorHelper.WriteLog("weikong");
            }
            _TH.SetControlHeight(this.PlSearchBox, this.searchPanelControlObj.Height);

            this.LoadMyScrollBar(false);
        }

        /// <summary>
        /// Appends the focused row's user to the caller's list before building the group. Example:
        /// picked ["b", "c"] with "a" focused sends "b,c,a". With no focused row, only the picked
        /// users are sent, and an empty pick does nothing.
        /// </summary>
        private void PersonalOrgAddUser(List<string> userList, OpenOrganizationType openOrganizationType, object objectData)
        {
            if (userList.Count > 0)
            {
                for (int i = 0; i < FlConversationBox.Controls.Count; i++)
                {
                    SingleTalkControl c = (SingleTalkControl)FlConversationBox.Controls[i];
                    if (c.IsCurrent)
                    {
                        userList.Add(c.Info.UserID);
                        break;
                    }
                }
                var strUserID = string.Join(",", userList);

                var result = new GroupBiz().BuildGroup(ApiLoginInfo.uid, strUserID);

                if (result == null) return;

                if (result.Status == 1)
                {
                    AddUserMsgWindow(result.Data.GroupId, LogicEntity.TalkType.Group);
                }
                else
                {
                    Main_Load.ErrorTip(LogicEntity.ErrorEnum.CreatGroupError);
                }
            }
        }

        private void LeftControl_Move(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the read-only tip box from showing a text cursor when it is clicked.
        /// </summary>
        private void NoDataTip_MouseDown(object sender, MouseEventArgs e)
        {
            HideCaret(((TextBox)sender).Handle);
        }
        #endregion

        #region 组件设计器生成的代码

        private SearchControl ConsearchControl;
        /// <summary>
        /// Value is treated here as a percentage from 0 to 100.
        /// </summary>
        private myScrollBar PanelScrollBar;
        private Panel PanelLayout;
        /// <summary>
        /// Holds the conversation rows, 64 pixels each.
        /// </summary>
        private FlowLayoutPanel FlConversationBox;
        private Panel PlSearchBox;
        private SearchPanelControl searchPanelControlObj;
        private TextBox NoDataTip;

        /// <summary>
        /// No code shown here assigns components, so Dispose skips it and only base.Dispose does
        /// work.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The search bar is docked at the top, 48 pixels high, with PanelLayout docked left below
        /// it. The list and the search box share the origin inside PanelLayout, and ShoworHidePanl
        /// keeps only one of them visible. The scroll bar at x 271 overlays the list's right edge
        /// and starts hidden. NoDataTip is added first, which puts it in front of the other
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelLayout = new System.Windows.Forms.Panel();
            this.FlConversationBox = new System.Windows.Forms.FlowLayoutPanel();
            this.PlSearchBox = new System.Windows.Forms.Panel();
            this.searchPanelControlObj = new SearchPanelControl();
            this.NoDataTip = new System.Windows.Forms.TextBox();
            this.PanelScrollBar = new myScrollBar();
            this.ConsearchControl = new SearchControl();
            this.PanelLayout.SuspendLayout();
            this.PlSearchBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelLayout
            // 
            this.PanelLayout.AutoScroll = true;
            this.PanelLayout.Controls.Add(this.FlConversationBox);
            this.PanelLayout.Controls.Add(this.PlSearchBox);
            this.PanelLayout.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelLayout.Location = new System.Drawing.Point(0, 48);
            this.PanelLayout.Margin = new System.Windows.Forms.Padding(0);
            this.PanelLayout.Name = "PanelLayout";
            this.PanelLayout.Size = new System.Drawing.Size(317, 452);
            this.PanelLayout.TabIndex = 2;
            // 
            // FlConversationBox
            // 
            this.FlConversationBox.BackColor = System.Drawing.Color.FromArgb(235, 238, 245);
            this.FlConversationBox.Location = new System.Drawing.Point(0, 0);
            this.FlConversationBox.Margin = new System.Windows.Forms.Padding(0);
            this.FlConversationBox.Name = "FlConversationBox";
            this.FlConversationBox.Size = new System.Drawing.Size(280, 100);
            this.FlConversationBox.TabIndex = 0;
            // 
            // PlSearchBox
            // 
            this.PlSearchBox.Controls.Add(this.searchPanelControlObj);
            this.PlSearchBox.Enabled = false;
            this.PlSearchBox.Location = new System.Drawing.Point(0, 0);
            this.PlSearchBox.Margin = new System.Windows.Forms.Padding(0);
            this.PlSearchBox.Name = "PlSearchBox";
            this.PlSearchBox.Size = new System.Drawing.Size(280, 452);
            this.PlSearchBox.TabIndex = 1;
            this.PlSearchBox.Visible = false;
            // 
            // searchPanelControlObj
            // 
            this.searchPanelControlObj.AutoSize = true;
            this.searchPanelControlObj.BackColor = System.Drawing.Color.FromArgb(235, 238, 245);
            this.searchPanelControlObj.Location = new System.Drawing.Point(0, 0);
            this.searchPanelControlObj.Margin = new System.Windows.Forms.Padding(0);
            this.searchPanelControlObj.Name = "searchPanelControlObj";
            this.searchPanelControlObj.Size = new System.Drawing.Size(283, 663);
            this.searchPanelControlObj.TabIndex = 1;
            this.searchPanelControlObj.SizeChanged += new System.EventHandler(this.searchPanelControlObj_SizeChanged);
            // 
            // NoDataTip
            // 
            this.NoDataTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NoDataTip.BackColor = System.Drawing.Color.FromArgb(235, 238, 245);
            this.NoDataTip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NoDataTip.Enabled = false;
            this.NoDataTip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.NoDataTip.ForeColor = System.Drawing.Color.FromArgb(59, 61, 68);
            this.NoDataTip.Location = new System.Drawing.Point(18, 19);
            this.NoDataTip.Multiline = true;
            this.NoDataTip.Name = "NoDataTip";
            this.NoDataTip.ReadOnly = true;
            this.NoDataTip.Size = new System.Drawing.Size(250, 147);
            this.NoDataTip.TabIndex = 2;
            this.NoDataTip.TabStop = false;
            this.NoDataTip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NoDataTip_MouseDown);
            // 
            // PanelScrollBar
            // 
            this.PanelScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelScrollBar.BottomColor = System.Drawing.Color.Transparent;
            this.PanelScrollBar.CausesValidation = false;
            this.PanelScrollBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PanelScrollBar.Location = new System.Drawing.Point(271, 48);
            this.PanelScrollBar.Margin = new System.Windows.Forms.Padding(0);
            this.PanelScrollBar.MouseDownSliderColor = System.Drawing.Color.FromArgb(165, 177, 205);
            this.PanelScrollBar.MouseOverSliderColor = System.Drawing.Color.FromArgb(197, 205, 223);
            this.PanelScrollBar.Name = "PanelScrollBar";
            this.PanelScrollBar.Size = new System.Drawing.Size(9, 452);
            this.PanelScrollBar.SliderColor = System.Drawing.Color.FromArgb(165, 177, 205);
            this.PanelScrollBar.SliderHeight = 100;
            this.PanelScrollBar.SliderWidthPercent = 0.8D;
            this.PanelScrollBar.SmallChange = 1;
            this.PanelScrollBar.TabIndex = 1;
            this.PanelScrollBar.TabStop = false;
            this.PanelScrollBar.Value = 0;
            this.PanelScrollBar.Visible = false;
            // 
            // ConsearchControl
            // 
            this.ConsearchControl.BackColor = System.Drawing.Color.FromArgb(235, 238, 245);
            this.ConsearchControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ConsearchControl.Location = new System.Drawing.Point(0, 0);
            this.ConsearchControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.ConsearchControl.Name = "ConsearchControl";
            this.ConsearchControl.Size = new System.Drawing.Size(280, 48);
            this.ConsearchControl.TabIndex = 0;
            // 
            // LeftControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.NoDataTip);
            this.Controls.Add(this.PanelScrollBar);
            this.Controls.Add(this.PanelLayout);
            this.Controls.Add(this.ConsearchControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LeftControl";
            this.Size = new System.Drawing.Size(280, 500);
            this.Load += new System.EventHandler(this.LeftControl_Load);
            this.Move += new System.EventHandler(this.LeftControl_Move);
            this.PanelLayout.ResumeLayout(false);
            this.PlSearchBox.ResumeLayout(false);
            this.PlSearchBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
