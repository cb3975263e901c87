/*
 * Drives a chat pane that shows one conversation at a time, chosen through SetInfo, in an embedded
 * Chromium page, or a reminders list when the TalkInfo carries the Remind flag. Events from
 * MessageBiz, SingleBiz, GroupBiz and the send box arrive here and are either pushed into the page
 * with ExecuteJavascript or routed to the conversation list through Main_Load and Left_load. The
 * page calls back through functions registered on the browser's GlobalObject, and those handlers
 * read their inputs from positional e.Arguments. The info field, the messages list and
 * FileHelperDic are shared by all these paths. _ImWeb is assigned only from the Load event, and
 * SetInfo relies on it already existing.
 */
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Valnetor.PCsKeeper.Controls.Left;
using Valnetor.PCsKeeper.Controls.Middle;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DTO;
using Valnetor.PCsKeeper.Entity.IM;
using Valnetor.PCsKeeper.Entity.Tcp.Response;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Language.Controls.Middle;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Common;
using Valnetor.PCsKeeper.Logic.Customontrol.Left;
using Valnetor.PCsKeeper.Logic.IM;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Extentions;
using Valnetor.PCsKeeper.Public.Helper;
using Valnetor.PCsKeeper.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public partial class MessageControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Handlers attached through the MessageBiz, SingleBiz and GroupBiz type names go on static
        /// events, so this instance stays reachable from them until they are removed. Of the
        /// thirteen subscriptions made here, MessageControl_Move removes eight.
        /// </summary>
        public MessageControl()
        {
            InitializeComponent();
            // _TH is built around this control and performs the label, image, visibility, docking
            // and child-control changes that the handlers running inside TaskEx.Run need.
            _TH = new ThreadEntrustment(this);
            _language = LanguageLogic.GetLanguage<Language.Controls.Middle.MessageControl>();
            UsermessageSend.ShowRightWindow += UsermessageSend_ShowRightWindow;
            UsermessageSend.SendMessageWithTextEvent += UsermessageSend_SendMessageWithTextEvent;
            MessageBiz.UpdateMessageStateEvent += MessageBiz_UpdateChatRecordStateEvent;
            SingleBiz.ReceiveMessageEvent += SingleBiz_ReceiveMessageEvent;
            GroupBiz.ReceiveMessageEvent += GroupBiz_ReceiveMessageEvent;
            MessageBiz.ForwardMessageEvent += MessageBiz_ForwardMessageEvent;
            UsermessageSend.SendMessageAndUploadFileEvent += UsermessageSend_SendMessageAndUploadFileEvent;
            MessageBiz.RecallMessageEvent += MessageBiz_RecallMessageEvent;
            MessageBiz.ReceiveOfflineMessageEvent += MessageBiz_ReceiveOfflineMessageEvent;
            GroupBiz.SendSystemNoticeEvent += GroupBiz_SendSystemNoticeEvent;
            // The single-chat and group-chat done events share one handler, which updates the
            // message state on the page and the conversation row.
            SingleBiz.ReceiveMessageDoneEvent += MessageControl_ReceiveMessageDoneEvent;
            GroupBiz.ReceiveMessageDoneEvent += MessageControl_ReceiveMessageDoneEvent;
            GroupBiz.UpdateGroupNameAndNumberEvent += GroupBiz_UpdateGroupNameAndNumberEvent;
        }

        #region 私有属性

        /// <summary>
        /// 主线程对象
        /// </summary>
        private ThreadEntrustment _TH { get; set; }
        /// <summary>
        /// Supplies the localized tip title, body and button texts and the reminders title used by
        /// the dialogs and SetRemindWindow.
        /// </summary>
        private Language.Controls.Middle.MessageControl _language { get; set; }

        #endregion

        #region 公有属性

        /// <summary>
        /// 浏览窗口
        /// </summary>
        private ChromiumWebBrowser _ImWeb;

        /// <summary>
        /// 聊天信息
        /// </summary>
        private TalkInfo info;

        /// <summary>
        /// 当前的聊天消息
        /// </summary>
        private List<ApiMessage> messages = new List<ApiMessage>();

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; } = 0;

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize { get; set; } = 20;

        /// <summary>
        /// 文件上传辅助类
        /// </summary>
        public Dictionary<string, FileHelper> FileHelperDic = new Dictionary<string, FileHelper>();

        #endregion 

        /// <summary>
        /// 打开右侧窗口事件委托
        /// </summary>
        public delegate void ShowRightWindowEventHelper(EventType type, TalkInfo _info);

        /// <summary>
        /// 打开右侧窗口事件
        /// </summary>
        public event ShowRightWindowEventHelper ShowRightWindow;

        #region 查看聊天记录详情

        /// <summary>
        /// The three images give the details button a normal, hover and pressed look; leaving the
        /// button restores the normal one.
        /// </summary>
        private void PicViewTheDetails_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(PicViewTheDetails, ResourceSkpeeperManager.GetImage("btn_more_title_nor"));
        }

        private void PicViewTheDetails_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(PicViewTheDetails, ResourceSkpeeperManager.GetImage("btn_more_title_hov"));
        }

        /// <summary>
        /// On release the pointer is still over the button, so the hover image returns instead of
        /// the normal one.
        /// </summary>
        private void PicViewTheDetails_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(PicViewTheDetails, ResourceSkpeeperManager.GetImage("btn_more_title_hov"));
        }

        private void PicViewTheDetails_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(PicViewTheDetails, ResourceSkpeeperManager.GetImage("btn_more_title_pre"));
        }

        /// <summary>
        /// 跳转到群聊天记录
        /// </summary>
        private void PicViewTheDetails_Click(object sender, EventArgs e)
        {
            // The global chat-record flag is cleared first. The event type is Group when the Group
            // bit is set in IMType and User otherwise, and the current TalkInfo travels with it;
            // nothing is raised without a subscriber.
            GlobaVariable.IsLoadChatRecordShow = false;
            if (ShowRightWindow != null)
            {
                if ((info.IMType & TalkType.Group) == TalkType.Group)
                {
                    ShowRightWindow(Entity.IM.EventType.Group, info);
                }
                else
                {
                    ShowRightWindow(Entity.IM.EventType.User, info);
                }
            }
        }
        #endregion

        /// <summary>
        /// Relays the send box's request for the right-hand window and adds the current TalkInfo,
        /// which the send box's event doesn't carry.
        /// </summary>
        private void UsermessageSend_ShowRightWindow(Entity.IM.EventType type)
        {
            if (ShowRightWindow != null)
            {
                ShowRightWindow(type, info);
            }
        }

        /// <summary>
        /// After a move this instance stops receiving new single and group messages, recalls,
        /// forwards, system notices, state updates and file-send requests; the text-send, offline,
        /// receive-done and group-name handlers stay attached.
        /// </summary>
        private void MessageControl_Move(object sender, EventArgs e)
        {
            UsermessageSend.ShowRightWindow -= UsermessageSend_ShowRightWindow;
            MessageBiz.UpdateMessageStateEvent -= MessageBiz_UpdateChatRecordStateEvent;
            SingleBiz.ReceiveMessageEvent -= SingleBiz_ReceiveMessageEvent;
            GroupBiz.ReceiveMessageEvent -= GroupBiz_ReceiveMessageEvent;
            MessageBiz.ForwardMessageEvent -= MessageBiz_ForwardMessageEvent;
            UsermessageSend.SendMessageAndUploadFileEvent -= UsermessageSend_SendMessageAndUploadFileEvent;
            MessageBiz.RecallMessageEvent -= MessageBiz_RecallMessageEvent;
            GroupBiz.SendSystemNoticeEvent -= GroupBiz_SendSystemNoticeEvent;
        }

        #region 文本聊天处理

        /// <summary>
        /// 发送文本消息
        /// </summary>
        /// <param name="message"></param>
        private void UsermessageSend_SendMessageWithTextEvent(MessageInfo message)
        {
            // Saving and sending run inside TaskEx.Run. AddMessageOnLocal turns the send box's
            // MessageInfo into an ApiMessage for the open conversation; a null result means
            // nothing is shown or sent.
            TaskEx.Run(() =>
            {
                ApiMessage apiMessage = new MessageBiz().AddMessageOnLocal(message, info);
                if (apiMessage != null)
                {
                    SendMessageWithText(apiMessage);
                }
            });
        }

        /// <summary>
        /// 发送文字消息
        /// </summary>
        /// <param name="message"></param>
        private void SendMessageWithText(ApiMessage message)
        {
            // Nothing happens before the browser exists or while the reminders view is shown. The
            // page is given message.Clone() after DoMessageProcessOnHtml, while the message object
            // itself goes to the group check and then to the socket.
            if (_ImWeb != null && !((info.IMType & TalkType.Remind) == TalkType.Remind))
            {
                ApiMessage msg = message.Clone() as ApiMessage;
                MessageBiz.DoMessageProcessOnHtml(msg);
                AddChatRecordOnHtml(msg);
                // A non-null result from CheckUserInGroup stops the send: the original bubble gets
                // state 3 with the message's own Utc, and the returned message is appended and
                // moves the conversation as sent. Only a null result lets the message reach
                // SendMessageToSocket.
                ApiMessage resultMessage = new GroupBiz().CheckUserInGroup(info, message);//检查是否在群里
                if (resultMessage != null)
                {
                    UpdateChatRecordStateOnHtml(message.Id, 3, message.Utc);
                    AddChatRecordOnHtml(resultMessage, true);
                }
                else
                {
                    MessageBiz bll = new MessageBiz();
                    bool isSuccess = bll.SendMessageToSocket(info, message);//发送消息
                    // On a failed socket send the network check is refreshed into
                    // Config.IsNetworkIsAvailable and picks the tip: no network gives
                    // SocketIsNetworkFaild, a live network gives SocketNotAvailable.
                    if (!isSuccess)
                    {
                        Config.IsNetworkIsAvailable = ComputerInfo.GetNetworkIsAvailable();
                        if (!Config.IsNetworkIsAvailable)
                        {
                            Main_Load.ErrorTip(ErrorEnum.SocketIsNetworkFaild);
                        }
                        else
                        {
                            Main_Load.ErrorTip(ErrorEnum.SocketNotAvailable);
                        }
                    }
                }
            }
        }

        #endregion

        #region 发送图片消息

        /// <summary>
        /// 发送图片消息
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="message"></param>
        private void UsermessageSend_SendMessageAndUploadFileEvent(string filePath, MessageInfo message)
        {
            // Files and images are skipped in the reminders view and for a null MessageInfo. The
            // stored message goes through the same group check as text; when it passes, UploadFile
            // both shows the bubble and starts the transfer.
            if ((info.IMType & TalkType.Remind) != TalkType.Remind && message != null)
            {
                ApiMessage apiMessage = new MessageBiz().AddMessageOnLocal(message, info);
                if (apiMessage != null)
                {
                    ApiMessage resultMessage = new GroupBiz().CheckUserInGroup(info, apiMessage);//检查是否在群里
                    if (resultMessage != null)
                    {
                        UpdateChatRecordStateOnHtml(apiMessage.Id, 3, resultMessage.Utc);
                        AddChatRecordOnHtml(resultMessage, true);
                    }
                    else
                    {
                        UploadFile(apiMessage, filePath);
                    }
                }
            }
        }

        /// <summary>
        /// 重新发送消息
        /// </summary>
        private void ResendMessage_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Argument 0 is the message id. Any earlier entry with that id is removed from
            // messages first, because UploadFile adds the message again and the upload-complete
            // handler takes the first match from that list.
            if (!((info.IMType & TalkType.Remind) == TalkType.Remind))
            {
                messages.RemoveAll(a => a.Id == (e.Arguments[0]).ToString());
                MessageBiz bll = new MessageBiz();
                ApiMessage message = bll.GetMessage((e.Arguments[0]).ToString());
                if (message != null && !string.IsNullOrEmpty(message.Id))
                {
                    // The message gets a new timestamp in memory and in storage, and its old
                    // bubble is deleted so the page holds one copy. Text goes back through
                    // SendMessageWithText; voice, image and file need their local file, resolved
                    // from LocalUrl, otherwise a fixed tip dialog is shown and nothing is resent.
                    // Other types are left alone.
                    message.Utc = CommonBiz.GetTimestamp(DateTime.UtcNow);
                    bll.UpdateMessageUtc(message.Id, message.Utc);
                    if (message.Type == MsgType.Text)
                    {
                        DeleteMessageOnHtml(message.Id);
                        SendMessageWithText(message);
                    }
                    else if (message.Type == MsgType.Voice || message.Type == MsgType.Image || message.Type == MsgType.File)
                    {
                        string filePath = CommonBiz.GetAbsolutePath(message.LocalUrl);
                        if (!File.Exists(filePath))
                        {
                            FormTips form = new FormTips();
                            form.SetTipsText(_language.TipsBody, _language.TipsTitle, "", _language.TipsOkText, false);
                            Main_Load.ShowFormDialog(form, FormType.Fixed);

                        }
                        else
                        {
                            DeleteMessageOnHtml(message.Id);
                            ResendMessageAndUploadFile(message, filePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 重发消息并且上传文件
        /// </summary>
        /// <param name="message"></param>
        /// <param name="filePath"></param>
        private void ResendMessageAndUploadFile(ApiMessage message, string filePath)
        {
            // Same Remind and null checks as a first send, then the normal upload path without a
            // new group check.
            if ((info.IMType & TalkType.Remind) != TalkType.Remind && message != null)
            {
                UploadFile(message, filePath);
            }
        }
        #endregion

        #region 上传
        /// <summary>
        /// 文件上传
        /// </summary>
        /// <param name="message"></param>
        /// <param name="filePath"></param>
        private void UploadFile(ApiMessage message, string filePath)
        {
            // Each upload gets a FileHelper stored in FileHelperDic under the message id; a resend
            // with the same id replaces the earlier entry. Both handlers are attached before the
            // upload is started.
            FileHelper fileHelper = new FileHelper(message.Id, filePath);
            FileHelperDic[message.Id] = fileHelper;
            fileHelper.UploadFileCompletedEvent += FileHelper_UploadFileCompletedEvent;
            fileHelper.UpdateProgressStateEvent += CommonBiz_UpdateProgressStateEvent;
            // The upload category is GroupChat when the Group bit is set in IMType, otherwise
            // SingleChat.
            string imageType = "SingleChat";
            if ((info.IMType & TalkType.Group) == TalkType.Group)
                imageType = "GroupChat";
            // InitUploadMultipart has to run before UploadId and Key are read from the helper.
            // They are copied onto the message, which then goes into messages for the completion
            // lookup and is cloned for the page.
            fileHelper.InitUploadMultipart(imageType);

            messages.Add(message);
            message.UploadId = fileHelper.UploadId;
            message.FileKey = fileHelper.Key;
            ApiMessage clientMessage = message.Clone() as ApiMessage;
            MessageBiz.DoMessageProcessOnHtml(clientMessage);
            AddChatRecordOnHtml(clientMessage, true);
            // The transfer starts last, after the message is in messages and its bubble has been
            // sent to the page.
            fileHelper.UploadMultipartFile();
        }

        #endregion

        #region 消息转发
        /// <summary>
        /// 转发消息
        /// </summary>
        private void MessageForward_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Forwarding is refused with WebBrowerNotAvailable while Config.IsOrgError is set.
            // Otherwise the id from argument 0, where an empty value stops here, becomes
            // ObjectData of the contact picker, which opens in MsgForward mode after double
            // buffering is switched on for this control.
            if (!Config.IsOrgError)
            {
                string id = (e.Arguments[0]).ToSafeString();
                if (!string.IsNullOrEmpty(id))
                {
                    SetStyles();
                    LeftControl.Contact.ObjectData = id;
                    LeftControl.Contact.ShowForm(true, OpenOrganizationType.MsgForward);
                }
            }
            else
            {
                Main_Load.ErrorTip(ErrorEnum.WebBrowerNotAvailable);
            }
        }

        /// <summary>
        /// 转发消息完成事件处理
        /// </summary>
        /// <param name="message"></param>
        private void MessageBiz_ForwardMessageEvent(ApiMessage message)
        {
            // A finished forward goes through the one-argument AddChatRecordOnHtml, which sets
            // this message's Utc to 0 before it reaches the page and doesn't move the
            // conversation.
            if ((info.IMType & TalkType.Remind) != TalkType.Remind)
            {
                if (message != null)
                    AddChatRecordOnHtml(message);
            }
        }
        #endregion 消息转发

        #region 接收消息处理

        #region 接收用户消息

        /// <summary>
        /// 接收用户消息
        /// </summary>
        private void SingleBiz_ReceiveMessageEvent(object sender, ApiMessage message)
        {
            // With no conversation open, the message only updates the list through
            // Main_Load.AddMsgImFunction, keyed by the other party. Example: Uid equal to the
            // logged-in uid and ReceiverUid B is listed under B with count 0 and no tip; any other
            // sender is listed under its Uid with count 1 and a tip.
            if (info == null)
            {
                TaskEx.Run(() =>
                {
                    int msgNumber = 1;
                    bool isTips = true;
                    if (message.Uid == Config.ApiLoginInfo.uid)
                    {
                        msgNumber = 0;
                        isTips = false;
                    }
                    Main_Load.AddMsgImFunction(
                        message.Uid == Config.ApiLoginInfo.uid ? message.ReceiverUid : message.Uid, message, TalkType.User, msgNumber, isTips);
                });
            }
            else
            {

                if ((info.IMType & TalkType.Remind) != TalkType.Remind)
                {
                    if (message != null)
                    {
                        TaskEx.Run(() =>
                        {
                            // A message belongs to the open chat when the open peer sent it to the
                            // logged-in user, or the logged-in user sent it to the open peer. It
                            // is then appended and reported done to the socket with its id and
                            // type; any other message goes to its list row.
                            if ((info.UserID == message.Uid && message.ReceiverUid == Config.ApiLoginInfo.uid) ||
                                        (info.UserID == message.ReceiverUid && message.Uid == Config.ApiLoginInfo.uid))//当前聊天窗口
                            {
                                AddChatRecordOnHtml(message, false);//追加聊天内容
                                MessageInfo messageInfo = new MessageInfo()
                                {
                                    MsgID = message.Id,
                                    MsgType = message.Type
                                };
                                new SingleBiz().SendSingleChatDoneToSocket(messageInfo, info, true);
                            }
                            else
                            {
                                ConversactionsReceiveMessages(message, TalkType.User, false);
                            }
                        });
                    }
                }
                // With the reminders open, every message belongs to another conversation (its row in the list).
                else ConversactionsReceiveMessages(message, TalkType.User, false);
            }
        }
        #endregion

        #region 接收群消息

        /// <summary>
        /// 接收群消息
        /// </summary>
        private void GroupBiz_ReceiveMessageEvent(object sender, ApiMessage message, bool isTips)
        {
            // As in single chat, but the list key is GroupId and the list's group name is
            // refreshed from the message.
            if (info == null)
            {
                TaskEx.Run(() =>
                {
                    int msgNumber = 1;
                    bool isTip = true;
                    if (message.Uid == Config.ApiLoginInfo.uid)
                    {
                        msgNumber = 0;
                        isTip = false;
                    }
                    Main_Load.AddMsgImFunction(message.GroupId, message, TalkType.Group, msgNumber, isTip);
                    Main_Load.UpdateGropNameFun(message.GroupId, message.GroupName);
                });
            }
            else
            {
                if (!((info.IMType & TalkType.Remind) == TalkType.Remind))
                {
                    TaskEx.Run(() =>
                    {
                        // For the open group, Follow is copied into info.LastMessage before the
                        // append, and when GroupInfoChange is set the list name and the title with
                        // member count are refreshed. For other groups, a message whose Type is
                        // (MsgType)(-1) updates its row without a bubble.
                        if (info.UserID == message.GroupId)//当前聊天窗口
                        {
                            info.LastMessage.Follow = message.Follow;
                            AddChatRecordOnHtml(message, false);//追加聊天内容
                            if (message.GroupInfoChange)
                            {
                                Main_Load.UpdateGropNameFun(message.GroupId, message.GroupName);
                                ConversationNameChange(message.GroupName, message.GroupNumbers);
                            }
                        }
                        else
                        {
                            bool isDisplay = !(message.Type == (MsgType)(-1));
                            ConversactionsReceiveMessages(message, TalkType.Group, false, isDisplay);
                            Main_Load.UpdateGropNameFun(message.GroupId, message.GroupName);
                        }
                    });
                }
                else ConversactionsReceiveMessages(message, TalkType.Group, false, message.Type != (MsgType)(-1));
            }
        }
        #endregion

        #region 接收离线消息

        /// <summary>
        /// Offline messages are split by GroupId: "0" means single chat, anything else a group.
        /// Each single-chat sender and receiver pair, and each group, yields one list update built
        /// from its newest message, with an unread count reduced by what the newest server
        /// conversation record for that sender or group already covers.
        /// </summary>
        private void MessageBiz_ReceiveOfflineMessageEvent(List<ApiMessage> messages, List<TcpConversationResponse> tcpConversationResponses)
        {
            // msgNumber and isTips are assigned only in the branch with no open conversation; the
            // open-conversation branch passes msgNumber as it stands at that point.
            string userId = string.Empty;
            int msgNumber = 0;
            bool isTips = true;

            // Grouping by sender and receiver pair keeps a logged-in user's own messages to B
            // apart from B's messages to the logged-in user, each with its own newest Utc and
            // count.
            var list = messages.Where(a => a.GroupId == "0").GroupBy(b => new { b.Uid, b.ReceiverUid }).Select(c => new
            {
                Uid = c.Key.Uid,
                ReceiverUid = c.Key.ReceiverUid,
                Utc = c.Max(d => d.Utc),
                TotalRows = c.Count()
            });

            foreach (var item in list)
            {
                // The server record used is the one with the largest utc among those whose sid
                // equals the sender, while toRecord counts that sender's messages across all
                // receivers.
                TcpConversationResponse conversation = tcpConversationResponses.Where(x => x.sid == item.Uid)
                    .OrderByDescending(x => x.utc).FirstOrDefault();
                int totalRows = 0;
                var toRecord = messages.Where(a => a.GroupId == "0" && a.Uid == item.Uid).ToList();
                if (conversation != null)
                {
                    totalRows = toRecord.Count(x => x.Utc <= conversation.utc);//读数减少
                }

                // The newest message is found again by sender, receiver and the pair's maximum
                // Utc; when several share that Utc, the first in the list is used.
                ApiMessage resultMsg = messages.FirstOrDefault(a => a.Uid == item.Uid && a.ReceiverUid == item.ReceiverUid && a.Utc == item.Utc);
                if (resultMsg != null)
                {
                    if (info == null)
                    {
                        userId = resultMsg.Uid;
                        // Example: five offline messages from one sender, the newest record's utc
                        // covering two of them, gives 5 - 2 = 3 unread with a tip; if all five are
                        // covered the count is 0 and no tip. Own messages are listed under the
                        // receiver with 0 and no tip.
                        msgNumber = item.TotalRows - totalRows;
                        isTips = msgNumber != 0;
                        if (resultMsg.Uid == Config.ApiLoginInfo.uid)
                        {
                            userId = resultMsg.ReceiverUid;
                            msgNumber = 0;
                            isTips = false;
                        }
                        Main_Load.AddMsgImFunction(userId, resultMsg, TalkType.User, msgNumber, isTips);
                    }
                    else
                    {
                        ConversationsPositionChange(resultMsg, false, msgNumber);
                    }
                }
            }

            // Groups are keyed by GroupId; the sender taken is the one of the newest message, and
            // the server record matched is the one whose sid equals the GroupId.
            var groupChatList = messages.Where(a => a.GroupId != "0").GroupBy(b => b.GroupId).Select(c => new
            {
                Uid = c.OrderByDescending(d => d.Utc).First().Uid,
                GroupId = c.Key,
                Utc = c.Max(d => d.Utc),
                TotalRows = c.Count()
            });

            foreach (var item in groupChatList)
            {
                TcpConversationResponse conversation = tcpConversationResponses.Where(x => x.sid == item.GroupId)
                    .OrderByDescending(x => x.utc).FirstOrDefault();
                int totalRows = 0;
                var toRecord = messages.Where(a => a.GroupId != "0" && a.GroupId == item.GroupId).ToList();
                if (conversation != null)
                {
                    totalRows = toRecord.Count(x => x.Utc <= conversation.utc); //读数减少
                }

                ApiMessage resultMsg = messages.FirstOrDefault(a => a.Uid == item.Uid && a.GroupId == item.GroupId && a.Utc == item.Utc);
                if (resultMsg != null)
                {
                    if (info == null)
                    {
                        userId = resultMsg.Uid;
                        msgNumber = item.TotalRows - totalRows;
                        isTips = msgNumber != 0;
                        if (resultMsg.Uid == Config.ApiLoginInfo.uid)
                        {
                            userId = resultMsg.ReceiverUid;
                            msgNumber = 0;
                            isTips = false;
                        }
                        Main_Load.AddMsgImFunction(resultMsg.GroupId, resultMsg, TalkType.Group, msgNumber, isTips);
                    }
                    else
                    {
                        ConversationsPositionChange(resultMsg, false, msgNumber);
                    }
                }
            }
            // After both passes SetLeftSoftConversationFun is called once for the whole batch.
            Main_Load.SetLeftSoftConversationFun();
        }
        #endregion

        #region 撤回消息
        /// <summary>
        /// 撤回消息
        /// </summary>
        private void MessageBiz_RecallMessageEvent(ApiMessage message)
        {
            // The bubble text is replaced with message.Msg, JSON-encoded so quotes in the id or
            // text stay valid in the script, and the conversation row moves with countAccumulate
            // false. The null-conditional skips the page call before the browser exists.
            if (message != null)
            {
                //更新
                _ImWeb?.ExecuteJavascript("replaceRecallMsg(" + JsonConvert.SerializeObject(message.Id) + "," + JsonConvert.SerializeObject(message.Msg) + ")");
                ConversationsPositionChange(message, false, 0, false);
            }
        }
        #endregion

        #region 系统消息
        /// <summary>
        /// 接收系统消息
        /// </summary>
        private void GroupBiz_SendSystemNoticeEvent(object sender, ApiMessage message)
        {
            // Notices are ignored with no conversation open or when IMType equals Remind exactly.
            // For the open group the notice is appended as sent, otherwise it goes to the list;
            // when the open group's info changes, info.UserName takes the new name and the title
            // is rebuilt.
            if (info != null && info.IMType != TalkType.Remind)
            {
                TaskEx.Run(() =>
                {
                    if (info.UserID == message.GroupId)//当前聊天窗口
                    {
                        AddChatRecordOnHtml(message, true);//追加聊天内容
                    }
                    else
                    {
                        ConversactionsReceiveMessages(message, TalkType.Group, true);
                    }
                    if ((info.IMType & TalkType.Group) == TalkType.Group)
                    {
                        if (message.GroupInfoChange && info.UserID == message.GroupId)
                        {
                            info.UserName = message.GroupName;
                            ConversationNameChange(message.GroupName, message.GroupNumbers);
                        }
                    }
                });
            }
        }
        #endregion

        #region 消息接收完成
        /// <summary>
        /// Done events arriving before any conversation is opened are dropped. Otherwise the page
        /// state is set from the given state and the message's Utc, and ConversationInfoChange
        /// updates the open chat or the list row.
        /// </summary>
        private void MessageControl_ReceiveMessageDoneEvent(ApiMessage message, int state)
        {
            if (info == null)
                return;
            UpdateChatRecordStateOnHtml(message.Id, state, message.Utc);
            ConversationInfoChange(message, true);
        }
        #endregion

        #endregion

        #region 消息复制
        /// <summary>
        /// 复制消息
        /// </summary>
        private void MessageCopy_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The clipboard is emptied before CopyMessage is called with the id from argument 0;
            // the success tip is shown whatever CopyMessage did.
            Clipboard.Clear();//清空剪写板
            string id = (e.Arguments[0]).ToString();
            MessageBiz bll = new MessageBiz();
            bll.CopyMessage(id);
            TipOk tipOk = new TipOk();
            tipOk.TipText = "复制成功";
            Main_Load.ShowFormDialog(tipOk, FormType.Remind);
        }
        #endregion

        #region 取消预处理

        /// <summary>
        /// 撤回消息
        /// </summary>
        private void RecallMessage_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // An unknown id does nothing. The recall stops with the timeout tip when the server
            // timestamp is more than 180000 past the message Utc. Example: ServerStampTime 1000000
            // and Utc 900000 differ by 100000, so the recall goes ahead; Utc 800000 gives 200000
            // and only the tip.
            string id = (e.Arguments[0]).ToString();
            MessageBiz bll = new MessageBiz();
            ApiMessage msg = bll.GetMessage(id);
            if (msg != null)
            {
                if (CommonBiz.ServerStampTime - msg.Utc > 180000L)
                {
                    TipOk tipOk = new TipOk()
                    {
                        TipText = "撤回超时"
                    };
                    Main_Load.ShowFormDialog(tipOk, FormType.Remind);
                }
                else
                {
                    // A message with Backlog 1 first gets Backlog 0. The conversation's backlog
                    // list is reloaded, info's flag is set when any entries remain, and the page's
                    // list is redrawn from the serialized list.
                    if (msg.Backlog == 1)
                    {
                        new MessageBiz().UpdateMessageBacklog((e.Arguments[0]).ToString(), 0);
                        List<BackLogDTO> list = bll.GetBacklog(info.UserID, info.IMType);
                        info.SetFlag(info, list.Count > 0);
                        _ImWeb.ExecuteJavascript("getBacklog('" + JsonConvert.SerializeObject(list).ReplaceOutputToHtml() + "')");
                    }
                    // RecallMessage receives arguments 0 and 1 and the open conversation. Only a
                    // result with non-empty Msg replaces the bubble text and moves the
                    // conversation as sent.
                    ApiMessage resultMsg = bll.RecallMessage((e.Arguments[0]).ToString(), (e.Arguments[1]).ToString(), info);
                    if (resultMsg != null && !string.IsNullOrEmpty(resultMsg.Msg))
                    {
                        _ImWeb.ExecuteJavascript("replaceRecallMsg(" + JsonConvert.SerializeObject(id) + "," + JsonConvert.SerializeObject(resultMsg.Msg) + ")");
                        ConversationsPositionChange(resultMsg, true);
                    }
                }
            }
        }

        /// <summary>
        /// 文件上传进度
        /// </summary>
        private void CommonBiz_UpdateProgressStateEvent(object sender, UploadFileResult uploadFileResult)
        {
            // sender is the FileHelper that raised the event. On IsCompleted the multipart upload
            // is finished with CompleteMultipartFile and this handler detaches from that helper,
            // so its later progress events don't reach the page.
            if (uploadFileResult != null)
            {
                FileHelper fileHelper = (FileHelper)sender;
                UpdateProgressStateOnHtml(uploadFileResult);

                if (uploadFileResult.IsCompleted)
                {
                    fileHelper.CompleteMultipartFile();
                    fileHelper.UpdateProgressStateEvent -= CommonBiz_UpdateProgressStateEvent;
                }
            }
        }
        /// <summary>
        /// 文件上传完成
        /// </summary>
        private void FileHelper_UploadFileCompletedEvent(object sender, UploadFileResult uploadFileResult)
        {
            // The message is taken from messages by the result Id, null when it isn't there, and
            // passed with the open conversation to UploadChatFilePath; the handler then detaches
            // from that helper.
            ApiMessage message = messages.Where(a => a.Id == uploadFileResult.Id).FirstOrDefault();
            bool isSuccess = new MessageBiz().UploadChatFilePath(uploadFileResult, info, message);
            UpdateFileStateAfterFileCompleted(info, message, isSuccess);
            ((FileHelper)sender).UploadFileCompletedEvent -= FileHelper_UploadFileCompletedEvent;
        }

        private void UpdateFileStateAfterFileCompleted(TalkInfo talkInfo, ApiMessage message, bool isSuccess)
        {
            if ((info.IMType & TalkType.Remind) != TalkType.Remind && message != null)
            {
            }
        }

        /// <summary>
        /// 取消文件传输
        /// </summary>
        private void CancelUploadFile_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Argument 0 is the message id, arguments 1 and 2 go to CancelUploadFile. A tracked
            // helper loses both handlers and leaves FileHelperDic before the cancel call, so none
            // of its late progress or completion events are handled here. On success the bubble
            // gets state 2 with utc -1.
            string messageId = (e.Arguments[0]).ToString();
            if (FileHelperDic.ContainsKey(messageId))
            {
                FileHelper fileHelper = FileHelperDic[messageId];
                fileHelper.UpdateProgressStateEvent -= CommonBiz_UpdateProgressStateEvent;
                fileHelper.UploadFileCompletedEvent -= FileHelper_UploadFileCompletedEvent;
                FileHelperDic.Remove(messageId);
            }
            bool isSuccess = new MessageBiz().CancelUploadFile(messageId, (e.Arguments[1]).ToString(), (e.Arguments[2]).ToString());
            if (isSuccess)
            {
                UpdateChatRecordStateOnHtml((e.Arguments[0]).ToString(), 2, -1);
            }
        }


        /// <summary>
        /// Percentage is CompletedParts / TotalParts * 100 in float arithmetic: 3 of 8 parts gives
        /// 37.5. The local path has backslashes turned into slashes and is JSON-encoded, the type
        /// comes from GetFileType, and a null OSS path is sent as an empty string. Nothing is sent
        /// in the reminders view.
        /// </summary>
        private void UpdateProgressStateOnHtml(UploadFileResult uploadFileResult)
        {
            if (!((info.IMType & TalkType.Remind) == TalkType.Remind))
                _ImWeb.ExecuteJavascript(string.Format("progress('{0}','{1}',{2},{3},{4})", uploadFileResult.Id,
                        ((float)uploadFileResult.CompletedParts / (float)uploadFileResult.TotalParts) * 100, JsonConvert.SerializeObject(uploadFileResult.LocalFilePath.Replace(@"\", "/")), CommonBiz.GetFileType(uploadFileResult.LocalFilePath), JsonConvert.SerializeObject(uploadFileResult.OssFilePath ?? string.Empty)));
        }

        #endregion

        #region 文件下载
        /// <summary>
        /// 下载文件
        /// </summary>
        private void DownLoadFile_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Argument 0 is the message id and argument 1 the remote path.
            string id = (e.Arguments[0]).ToString();
            string path = (e.Arguments[1]).ToString();
            DownLoadFile(id, path);
        }

        public void DownLoadFile(string id, string ossPath)
        {
            // Example: remote path x/y/report.pdf in a single chat lands at Config.UserCachePath,
            // then the logged-in uid, Files, SingleChat and a yyyyMMdd folder for the local date,
            // ending in report.pdf; group chats use GroupChat instead.
            string localPath = Path.Combine(Config.ApiLoginInfo.uid, "Files", (info.IMType & TalkType.Group) == TalkType.Group ? "GroupChat" : "SingleChat",
                DateTime.Now.ToString("yyyyMMdd"));
            string fullPath = Path.Combine(Config.UserCachePath, localPath, Path.GetFileName(ossPath));

            // The download runs inside TaskEx.Run, and progress reaches the page through
            // FileHelper_UpdateProgressStateEvent.
            FileHelper fileHelper = new FileHelper(id, fullPath);
            fileHelper.UpdateProgressStateEvent += FileHelper_UpdateProgressStateEvent;
            TaskEx.Run(() =>
            {
                fileHelper.GetObjectProgress(ossPath);
            });
        }

        private void FileHelper_UpdateProgressStateEvent(object sender, UploadFileResult uploadFileResult)
        {
            // Same progress call as for uploads, but here the id is JSON-encoded. When all parts
            // are done, LocalUrl is stored without the UserCachePath prefix and with slashes, and
            // the handler detaches.
            TaskEx.Run(() =>
            {

                FileHelper fileHelper = (FileHelper)sender;
                _ImWeb.ExecuteJavascript(string.Format("progress({0},'{1}',{2},{3},{4})", JsonConvert.SerializeObject(uploadFileResult.Id),
                        ((float)uploadFileResult.CompletedParts / (float)uploadFileResult.TotalParts) * 100, JsonConvert.SerializeObject(uploadFileResult.LocalFilePath.Replace(@"\", "/")), CommonBiz.GetFileType(uploadFileResult.LocalFilePath), JsonConvert.SerializeObject(uploadFileResult.OssFilePath ?? string.Empty)));

                if (uploadFileResult.CompletedParts == uploadFileResult.TotalParts)
                {
                    new MessageBiz().UpdateLocalUrl(uploadFileResult.Id, uploadFileResult.LocalFilePath.Replace(Config.UserCachePath, "").Replace(@"\", "/"));
                    fileHelper.UpdateProgressStateEvent -= FileHelper_UpdateProgressStateEvent;
                }
            });
        }
        #endregion

        #region 文件打开

        /// <summary>
        /// 打开文件
        /// </summary>
        private void OpenFile_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Arguments: 0 message id, 1 local path with slashes, 2 open mode, 3 remote path for a
            // new download. When the message is found, its LocalUrl joined to UserCachePath
            // replaces the path given by the page.
            string id = (e.Arguments[0]).ToString();
            string path = (e.Arguments[1]).ToString().Replace("/", @"\");
            string type = (e.Arguments[2]).ToString();
            string downPath = (e.Arguments[3]).ToString();

            ApiMessage message = new MessageBiz().GetMessage(id);
            if (message != null)
            {
                path = Path.Combine(Config.UserCachePath, message.LocalUrl.Replace("/", @"\"));
            }

            if (File.Exists(path))
            {
                // Mode "0" passes the file to explorer.exe to open; any other value prefixes
                // "/select,", which makes Explorer open the folder with the file selected. A
                // missing file asks whether to download again, and OK starts DownLoadFile with the
                // remote path.
                path = type == "0" ? path : "/select," + path;
                System.Diagnostics.Process.Start("explorer.exe", path);
            }
            else
            {
                FormTips form = new FormTips();
                form.SetTipsText(_language.TipsBody, _language.TipsTitle, _language.TipsDownloadAgainText, "取消", true);
                if (Main_Load.ShowFormDialog(form, FormType.Fixed) == DialogResult.OK)
                {
                    DownLoadFile(id, downPath);
                }
            }
        }

        #endregion

        #region 消息界面追加处理

        /// <summary>
        /// 在消息界面追加聊天记录
        /// </summary>
        private void AddChatRecordOnHtml(ApiMessage message)
        {
            // Called for the processed outgoing text clone and for forwarded messages. Utc is set
            // to 0 on the passed object before it is serialized, and the conversation row is left
            // alone. The JSON goes through ReplaceOutputToHtml into a single-quoted argument,
            // followed by the logged-in uid.
            if ((info.IMType & TalkType.Remind) != TalkType.Remind && message != null)
            {
                message.Utc = 0;
                _ImWeb.ExecuteJavascript(string.Format("sendOneMsg('{0}','{1}')",
                    JsonConvert.SerializeObject(message).ReplaceOutputToHtml(), Config.ApiLoginInfo.uid));
            }
        }

        /// <summary>
        /// 在消息界面追加聊天记录
        /// </summary>
        private void AddChatRecordOnHtml(ApiMessage message, bool isSend)
        {
            // Keeps the message's Utc and also moves the conversation row through
            // ConversationsPositionChange with isSend.
            if ((info.IMType & TalkType.Remind) != TalkType.Remind && message != null)
            {
                _ImWeb.ExecuteJavascript(string.Format("sendOneMsg('{0}','{1}')", JsonConvert.SerializeObject(message).ReplaceOutputToHtml(), Config.ApiLoginInfo.uid));
                ConversationsPositionChange(message, isSend);
            }
        }

        /// <summary>
        /// 在消息界面修改聊天记录状态
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="state">1成功 2失败</param>
        private void UpdateChatRecordStateOnHtml(string messageId, int state, long utc, int uploadStatus = 0)
        {
            // The page gets the id, the state, "1" when the Group bit is set or "0", the utc and
            // the upload status. Example: group chat, state 3, utc 0 and default status call
            // MessageStatus with id, '3', '1', 0 and '0'. Nothing is sent in the reminders view.
            if (!((info.IMType & TalkType.Remind) == TalkType.Remind))
            {
                string isGroup = "0";
                if ((info.IMType & TalkType.Group) == TalkType.Group)
                    isGroup = "1";
                _ImWeb.ExecuteJavascript(string.Format("MessageStatus('{0}','{1}','{2}',{3},'{4}')", messageId, state, isGroup, utc, uploadStatus));
            }
        }

        /// <summary>
        /// 消息界面删除聊天记录
        /// </summary>
        private void DeleteMessageOnHtml(string id)
        {
            // Removes the bubble with this id; resend uses it so the message shows once.
            _ImWeb.ExecuteJavascript("delDom('" + id + "')");
        }

        /// <summary>
        /// 在消息界面修改聊天记录状态
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="state">1成功 2失败</param>
        private void MessageBiz_UpdateChatRecordStateEvent(object sender, string messageId, int state, long utc)
        {
            // State changes arrive for any conversation; they are ignored without a browser, with
            // no conversation open, in the reminders view or for an empty id, and the page update
            // runs inside TaskEx.Run.
            if (_ImWeb != null)
            {
                if (info != null && (info.IMType & TalkType.Remind) != TalkType.Remind)
                {
                    if (!string.IsNullOrEmpty(messageId))
                    {
                        TaskEx.Run(() =>
                        {
                            UpdateChatRecordStateOnHtml(messageId, state, utc);
                        });
                    }
                }
            }
        }
        #endregion

        #region 会话列表处理

        /// <summary>
        /// 接收消息会话处理
        /// </summary>
        /// <param name="message"></param>
        private void ConversactionsReceiveMessages(ApiMessage message, TalkType talkType, bool isSend, bool isDisplayBubble = true)
        {
            // Newlines in Msg become spaces on the message object itself, so later users of it see
            // the flattened text. The row key is the other party for user chats and GroupId for
            // groups; a missing IsRead counts as 1. Example: Uid equal to the logged-in uid and
            // ReceiverUid B in a user chat goes to row B with no bubble.
            if (message != null)
            {
                message.Msg = message.Msg.Replace("\n", " ");
                string id = talkType == TalkType.User ? message.Uid == Config.ApiLoginInfo.uid ? message.ReceiverUid : message.Uid : message.GroupId;
                isDisplayBubble = isDisplayBubble && message.Uid != Config.ApiLoginInfo.uid;    //发消息不弹提醒
                MessageInfo messageInfo = new MessageInfo()
                {
                    MsgID = message.Id,
                    IsRead = message.IsRead ?? 1,
                    Content = message.Msg,
                    Length = message.Length,
                    LocalFilePath = message.LocalUrl,
                    MsgType = message.Type,
                    Receiver = talkType == TalkType.User ? message.ReceiverUid : message.GroupId,
                    Sender = message.Uid,
                    Time = TimeStampHelper.ConvertStringToDateTime(message.Utc.ToString()),
                    TipsText = CommonBiz.GetTipsText(message.Msg, (int)message.Type),
                    Follow = message.Follow
                };
                Left_load.ReceiveMessagesFunction(id, messageInfo, talkType, isDisplayBubble);
            }
        }

        /// <summary>
        ///会话移动
        /// </summary>
        private void ConversationsPositionChange(ApiMessage message, bool isSend, int totalRows = 0, bool countAccumulate = true)
        {
            // Receiver is taken from ReceiverUid whatever the chat type. A positive totalRows goes
            // straight to info.FillMessage with that count; otherwise the open chat or the
            // message's row is updated, the row keyed by GroupId when it isn't "0" and otherwise
            // by the other party, with countAccumulate as the last argument.
            if (message != null)
            {
                message.Msg = message.Msg.Replace("\n", " ");
                MessageInfo messageInfo = new MessageInfo()
                {
                    Content = message.Msg,
                    IsRead = message.IsRead ?? 1,
                    MsgID = message.Id,
                    Length = message.Length,
                    Sender = message.Uid,
                    Receiver = message.ReceiverUid,
                    MsgType = message.Type,
                    Time = TimeStampHelper.ConvertStringToDateTime(message.Utc.ToString()),
                    TipsText = CommonBiz.GetTipsText(message.Msg, (int)message.Type),
                    Follow = message.Follow
                };

                if (totalRows > 0) //读数减少情况
                    info.FillMessage(messageInfo, totalRows, true);
                else
                {
                    // Exact IMType equality is used here: User with UserID equal to ReceiverUid,
                    // or Group with UserID equal to GroupId. Example: open user chat with B and a
                    // message sent to B fills the open chat instead of the list.
                    if (info?.IMType == TalkType.User && info?.UserID == message.ReceiverUid ||
                        info?.IMType == TalkType.Group && info?.UserID == message.GroupId)//当前聊天窗口
                    {
                        info.FillMessage(messageInfo, true);
                    }
                    else
                    {
                        string id = message.Uid == Config.ApiLoginInfo.uid ? message.ReceiverUid : message.Uid;
                        TalkType talkType = TalkType.User;
                        if (message.GroupId != "0")
                        {
                            id = message.GroupId;
                            talkType = TalkType.Group;
                        }
                        Left_load.ReceiveMessagesFunction(id, messageInfo, talkType, countAccumulate);
                    }
                }
            }
        }

        /// <summary>
        /// 会话已读
        /// </summary>
        private void ConversationInfoChange(ApiMessage message, bool isSend)
        {
            // Unlike the two builders above, Follow is left unset and IMType is tested by bits.
            // The open chat gets FillMessage with false; any other message updates the row keyed
            // by ReceiverUid.
            if (message != null)
            {
                message.Msg = message.Msg.Replace("\n", " ");
                MessageInfo messageInfo = new MessageInfo()
                {
                    Content = message.Msg,
                    IsRead = message.IsRead ?? 1,
                    MsgID = message.Id,
                    Length = message.Length,
                    Sender = message.Uid,
                    Receiver = message.ReceiverUid,
                    MsgType = message.Type,
                    Time = TimeStampHelper.ConvertStringToDateTime(message.Utc.ToString()),
                    TipsText = CommonBiz.GetTipsText(message.Msg, (int)message.Type),
                };
                if (((info.IMType & TalkType.User) == TalkType.User && info.UserID == message.ReceiverUid) ||
                    ((info.IMType & TalkType.Group) == TalkType.Group && info.UserID == message.GroupId))//当前聊天窗口
                {
                    info.FillMessage(messageInfo, false);
                }
                else
                {
                    //更新会话和置顶标志
                    Left_load.ForwardMessageCompletedExecute(message.ReceiverUid, messageInfo);
                }
            }
        }
        #endregion

        #region 会话名称变化处理
        /// <summary>
        /// Group titles read "name (count)"; names over 400 characters keep 395 and gain "...", and
        /// a null or empty name leaves only " (count)". Example: a 450-character name with 12
        /// members shows 395 characters, "..." and " (12)". User chats show the name unchanged.
        /// </summary>
        private void ConversationNameChange(string groupName, int groupNumbersCount)
        {
            string userName = groupName;
            if ((info.IMType & TalkType.Group) == TalkType.Group)
            {
                string username = string.Empty;
                if (!string.IsNullOrEmpty(groupName))
                    username = groupName.Length > 400 ?
                        groupName.Substring(0, 395) + "..." : groupName;

                userName = string.Format("{0} ({1})", username, groupNumbersCount);
            }
            _TH.SetLabelText(LabUserTitle, userName);
        }

        /// <summary>
        /// The list name changes for any group; the title only when that group is the open
        /// conversation.
        /// </summary>
        private void GroupBiz_UpdateGroupNameAndNumberEvent(string groupId, string groupName, int groupNumbers)
        {
            Main_Load.UpdateGropNameFun(groupId, groupName);
            if (info != null && info.UserID == groupId)
            {
                ConversationNameChange(groupName, groupNumbers);
            }
        }
        #endregion

        /// <summary>
        /// 更新语音消息的状态
        /// </summary>
        private void UpdateVoiceHear_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Argument 0 is the voice message id, passed with the open conversation.
            new MessageBiz().UpdateVoiceHear((e.Arguments[0]).ToString(), info);
        }

        #region 消息页面加载

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="_info"></param>
        public void SetInfo(TalkInfo _info)
        {
            // Switching away detaches the name handler from the previous TalkInfo and reports it
            // read over the socket before the new one is stored. IMType with the Remind bit loads
            // the reminders page, anything else the chat page, and GlobaVariable.IsLoadImWindow
            // records which.
            if (info != null)
            {
                info.OnSetUserName -= Info_OnSetUserName;
                new ConversationBiz().SendReadedToSocket(info);
            }
            info = _info;
            info.OnSetUserName += Info_OnSetUserName;
            if ((info.IMType & TalkType.Remind) != TalkType.Remind)
            {
                GlobaVariable.IsLoadImWindow = true;
                SetImWindow();
            }
            else
            {
                GlobaVariable.IsLoadImWindow = false;
                SetRemindWindow();
            }

        }

        /// <summary>
        /// 设置聊天窗口
        /// </summary>
        private void SetImWindow()
        {
            // Runs inside TaskEx.Run; labels and visibility go through _TH, and the split panels
            // are changed through Invoke when the container requires it. The member count is
            // fetched only when the Group bit is set.
            TaskEx.Run(() =>
            {
                int groupNumbersCount = 0;
                if ((info.IMType & TalkType.Group) == TalkType.Group)
                {
                    groupNumbersCount = new GroupBiz().GetGroupMembersCount(info.UserID);
                }
                ConversationNameChange(info.UserName, groupNumbersCount);
                _TH.SetLabelText(labNameInfo, info.UserDuties);
                UsermessageSend.SetInfo(info);
                _TH.SetControlVisibleandEnabled(PicViewTheDetails, true);
                _TH.SetControlVisibleandEnabled(labNameInfo, true);
                _TH.SetControlVisibleandEnabled(IMsplitContainerH5.Panel2, true);
                _TH.SetControlVisibleandEnabled(IMsplitContainerH5.Panel1, true);
                if (IMsplitContainerH5.InvokeRequired)
                {
                    IMsplitContainerH5.Invoke((Action)(() =>
                    {
                        IMsplitContainerH5.Panel2.Show();
                        IMsplitContainerH5.Panel1.Dock = DockStyle.Top;
                        IMsplitContainerH5.Panel2.Dock = DockStyle.Bottom;
                        // Panel1's height is the container height minus Panel1's current height
                        // minus 1: with the designer's 500 and 388 that gives 111.
                        IMsplitContainerH5.Panel1.ClientSize = new Size(IMsplitContainerH5.Width, IMsplitContainerH5.Height - IMsplitContainerH5.Panel1.Height - 1);
                    }));
                }
                else
                {
                    IMsplitContainerH5.Panel2.Show();
                    IMsplitContainerH5.Panel1.Dock = DockStyle.Top;
                    IMsplitContainerH5.Panel2.Dock = DockStyle.Bottom;
                    IMsplitContainerH5.Panel1.ClientSize = new Size(IMsplitContainerH5.Width, IMsplitContainerH5.Height - IMsplitContainerH5.Panel1.Height - 1);
                }

                //刷新职称信息
                if ((info.IMType & TalkType.User) == TalkType.User && info.UserDuties == string.Empty)
                {
                    // Only user chats with an empty UserDuties fetch the position. The label is
                    // set only when the returned UserId still equals info.UserID, so a reply for a
                    // conversation that has since been replaced is dropped.
                    TaskEx.Run(() =>
                    {
                        ContactsBiz bll = new ContactsBiz();
                        ApiUser user = bll.GetUserInfoFromApi(info.UserID);
                        if (user != null && user.PositionName != null && user.UserId == info.UserID)
                        {
                            _TH.SetLabelText(labNameInfo, user.PositionName);
                        }
                    });
                }

                // The chat page is loaded from UI/index.html under Config.ZipCachePath, with
                // backslashes turned into slashes.
                string resourcePath = Config.ZipCachePath.Replace(@"\", "/") + "/UI/index.html";
                _ImWeb.LoadUrl(resourcePath);
            });
        }

        /// <summary>
        /// 设置提醒窗口
        /// </summary>
        private void SetRemindWindow()
        {
            // Hides the details button, position label and send area, fills the control and
            // Panel1, shows the reminders title, loads UI/remark.html and sets PageIndex to 1.
            TaskEx.Run(() =>
            {
                _TH.SetControlVisibleandEnabled(PicViewTheDetails, false);
                _TH.SetControlVisibleandEnabled(labNameInfo, false);
                _TH.SetControlVisibleandEnabled(IMsplitContainerH5.Panel2, false);
                _TH.SetControlVisibleandEnabled(IMsplitContainerH5.Panel1, true);
                if (IMsplitContainerH5.InvokeRequired)
                {
                    IMsplitContainerH5.Invoke((Action)(() =>
                    {
                        IMsplitContainerH5.Panel2.Hide();
                        IMsplitContainerH5.Panel1.Dock = this.Dock = DockStyle.Fill;
                        IMsplitContainerH5.Panel2.Dock = DockStyle.None;
                        IMsplitContainerH5.Panel1.ClientSize = new Size(IMsplitContainerH5.Width, IMsplitContainerH5.Height);
                    }));
                }
                else
                {
                    IMsplitContainerH5.Panel2.Hide();
                    IMsplitContainerH5.Panel1.Dock = this.Dock = DockStyle.Fill;
                    IMsplitContainerH5.Panel2.Dock = DockStyle.None;
                    IMsplitContainerH5.Panel1.ClientSize = new Size(IMsplitContainerH5.Width, IMsplitContainerH5.Height);
                }
                _TH.SetLabelText(LabUserTitle, _language.RemindText);
                string resourcePath = Config.ZipCachePath.Replace(@"\", "/") + "/UI/remark.html";
                _ImWeb.LoadUrl(resourcePath);
                PageIndex = 1;
            });
        }

        /// <summary>
        /// 加载待办
        /// </summary>
        private void LoadRemind_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Each call requests PageIndex with PageSize, 20 by default, then advances, so after
            // SetRemindWindow the calls ask for pages 1, 2, 3 and so on.
            List<RemindDTO> list = new RemindBiz().GetReminds(PageIndex, PageSize);
            _ImWeb.ExecuteJavascript("getData('" + JsonConvert.SerializeObject(list).ReplaceOutputToHtml() + "')");
            PageIndex += 1;
        }

        /// <summary>
        /// 待办信息
        /// </summary>
        private void GetMeGssageBacklog_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Arguments 0 and 1 go to GetMessageBacklog with the open conversation's type and id;
            // getmore receives the records and the extra tag "待办".
            List<ChatRecordDTO> messages = new MessageBiz().GetMessageBacklog((e.Arguments[0]).ToString(), (e.Arguments[1]).ToString(), info.IMType, info.UserID);
            _ImWeb.ExecuteJavascript("getmore('" + JsonConvert.SerializeObject(messages).ReplaceOutputToHtml() + "','" + Config.ApiLoginInfo.uid + "','待办')");
        }


        /// <summary>
        /// 标记或取消标记待办
        /// </summary>
        private void UpdateMessageBacklog_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // int.Parse throws when argument 1 isn't a number. The value goes to
            // UpdateMessageBacklog for the id in argument 0; the backlog list and info's flag are
            // then refreshed as in recall, and the tip picks one text for 0 and another for any
            // other value.
            int backlog = int.Parse((e.Arguments[1]).ToString());
            MessageBiz bll = new MessageBiz();
            bll.UpdateMessageBacklog((e.Arguments[0]).ToString(), backlog);
            List<BackLogDTO> list = bll.GetBacklog(info.UserID, info.IMType);
            info.SetFlag(info, list.Count > 0);
            _ImWeb.ExecuteJavascript("getBacklog('" + JsonConvert.SerializeObject(list).ReplaceOutputToHtml() + "')");
            TipOk tipOk = new TipOk();
            tipOk.TipText = backlog == 0 ? "处理完成" : "标记成功";
            Main_Load.ShowFormDialog(tipOk, FormType.Remind);
        }

        /// <summary>
        /// 加载更多历史记录
        /// </summary>
        private void LoadMoreMessage_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Argument 0 is the number of records to skip; a value that doesn't parse leaves skip
            // at 0 and fetches the first page again. One page of PageSize records is sorted newest
            // first by Date before going to getmore.
            if (!((info.IMType & TalkType.Remind) == TalkType.Remind))
            {
                int skip = 0;
                string totalRows = e.Arguments[0].ToString();
                int.TryParse(totalRows, out skip);
                List<ChatRecordDTO> messages = new MessageBiz().GetChatRecordes(info.UserID, skip, PageSize, info.IMType);
                messages = messages.OrderByDescending(x => x.Date).ToList();
                string json = JsonConvert.SerializeObject(messages).ReplaceOutputToHtml();

                _ImWeb.ExecuteJavascript("getmore('" + json + "','" + Config.ApiLoginInfo.uid + "')");
            }
        }

        /// <summary>
        /// 加载浏览器
        /// </summary>
        private void LoadChromiumWebBrowser()
        {
            // Runs once from the Load event: the browser fills PanlH5 and the details button gets
            // its normal image. Each name below is bound on GlobalObject to its handler; the page
            // calls these exact names, and every handler reads its inputs by position from
            // e.Arguments.
            _ImWeb = new ChromiumWebBrowser();
            Region region = new Region();
            _ImWeb.Invalidate(region);
            _TH.SetControlDockStyle(_ImWeb, DockStyle.Fill);
            _ImWeb.SuspendLayout();
            _TH.AddControlObject(PanlH5, _ImWeb);
            _TH.SetPictureBoxImage(PicViewTheDetails, ResourceSkpeeperManager.GetImage("btn_more_title_nor"));
            _ImWeb.GlobalObject.AddFunction("cancelUploadFile").Execute += CancelUploadFile_Execute;                    //取消上传文件
            _ImWeb.GlobalObject.AddFunction("recallMessage").Execute += RecallMessage_Execute;                          //撤回消息
            _ImWeb.GlobalObject.AddFunction("downLoadFile").Execute += DownLoadFile_Execute;                            //下载文件
            _ImWeb.GlobalObject.AddFunction("openFile").Execute += OpenFile_Execute;                                    //文件文件定位
            _ImWeb.GlobalObject.AddFunction("messageForward").Execute += MessageForward_Execute;                        //消息转发
            _ImWeb.GlobalObject.AddFunction("messageCopy").Execute += MessageCopy_Execute;                              //消息复制
            _ImWeb.GlobalObject.AddFunction("showImg").Execute += ShowImg_Execute;                                      //显示图片
            _ImWeb.GlobalObject.AddFunction("showUserInfo").Execute += ShowUserInfo_Execute;                            //显示人员信息
            _ImWeb.GlobalObject.AddFunction("resendMessage").Execute += ResendMessage_Execute;                          //重新发送信息
            _ImWeb.GlobalObject.AddFunction("loadMoreMessage").Execute += LoadMoreMessage_Execute;                      //加载更多消息
            _ImWeb.GlobalObject.AddFunction("updateMessageBacklog").Execute += UpdateMessageBacklog_Execute;               //标记待办
            _ImWeb.GlobalObject.AddFunction("getMessageBacklog").Execute += GetMeGssageBacklog_Execute;                 //获取待办
            _ImWeb.GlobalObject.AddFunction("updateVoiceHear").Execute += UpdateVoiceHear_Execute;                      //修改语音消息状态
            _ImWeb.GlobalObject.AddFunction("initData").Execute += InitData_Execute;                                    //加载首次数据
            _ImWeb.GlobalObject.AddFunction("loadRemind").Execute += LoadRemind_Execute;                                //加载待办
            _ImWeb.GlobalObject.AddFunction("openWebBrowser").Execute += OpenWebBrowser_Execute;                        //打开浏览器/打开分享
            _ImWeb.GlobalObject.AddFunction("getServerStampTime").Execute += GetServerStampTime;                        //获取服务器时间戳
            _ImWeb.GlobalObject.AddFunction("LoadAiteMessage").Execute += LoadAiteMessage_Execute;                      //艾特群成员
            _ImWeb.GlobalObject.AddFunction("CancelGroupCall").Execute += CancelGroupCall_Execute;                      //取消艾特的消息
        }

        /// <summary>
        /// 取消艾特的群成员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelGroupCall_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Passes the request to the open TalkInfo's CancelGroupCall.
            info.CancelGroupCall();
        }

        /// <summary>
        /// 艾特的群成员
        /// </summary>
        private void LoadAiteMessage_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Argument 1 names an anchor message; its Utc and argument 0 go to GetMessageBacklog,
            // and getmore receives the result tagged "艾特". An unknown anchor id does nothing.
            ApiMessage message = new MessageBiz().GetMessage((e.Arguments[1]).ToString());
            if (message != null)
            {
                List<ChatRecordDTO> messages = new MessageBiz().GetMessageBacklog(message.Utc.ToString(), (e.Arguments[0]).ToString(), info.IMType, info.UserID);
                _ImWeb.ExecuteJavascript("getmore('" + JsonConvert.SerializeObject(messages).ReplaceOutputToHtml() + "','" + Config.ApiLoginInfo.uid + "','艾特')");
            }
        }

        /// <summary>
        /// 获取服务器时间戳
        /// </summary>
        private void GetServerStampTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Answers by calling serverStampTime on the page with CommonBiz.ServerStampTime as a
            // quoted string.
            _ImWeb.ExecuteJavascript("serverStampTime('" + CommonBiz.ServerStampTime.ToString() + "')");
        }

        /// <summary>
        /// 打开浏览器
        /// </summary>
        private void OpenWebBrowser_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Argument 0 goes to BrowserHelper.OpenBrowserUrl.
            BrowserHelper.OpenBrowserUrl(e.Arguments[0].ToString());
        }

        /// <summary>
        /// 加载首次数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitData_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The watermark is set before the first page of PageSize records, skip 0, is sent to
            // getChat with the logged-in uid.
            _ImWeb.ExecuteJavascript("mark('" + Config.ApiLoginInfo.WaterMark + "')");
            List<ChatRecordDTO> messages = new MessageBiz().GetChatRecordes(info.UserID, 0, PageSize, info.IMType);
            string json = JsonConvert.SerializeObject(messages).ReplaceOutputToHtml();
            _ImWeb.ExecuteJavascript("getChat('" + json + "','" + Config.ApiLoginInfo.uid + "')");
        }

        /// <summary>
        /// 销毁全部浏览器
        /// </summary>
        public void ChromiumWebBrowserDispose()
        {
            // Disposes the browser once it has been created; the _ImWeb field keeps its reference.
            if (_ImWeb != null)
            {
                _ImWeb.Dispose();
            }
        }

        /// <summary>
        /// 显示用户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowUserInfo_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Argument 0 is the user id shown in the card dialog.
            string uid = (e.Arguments[0]).ToString();
            UserCard userCard = new UserCard();
            userCard.SetUserID(uid);
            Main_Load.ShowFormDialog(userCard, FormType.Title);
        }

        /// <summary>
        /// Keeps the title in step when the open TalkInfo reports a new name; SetInfo moves this
        /// subscription from one TalkInfo to the next.
        /// </summary>
        private void Info_OnSetUserName(TalkInfo talkInfo, string userName)
        {
            _TH.SetLabelText(LabUserTitle, userName);
        }

        /// <summary>
        ///  放大图片
        /// </summary>
        private void ShowImg_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Argument 0 is a JSON array of image addresses and argument 1 a local path. When that
            // file is missing, photo/pic_none_big.png under the application base folder is used
            // and also inserted first in the list.
            List<string> urls = JsonConvert.DeserializeObject<List<string>>((e.Arguments[0]).ToString());
            string localUrl = (e.Arguments[1]).ToString();
            if (!File.Exists(localUrl))
            {
                localUrl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "photo", "pic_none_big.png");
                urls.Insert(0, localUrl);
            }
            UserPhoto userPhoto = new UserPhoto(urls, localUrl);
            userPhoto.Show();
        }

        private void SetStyles()
        {
            // Turns on double buffering and full repainting on resize for this control before the
            // contact picker opens.
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region 截取屏幕

        public void OpenScreenshotWindow()
        {
            // Passes the request to the send box.
            UsermessageSend.OpenScreenshotWindow();
        }
        #endregion

        private void MessageControl_Load(object sender, EventArgs e)
        {
            // The browser and all page functions exist only from this point on.
            LoadChromiumWebBrowser();
        }
        private void PanlH5_SizeChanged(object sender, EventArgs e)
        {
            // Skipped while GlobaVariable.IsCaptureImage is set; otherwise, once the browser
            // exists, the page gets PanlH5's new width and height through SetBodySize.
            if (!GlobaVariable.IsCaptureImage)
            {
                Size messageSize = PanlH5.Size;
                if (_ImWeb != null)
                {
                    _ImWeb.ExecuteJavascript("SetBodySize(" + messageSize.Width + "," + messageSize.Height + ")");
                }
            }
        }
    }
}
