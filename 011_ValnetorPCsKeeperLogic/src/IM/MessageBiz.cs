/*
 * Moves chat messages between the local chat-record store, the web API and the socket channel.
 * Read paths, such as history pages, backlog lists and search, query ChatRecordLogic and then
 * rewrite file paths, avatars and approval texts before returning. Write paths, such as read
 * states, upload completion, recall, forward and backlog flags, update the local row and then
 * notify the server through SingleBiz, GroupBiz or TcpHelper. Offline delivery runs on background
 * tasks: a socket notice starts paged API pulls, and each page advances the stored "Offline" sync
 * time. The page is then parsed by message code, checked against stored rows, saved and raised
 * through ReceiveOfflineMessageEvent. The current user's id and name come from Config.ApiLoginInfo
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Valnetor.PCsKeeper.Communication.WebApi;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DataBase;
using Valnetor.PCsKeeper.Entity.DTO;
using Valnetor.PCsKeeper.Entity.Tcp;
using Valnetor.PCsKeeper.Entity.Tcp.Response;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Logic.Common;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Logic.Tcp;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Extentions;
using Valnetor.PCsKeeper.Public.Helper;
using Valnetor.PCsKeeper.DataOperation;
using Valnetor.PCsKeeper.DataOperation.DataLogic;

namespace Valnetor.PCsKeeper.Logic.IM
{
    /// <summary>
    /// Has no instance fields; every method creates the logic and biz objects it needs for each
    /// call, so any instance behaves the same. The static events are shared by all instances.
    /// </summary>
    public class MessageBiz
    {
        /// <summary>
        /// 根据消息接收后更改已读状态事件
        /// </summary>
        public static event Action<object, string, int, long> UpdateMessageStateEvent;

        /// <summary>
        /// 文件转发消息实现方法
        /// </summary>
        public static event Action<ApiMessage> ForwardMessageEvent;

        /// <summary>
        /// 用户撤回消息Socket通知事件
        /// </summary>
        public static event Action<ApiMessage> RecallMessageEvent;

        /// <summary>
        /// 离线消息接收完成事件
        /// </summary>
        public static event Action<List<ApiMessage>, List<TcpConversationResponse>> ReceiveOfflineMessageEvent;

        /// <summary>
        /// 根据聊天信息更改语音已读状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="talkInfo"></param>
        public void UpdateVoiceHear(string id, TalkInfo talkInfo)
        {
            // Marks the voice message heard first, then reads the record back so the done notice
            // carries the stored id and type; when the row is missing nothing is sent.
            new ChatRecordLogic().UpdateVoiceHear(id);
            var result = new ChatRecordLogic().QueryChatRecord(id);
            if (result != null)
            {
                // Only MsgID and MsgType are filled, so SendSingleChatDoneToSocket gets no
                // content, only which message it concerns.
                var message = new MessageInfo { MsgID = result.Id, MsgType = result.Type };
                new SingleBiz().SendSingleChatDoneToSocket(message, talkInfo);
            }
        }

        public ApiMessage GetMessage(string messageId)
        {
            var result = new ChatRecordLogic().QueryChatRecord(messageId);
            return result;
        }

        /// <summary>
        /// Returns the follow-up items of one conversation: a group is filtered by the group id
        /// alone, a person by the given id together with the current user's uid.
        /// </summary>
        public List<BackLogDTO> GetBacklog(string userId, TalkType type)
        {
            List<BackLogDTO> result = null;
            if (type == TalkType.Group)
            {
                result = new ChatRecordLogic().QueryGroupBlackLog(userId);
            }
            else
            {
                result = new ChatRecordLogic().QuerySingleBlackLog(userId, Config.ApiLoginInfo.uid);
            }
            result.ForEach(x =>
            {
                // Avatar paths are made absolute with forward slashes; when no file exists there,
                // photo\default.png under Config.BaseDirectory is used instead, so every item ends
                // with a file path for its avatar.
                var path = CommonBiz.GetAbsolutePath(x.Avatar).Replace("\\","/");
                x.Avatar = !File.Exists(path) ? Path.Combine(Config.BaseDirectory, "photo\\default.png") : path;
            });
            return result;
        }

        /// <summary>
        /// 查询消息数量
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public int GroupRecordCount(string groupId)
        {
            return new ChatRecordLogic().QueryGroupRecordCount(groupId);
        }

        /// <summary>
        /// 获取最近聊天记录，单人传好友Id,群组传群组id
        /// </summary>
        /// <param name="userId"></param>
        public List<ChatRecordDTO> GetChatRecordes(string userId, int pageIndex, int pageSize, TalkType talkType)
        {
            var result = new List<ChatRecordDTO>();
            // Person pages are selected by friend id plus the current user's uid, group pages by
            // group id alone; both pass through DoMessageProcess before returning.
            if (talkType == TalkType.Person)
            {
                result = new ChatRecordLogic().QuerySingleChatRecord(pageIndex, pageSize, userId,
                    Config.ApiLoginInfo.uid);
            }
            else
            {
                result = new ChatRecordLogic().QueryGroupChatRecord(pageIndex, pageSize, userId);
            }
            DoMessageProcess(result, userId, talkType);
            return result;
        }

        /// <summary>
        /// Rewrites every message of the loaded pages in place: local and avatar paths become
        /// absolute with forward slashes, and a missing avatar file falls back to the default
        /// picture. The current user's name is swapped out of their own system messages, and
        /// approval texts are set through GetApprovalMsg. A null or empty list is left untouched.
        /// </summary>
        public void DoMessageProcess(List<ChatRecordDTO> result, string userId, TalkType talkType)
        {
            if (result != null && result.Count > 0)
            {
                var userIdList = new List<string>();
                var tempUserId = string.Empty;
                result.ForEach(a => a.Messages.Where(b => b.Type == MsgType.SystemMessage).ToList().ForEach(c =>
                {

                    // The pattern takes ids wrapped in braces that start with a letter or digit
                    // and have at least two characters, so "{a1-b2}" yields "a1-b2" while "{x}" is
                    // not matched.
                    var userIdMatchs = Regex.Matches(c.Msg, @"\{[a-zA-Z0-9][-a-zA-Z0-9]+}");
                    foreach (Match match in userIdMatchs)
                    {
                        tempUserId = match.Value.Replace("{", "").Replace("}", "");
                        // Each id is kept once; blank and repeated ids are skipped.
                        if (!string.IsNullOrWhiteSpace(tempUserId) && !userIdList.Contains(tempUserId))
                        {
                            userIdList.Add(tempUserId);
                        }
                    }
                }));

                result.ForEach(a => a.Messages.ForEach(b =>
                {
                    // LocalUrl is rewritten even when no file exists at that path; only the avatar
                    // gets a fallback.
                    var localPath = CommonBiz.GetAbsolutePath(b.LocalUrl).Replace("\\","/");
                    var avatarPath = CommonBiz.GetAbsolutePath(b.Avatar).Replace("\\","/");
                    b.LocalUrl = localPath;
                    b.Avatar = !File.Exists(avatarPath) ? Path.Combine(Config.BaseDirectory, "photo\\default.png") : avatarPath;
                    if (b.Type == MsgType.SystemMessage)
                    {
                        // Only system messages whose Uid is the current user are changed: every
                        // occurrence of the user's display name becomes the name of UsageEnum.你.
                        if (b.Uid == Config.ApiLoginInfo.uid)
                            b.Msg = b.Msg.Replace(Config.ApiLoginInfo.UserName, UsageEnum.你.ToString());
                    }

                    // Runs for every message, and GetApprovalMsg empties Ext on each one, so the
                    // returned DTOs no longer carry their extension data.
                    GetApprovalMsg(b, CommonBiz.WAIT_MSG, CommonBiz.RECALL_MSG, CommonBiz.OVER_MSG);
                }));
            }
        }

        /// <summary>
        /// 审批消息显示处理
        /// </summary>
        /// <param name="b"></param>
        /// <param name="waitMsg"></param>
        /// <param name="recallMsg"></param>
        /// <param name="overMsg"></param>
        public static void GetApprovalMsg(ApiMessage b, string waitMsg, string recallMsg, string overMsg)
        {
            // The state is found by plain substring search in Ext, so it depends on the exact
            // spacing "\"state\": N"; a compact "\"state\":2" matches nothing and Msg keeps its
            // text. For a report, Ext containing "\"state\": 4" gives waitMsg, "\"state\": 5"
            // gives recallMsg and "\"state\": 6" gives overMsg.
            if (b.Type == MsgType.Report)//报告
            {
                if (b.Ext.ToSafeString().Contains("\"state\": 2") || b.Ext.ToSafeString().Contains("\"state\": 4"))
                    b.Msg = waitMsg;
                else if (b.Ext.ToSafeString().Contains("\"state\": 3") || b.Ext.ToSafeString().Contains("\"state\": 5"))
                    b.Msg = recallMsg;
                else if (b.Ext.ToSafeString().Contains("\"state\": 6"))
                    b.Msg = overMsg;
            }
            // MeetingForm and Arrange map state 1 to wait, 3 to recall and 2 to over. Business
            // maps 0 or 1 to wait, 3 or 4 to recall and 2 to over. Within each type the first
            // matching check wins when Ext holds several state entries.
            if (b.Type == MsgType.MeetingForm)//会议发起
            {
                if (b.Ext.ToSafeString().Contains("\"state\": 1"))
                    b.Msg = waitMsg;
                else if (b.Ext.ToSafeString().Contains("\"state\": 3"))
                    b.Msg = recallMsg;
                else if (b.Ext.ToSafeString().Contains("\"state\": 2"))
                    b.Msg = overMsg;
            }
            else if (b.Type == MsgType.Arrange) //出差发起
            {
                if (b.Ext.ToSafeString().Contains("\"state\": 1"))
                    b.Msg = waitMsg;
                else if (b.Ext.ToSafeString().Contains("\"state\": 3"))
                    b.Msg = recallMsg;
                else if (b.Ext.ToSafeString().Contains("\"state\": 2"))
                    b.Msg = overMsg;
            }
            else if (b.Type == MsgType.Business)//商务发起
            {
                if (b.Ext.ToSafeString().Contains("\"state\": 0") || b.Ext.ToSafeString().Contains("\"state\": 1"))
                    b.Msg = waitMsg;
                else if (b.Ext.ToSafeString().Contains("\"state\": 3") || b.Ext.ToSafeString().Contains("\"state\": 4"))
                    b.Msg = recallMsg;
                else if (b.Ext.ToSafeString().Contains("\"state\": 2"))
                    b.Msg = overMsg;
            }
            // Ext is cleared for every message type, not only the approval types, and also when no
            // state matched.
            b.Ext = string.Empty;
        }

        /// <summary>
        /// 发送聊天消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="talkInfo"></param>
        public ApiMessage AddMessageOnLocal(MessageInfo message, TalkInfo talkInfo)
        {
            // Returns null when IMType is neither Person nor Group.
            ApiMessage result = null;
            //发送单聊消息
            if (talkInfo.IMType == TalkType.Person)
            {
                result = new SingleBiz().AddSingleChatOnLocal(message, talkInfo);
            }
            //发送群聊消息
            else if (talkInfo.IMType == TalkType.Group)
            {
                result = new GroupBiz().AddGroupChatOnLocal(message, talkInfo);
            }
            return result;
        }

        /// <summary>
        /// 发送消息后是否遗忘消息
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="backlog"></param>
        /// <returns></returns>
        public ApiResult UpdateMessageBacklog(string messageId, int backlog)
        {
            // The server call comes first, and the local backlog flag is written only when the API
            // answers with Status 1; a null or failed response leaves the store unchanged and is
            // returned to the caller. cvsaType is sent as 0 when GroupId is "0" and as 1
            // otherwise.
            var message = new ChatRecordLogic().QueryChatRecord(messageId);

            var result = AddMessageBacklogByApi(message.Uid, message.ReceiverUid, message.GroupId,
                messageId, message.GroupId == "0" ? 0 : 1, Config.ApiLoginInfo.uid, backlog);
            if (null != result && result.Status == 1)
            {
                new ChatRecordLogic().UpdateBacklog(messageId, backlog);
            }
            return result;
        }

        /// <summary>
        /// 从数据库获取遗忘的数据
        /// </summary>
        /// <returns></returns>
        public List<ChatRecordDTO> GetMessageBacklog(string begin, string end, TalkType type, string userId)
        {
            // Group backlog is filtered by group id, single backlog also by the current uid; begin
            // and end are passed through as given. The list is then sorted newest first by Date
            // before path and approval processing.
            var result = new List<ChatRecordDTO>();
            if (type == TalkType.Group)
            {
                result = new ChatRecordLogic().QueryBlackLogGroupChatRecord(begin, end, userId);
            }
            else
            {
                result = new ChatRecordLogic().QueryBlackLogSingleChatRecord(begin, end, userId, Config.ApiLoginInfo.uid);
            }

            result = result.OrderByDescending(x => x.Date).ToList();
            DoMessageProcess(result, userId, type);
            return result;
        }


        /// <summary>
        /// 搜索聊天记录
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="userIdOrGroupId"></param>
        /// <param name="keyword"></param>
        /// <param name="talkType"></param>
        /// <returns></returns>
        public HistoryChatRecordDTO SearchHistory(
            int pageIndex, int pageSize, string userIdOrGroupId, string keyword, TalkType talkType)
        {
            HistoryChatRecordDTO result;
            if (talkType == TalkType.Group)
            {
                result = new ChatRecordLogic().SearchGroupChatRecord(
                    pageIndex, pageSize, userIdOrGroupId, keyword);
            }
            else
            {
                result = new ChatRecordLogic().SearchSingleChatRecord(
                    pageIndex, pageSize, userIdOrGroupId, keyword, Config.ApiLoginInfo.uid);
            }
            // Search results are re-sorted oldest first by Utc, whatever order the query returned.
            result.Messages = result.Messages.OrderBy(x => x.Utc).ToList();
            result.Messages.ForEach(x =>
            {
                // LocalUrl is appended directly to the user cache path with forward slashes and
                // emptied when no file exists there. Callers therefore see either an existing path
                // or an empty string.
                var path = Config.UserCachePath.Replace("\\","/") + x.LocalUrl;
                x.LocalUrl = File.Exists(path) ? path : "";
            });
            return result;

        }

        /// <summary>
        /// 更新聊天记录读取状态
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="isSuccess"></param>
        /// <param name="talkInfo"></param>
        /// <returns></returns>
        public bool UpdateChatRecordState(string messageId, bool isSuccess, TalkInfo talkInfo)
        {

            // Read states are 1 for a person sent successfully, 0 for a group sent successfully
            // and 3 for any failure. userId stays "0" for a person and is the talk's UserID for a
            // group; for example, a failed group send writes state 3 with talkInfo.UserID.
            string userId = "0";
            var readState = isSuccess ? 1 : 3;
            if (talkInfo.IMType == TalkType.Group)
            {
                userId = talkInfo.UserID;
                readState = isSuccess ? 0 : 3;
            }
            // On failure the network check result is stored in Config.IsNetworkIsAvailable, and
            // then either the no-network tip or the socket-error tip is shown; the failed state is
            // still written below.
            if (readState == 3)
            {
                Config.IsNetworkIsAvailable = ComputerInfo.GetNetworkIsAvailable();
                if (!Config.IsNetworkIsAvailable)
                {
                    //没有网络
                    Main_Load.ErrorTip(ErrorEnum.Nonetwork);
                }
                else
                {
                    //Socket通道已断开，请稍后重试
                    Main_Load.ErrorTip(ErrorEnum.TcpError);
                }
            }
            // True when at least one row changed.
            return new ChatRecordLogic().UpdateReadState(messageId, readState, userId) > 0;
        }

        /// <summary>
        /// 更新聊天记录读取状态和utc
        /// </summary>
        /// <returns></returns>
        public bool UpdateRecordStateAndUtc(string messageId, bool isSuccess, TalkType talkType, long utc)
        {
            var readState = isSuccess ? 1 : 3;
            // TalkType is tested as a flag here, so any value with the Group bit set counts as a
            // group. Unlike UpdateChatRecordState, no user id is passed, and the utc is stored
            // together with the state.
            if ((talkType & TalkType.Group) == TalkType.Group)
            {
                readState = isSuccess ? 0 : 3;
            }
            if (readState == 3)
            {
                Config.IsNetworkIsAvailable = ComputerInfo.GetNetworkIsAvailable();
                if (!Config.IsNetworkIsAvailable)
                {
                    //没有网络
                    Main_Load.ErrorTip(ErrorEnum.Nonetwork);
                }
                else
                {
                    //Socket通道已断开，请稍后重试
                    Main_Load.ErrorTip(ErrorEnum.TcpError);
                }
            }
            return new ChatRecordLogic().UpdateChatReadState(messageId, readState, utc) > 0;
        }

        /// <summary>
        /// 更新语音的本地路径
        /// </summary>
        /// <param name="id">消息ID</param>
        /// <param name="localUrl">本地路径</param>
        public void UpdateLocalUrl(string id, string localUrl)
        {
            new ChatRecordLogic().UpdateLocalUrl(id, localUrl);
        }

        /// <summary>
        /// 根据消息ID更新发送时间
        /// </summary>
        /// <param name="id"></param>
        /// <param name="utc"></param>
        public void UpdateMessageUtc(string id, long utc)
        {
            new ChatRecordLogic().UpdateMessageUtc(id, utc);
        }

        /// <summary>
        /// 文件上传成功后修改数据
        /// </summary>
        /// <param name="uploadFileResult">上传文件后的结果信息</param>
        /// <param name="talkInfo">聊天对象信息</param>
        /// <param name="apiMessage">聊天消息</param>
        /// <returns></returns>
        public bool UploadChatFilePath(UploadFileResult uploadFileResult, TalkInfo talkInfo, ApiMessage apiMessage)
        {
            var bizChat = new ChatRecordLogic();
            // The upload row is set to status 1 with the OSS path before anything else, even when
            // apiMessage is null, so the stored upload state never depends on the socket send.
            bizChat.UpdateUploadStatus(uploadFileResult.Id, 1, uploadFileResult.OssFilePath);
            var result = false;
            if (apiMessage != null && !string.IsNullOrEmpty(apiMessage.Id))
            {
                // The outgoing message carries the OSS path as its content. The file path is
                // converted to backslashes, made relative and then stored as the local URL.
                apiMessage.Msg = uploadFileResult.OssFilePath;
                var localFilePath = CommonBiz.GetRelativePath(
                    uploadFileResult.LocalFilePath.Replace("/", "\\"));
                bizChat.UpdateLocalUrl(uploadFileResult.Id, localFilePath);
                // FileName gets the millisecond timestamp as a prefix with no separator; for
                // example, timestamp 1234 and "a.pdf" give "1234a.pdf".
                apiMessage.FileName = GetTimestamp(DateTime.Now) + apiMessage.FileName;
                result = SendMessageToSocket(talkInfo, apiMessage);
            }
            return result;
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private long GetTimestamp(DateTime time)
        {
            // The epoch is converted with the machine's time zone and subtracted from a local
            // time, so both share the same offset and the difference is about the milliseconds
            // since the Unix epoch. Ticks are 100 ns, so dividing by 10,000 turns one second,
            // 10,000,000 ticks, into 1,000.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            long t = (time.Ticks - startTime.Ticks) / 10000;   //除10000调整为13位
            return t;
        }

        /// <summary>
        /// 取消文件上传操作
        /// </summary>
        /// <param name="messageId">消息Id</param>
        /// <param name="key">oss文件路径，key</param>
        /// <param name="uploadId">oss文件上传时返回的ID</param>
        /// <returns></returns>
        public bool CancelUploadFile(string messageId, string key, string uploadId)
        {
            // A background task aborts the multipart upload and then marks the message with status
            // -1 and an empty path. The method returns false right away without waiting, and the
            // task's result is not read.
            TaskEx.Run(() =>
            {
                var result = new FileHelper().AbortUploadMultipart(key, uploadId);
                //更改文件上传状态为取消
                new ChatRecordLogic().UpdateUploadStatus(messageId, -1, "");
                return result;
            });
            return false;
        }


        /// <summary>
        /// 撤回消息
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="msgContent"></param>
        /// <param name="talkInfo"></param>
        /// <returns></returns>
        public ApiMessage RecallMessage(string messageId, string msgContent, TalkInfo talkInfo)
        {
            // Returns null when no record has this id. Otherwise the store update, file removal
            // and socket notice run on a background task, while the caller at once gets the
            // message turned into a system message.
            var message = new ChatRecordLogic().QueryChatRecord(messageId);
            if (message != null)
            {
                var noticeMessage = new ApiMessage
                {
                    Id = message.Id,
                    Uid = message.Uid,
                    ReceiverUid = message.ReceiverUid,
                    GroupId = message.GroupId,
                    Msg = msgContent.Replace("{" + message.Uid + "}", message.Nick)
                };
                var localUrl = message.LocalUrl;
                TaskEx.Run(() =>
                {
                    // The stored text keeps msgContent with its {uid} placeholder, and the local
                    // copy of any attached file is deleted after its absolute path is resolved.
                    new ChatRecordLogic().UpdateToSystemMsg(messageId, msgContent, MsgType.SystemMessage);
                    var path = CommonBiz.GetAbsolutePath(localUrl);
                    if (File.Exists(path))
                        File.Delete(path);
                    // For the socket notice the placeholder is replaced by the sender's nick, so
                    // "{u1}" followed by the text becomes the nick followed by the text.
                    //发送通知
                    RecallMessageToSocket(noticeMessage, talkInfo);
                });
                message.Type = MsgType.SystemMessage;
                // For the returned message the placeholder is replaced by the name of UsageEnum.你
                // instead of the nick.
                message.Msg = msgContent.Replace("{" + message.Uid + "}", UsageEnum.你.ToString());
                return message;
            }
            else return null;
        }

        /// <summary>
        /// 转发消息
        /// </summary>
        /// <param name="userList"></param>
        /// <param name="conversactionUser"></param>
        /// <param name="objectData"></param>
        public void ForwardMessage(List<string> userList, string conversactionUser, object objectData)
        {
            // Runs entirely on a background task. objectData is read as the id of the message to
            // forward, and an empty value does nothing. Each id in userList gets its own copy,
            // stored locally and sent as a single chat.
            TaskEx.Run(() =>
            {
                var dic = new Dictionary<string, ApiMessage>();
                var d = objectData.ToSafeString();
                if (!string.IsNullOrEmpty(d))
                {
                    var oldMsg = new ChatRecordLogic().QueryChatRecord(d);

                    var bizChat = new SingleBiz();
                    TalkInfo talkInfo = null;
                    // Contacts are loaded once for the whole list; a target without a contact row
                    // gets a TalkInfo with null name and image.
                    var users = new IMContactLogic().QueryUserList(userList);
                    foreach (var user in userList)
                    {
                        // Each target gets a fresh id and timestamp, so forwarding to three users
                        // stores three separate rows.
                        var newMsg = AddForwardMessageOnLocal(oldMsg, user);
                        var contact = users.FirstOrDefault(a => a.UserId == user); 
                        talkInfo = new TalkInfo
                        {
                            UserID = user,
                            UserName = contact?.UserName,
                            Image = contact?.UserPir
                        };

                        var issuccess = bizChat.SendSingleChatToSocket(newMsg, talkInfo);
                        // Only the copy sent to conversactionUser is prepared for display and
                        // raised through ForwardMessageEvent. The event fires on the background
                        // task, so handlers that touch controls must marshal to the UI thread.
                        if (user == conversactionUser)
                        {
                            DoMessageProcessOnHtml(newMsg);

                            if (null != ForwardMessageEvent)
                            {
                                ForwardMessageEvent(newMsg);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Prepares one message for display: an absolute local path, a cached avatar and the
        /// approval text. Avatars are cached per Uid in CommonBiz.dicAvatar; the first message from
        /// a uid loads the avatar with its default, and later messages reuse the cached value.
        /// </summary>
        public static void DoMessageProcessOnHtml(ApiMessage apiMessage)
        {
            apiMessage.LocalUrl = CommonBiz.GetAbsolutePath(apiMessage.LocalUrl);
            if (!CommonBiz.dicAvatar.Keys.Contains(apiMessage.Uid))
            {
                var avatar = new IMContactLogic().GetAvatar(apiMessage.Uid);
                CommonBiz.dicAvatar.Add(apiMessage.Uid, CommonBiz.GetDefaultAvatar(avatar));
            }
            apiMessage.Avatar = CommonBiz.dicAvatar[apiMessage.Uid];
            GetApprovalMsg(apiMessage, CommonBiz.WAIT_MSG, CommonBiz.RECALL_MSG, CommonBiz.OVER_MSG);
        }

        /// <summary>
        /// 复制消息内容
        /// </summary>
        /// <param name="messageId"></param>
        public void CopyMessage(string messageId)
        {
            var message = new ChatRecordLogic().QueryChatRecord(messageId);
            // Text goes to the clipboard as a string. Image, video and document messages go as a
            // file drop list holding their one absolute local path. Other types leave the
            // clipboard untouched. Windows Forms needs these clipboard calls on an STA thread.
            if (message.Type == MsgType.Text)
            {
                Clipboard.SetDataObject(message.Msg);
            }
            else if (message.Type == MsgType.Image || message.Type == MsgType.Video ||
                     message.Type == MsgType.Document)
            {
                StringCollection strList = new StringCollection();
                strList.Add(CommonBiz.GetAbsolutePath(message.LocalUrl));
                Clipboard.SetFileDropList(strList);
            }
        }

        /// <summary>
        /// 更新接收记录的最大更新时间
        /// </summary>
        /// <param name="syncList"></param>
        /// <param name="userUtcs"></param>
        /// <param name="syncType"></param>
        public void AddOrUpdateRecordUtc(List<Synchronize> syncList, IEnumerable<UserSyncUtc> userUtcs,
            SyncType syncType)
        {
            // For each incoming time, an existing entry is updated only when the new Utc is later,
            // and a missing entry is added. An equal or earlier time changes nothing: with 100
            // stored, an incoming 150 updates the entry to 150 while 90 is ignored. syncList
            // itself is not refreshed during the loop.
            var l = new SynchronizeLogic();
            foreach (var item in userUtcs)
            {
                var syncUtc = syncList.FirstOrDefault(a => a.CvsaID == item.UserId);
                if (syncUtc != null && syncUtc.UpdateDate < item.Utc)
                {
                    l.UpdateSynchronize(new Synchronize
                    {
                        Type = syncType,
                        UpdateDate = item.Utc,
                        CvsaID = item.UserId
                    });
                }
                if (syncUtc == null)
                {
                    l.AddSynchronize(new Synchronize
                    {
                        Type = syncType,
                        UpdateDate = item.Utc,
                        CvsaID = item.UserId
                    });
                }
            }
        }

        /// <summary>
        /// 移除数据库里已经存在的聊天记录
        /// </summary>
        /// <param name="records">需要添加的聊天记录集合</param>
        public void RemoveMessageExisted(List<ApiMessage> records)
        {
            // Removes, in place from the caller's list, every record whose Id is already stored;
            // one query covers all distinct ids.
            var messageIds = records.Select(a => a.Id).Distinct().ToList();
            var existedMessages = new ChatRecordLogic().QueryChatRecords(messageIds);
            foreach (var apiMessage in existedMessages)
            {
                var e = records.FirstOrDefault(a => a.Id == apiMessage.Id);
                if (e != null)
                {
                    records.Remove(e);
                }
            }
        }

        /// <summary>
        /// Builds a new message from the current user to user, with a fresh id, the current UTC
        /// timestamp and the login's avatar and name. Type, content, length, read flag, upload
        /// status, file name, Ext and local path are copied from the original; ShareUrl is cleared
        /// and GroupId is not set. The message is stored and the conversation time updated to its
        /// Utc before returning.
        /// </summary>
        private ApiMessage AddForwardMessageOnLocal(ApiMessage message, string user)
        {
            //新的聊天消息
            var newMessage = new ApiMessage
            {
                Avatar = Config.ApiLoginInfo.UserPir,
                Utc = CommonBiz.GetTimestamp(DateTime.UtcNow),
                Id = CommonBiz.GetMessageId(),
                Uid = Config.ApiLoginInfo.uid,
                Nick = Config.ApiLoginInfo.UserName,
                Type = message.Type,
                Length = message.Length,
                Msg = message.Msg,
                IsRead = message.IsRead,
                ShareUrl = "",
                FileUploadStatus = message.FileUploadStatus,
                ReceiverUid = user,
                FileName = message.FileName,
                Ext = message.Ext,
                LocalUrl = message.LocalUrl
            };
            new SingleBiz().AddSingleChatAndUpdateUtc(new List<ApiMessage> { newMessage }, newMessage.Utc, user);
            return newMessage;
        }

        /// <summary>
        /// 通过API同步聊天记录，用于主界面加载时同步数据
        /// </summary>
        public void SysnMessageFromApi()
        {
            // Order matters: file statuses in the store are updated first, then recent
            // conversations are loaded and synced one by one, and reminders come last. Group rows
            // for all group conversations are fetched in one query and handed to every group sync.
            new ChatRecordLogic().UpdateFileStatus();
            //加载最近会话
            var conversations = new ConversationBiz().GetUserConversations(
                Config.ApiLoginInfo.uid);
            if (conversations != null && conversations.Count > 0)
            {
                var groupIds =
                    conversations.Where(a => a.CvsaType == CvsaType.Group).Select(a => a.CvsaID).Distinct().ToList();
                var groups = new GroupLogic().QueryGroupList(groupIds);
                var singleBiz = new SingleBiz();
                var groupBiz = new GroupBiz();
                var i = 0;
                foreach (var conversation in conversations)
                {
                    // A failure in one conversation goes to the global exception handler and the
                    // loop moves on. The finally block always counts the conversation and reports
                    // progress as i of the total, for example 3 of 10 after the third.
                    try
                    {
                        if (conversation.CvsaType == CvsaType.Single)
                        {
                            // Single chats sync by the current uid and the partner id; group chats
                            // reuse the prefetched groups list.
                            singleBiz.SyncSingleChatToLocal(Config.ApiLoginInfo.uid, conversation.CvsaID);
                        }
                        //群聊同步
                        else if (conversation.CvsaType == CvsaType.Group)
                        {
                            groupBiz.SyncGroupChatToLocal(conversation.CvsaID, Config.ApiLoginInfo.uid, groups);
                        }
                    }
                    catch (Exception ex)
                    {
                        var eventArg = new UnhandledExceptionEventArgs(ex, false);
                        Main_Load.CurrentDomain_UnhandledException(null, eventArg);
                    }
                    finally
                    {
                        i++;
                        Main_Load.StartFormLoadProgressFun(5, false, i, conversations.Count);
                    }
                }
            }

            // Reminders are synced after all conversations, even when some conversation failed.
            new RemindBiz().SyncRemindMessagesToLocal(Config.ApiLoginInfo.uid);
        }

        /// <summary>
        /// 完成或未完成数据后是否遗忘通过Api处理
        /// </summary>
        /// <param name="sendUserId"></param>
        /// <param name="receiveUserId"></param>
        /// <param name="groupId"></param>
        /// <param name="messageId"></param>
        /// <param name="cvsaType"></param>
        /// <param name="userId"></param>
        /// <param name="backlog"></param>
        /// <returns></returns>
        public ApiResult AddMessageBacklogByApi(string sendUserId, string receiveUserId, string groupId, string messageId,
            int cvsaType, string userId, int backlog)
        {
            // Parameters go through a TokenDictionary and are posted as JSON; cvsaType and backlog
            // are sent as decimal strings.
            IDictionary<string, string> header = new TokenDictionary
            {
                {"sendUserId", sendUserId},
                {"receiveUserId", receiveUserId},
                {"groupId", groupId},
                {"messageId", messageId},
                {"cvsaType", cvsaType.ToString()},
                {"userID", userId},
                {"backlog", backlog.ToString()}
            };
            var result = new WebUtils(DataType.Json).DoPost<ApiResult>(WebApiUrl.addMessageBacklogUrl, header);
            return result;
        }

        #region 离线消息
        /// <summary>
        /// 通过Api读取离线消息数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="publicKey"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public ApiOfflineResult<String> GetOfflineFromApi(string userId, string publicKey, string privateKey)
        {
            // Each request starts from the utc stored under the "Offline" sync entry and asks for
            // at most 100 items.
            var utc = CommonBiz.GetUtcFromSync("Offline", SyncType.Offline);
            IDictionary<string, string> data = new Dictionary<string, string>
            {
                {"psize", "100"},
                {"utc", utc.ToString()},
                {"source", "1"}
            };
            // The im-hash header is the MD5 of the public key, this JSON text and the private key
            // joined in that order. It covers the body as serialized here, so changing data after
            // this line would make it differ from jsonStr.
            var jsonStr = JsonConvert.SerializeObject(data);
            IDictionary<string, string> header = new Dictionary<string, string>
            {
                {"im-uid", userId},
                {"im-pkey", publicKey},
                {"im-hash", EnDecryptHelper.GetMd5Hash(publicKey + jsonStr + privateKey)}
            };

            // Returns whatever WebUtils deserializes; the offline loop treats null or a state
            // other than "1" as the end.
            var result = new WebUtils().DoPost<ApiOfflineResult<String>>(WebApiUrl.getOfflineUrl, header, data);
            return result;
        }

        /// <summary>
        /// 通过Socket更改聊天消息的读取状态
        /// </summary>
        /// <param name="tcpResponse"></param>
        public void UpdateSingleChatStatusFromSocket(TcpUtils<object> tcpResponse)
        {
            // Handles a socket read notice. It applies only when state is "-1" and the notice
            // either comes from another user or is addressed to the current one.
            if (tcpResponse != null && tcpResponse.data != null && tcpResponse.state == "-1")
            {
                var responseData = JsonConvert.DeserializeObject<TcpSingleChatResponse>(tcpResponse.data.ToSafeString());
                if (responseData != null && (responseData.uid != Config.ApiLoginInfo.uid ||
                    responseData.to == Config.ApiLoginInfo.uid))
                {
                    var recordLogic = new ChatRecordLogic();
                    var message = recordLogic.QueryChatRecord(responseData.data);
                    if (message != null)
                    {
                        // Every unread record of that sender and receiver up to the notified
                        // message's Utc is marked, not only the one message. Each record is
                        // written with state 0 and raised through UpdateMessageStateEvent with its
                        // own id and Utc.
                        var x = recordLogic.QueryUnreadRecords(message.Uid, message.ReceiverUid, message.Utc);
                        foreach (var apiMessage in x)
                        {
                            // When the notice type is "0", voice messages are left unread, so only
                            // a notice of another type changes them.
                            if (apiMessage.Type == MsgType.Voice && responseData.type == "0")
                            {
                            }
                            else
                            {
                                recordLogic.UpdateReadState(apiMessage.Id, 0, "0");
                                if (UpdateMessageStateEvent != null)
                                {
                                    UpdateMessageStateEvent(this, apiMessage.Id, 0, apiMessage.Utc);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// 通过socket发送聊天消息
        /// </summary>
        public bool SendMessageToSocket(TalkInfo talkInfo, ApiMessage message)
        {
            // A fresh TalkInfo is filled so that setting the contact image does not change the
            // caller's object.
            var info = new TalkInfo
            {
                UserID = talkInfo.UserID,
                UserName = talkInfo.UserName,
                IMType = talkInfo.IMType
            };
            var result = false;
            //single
            if (info.IMType == TalkType.Person)
            {
                var contact = new IMContactLogic().QueryUser(info.UserID);
                info.Image = contact?.UserPir;
                result = new SingleBiz().SendSingleChatToSocket(message, info);
            }
            //group
            else if (info.IMType == TalkType.Group)
            {
                // Group sends look up the group by the message's GroupId, not by talkInfo. When
                // the group is found and has a name, the name is copied onto the message before
                // sending.
                var group = new GroupLogic().QueryGroup(message.GroupId);
                if (group != null && !string.IsNullOrEmpty(group.GroupName))
                    message.GroupName = group.GroupName;
                result = new GroupBiz().SendGroupChatToSocket(message, group);
            }
            return result;
        }

        /// <summary>
        /// 撤回本地消息后发送到Socket服务器
        /// </summary>
        public bool RecallMessageToSocket(ApiMessage message, TalkInfo talkInfo)
        {
            // The request names the recalled message by id in both id and data, and carries the
            // notice text. Person is tested first as a flag: its code records a single chat and to
            // holds the receiver. A group recall records the group code and gid instead. The whole
            // request goes out under the RecallSendChatMessage code.
            var requestData = new TcpMessageRecallRequest
            {
                id = message.Id,
                data = message.Id,
                uid = message.Uid,
                notice = message.Msg
            };
            if ((talkInfo.IMType & TalkType.Person) == TalkType.Person) //Single
            {
                requestData.code = ((int)CodeEnum.SendChatMessage).ToString();
                requestData.to = message.ReceiverUid;
            }
            else if ((talkInfo.IMType & TalkType.Group) == TalkType.Group) //Group
            {
                requestData.code = ((int)CodeEnum.GroupChat).ToString();
                requestData.gid = message.GroupId;
            }

            return TcpHelper.Send(requestData, CodeEnum.RecallSendChatMessage);
        }

        /// <summary>
        /// 用于异步添加离线聊天消息
        /// </summary>
        /// <param name="tcpResponse"></param>
        public void AddOfflineChatFromSocket(TcpUtils<object> tcpResponse)
        {
            // Only a notice with state "-1" and data starts the pull. All work runs off the
            // caller's thread: the outer task waits ten seconds and reads pubkey and token from
            // the notice, and then an inner task pulls pages.
            if (tcpResponse != null && tcpResponse.data != null && tcpResponse.state == "-1")
            {
                TaskEx.Run(() =>
                {
                    Thread.Sleep(10000);
                    var response = JsonConvert.DeserializeObject<TcpOfflineResponse>(tcpResponse.data.ToSafeString());
                    if (response != null)
                    {
                        TaskEx.Run(() =>
                        {
                            var OfflineContinue = true;
                            // Keeps requesting while the API answers with state "1"; the loop
                            // stops only on a null response or another state.
                            while (OfflineContinue)
                            {
                                var result = GetOfflineFromApi(Config.ApiLoginInfo.uid, response.pubkey, response.token);
                                if (result != null && result.state == "1")
                                {
                                    // The stored Offline sync time moves to the page's utc before
                                    // the page is processed, so the next request in the loop
                                    // starts from there.
                                    var offlineSync = new Synchronize
                                    {
                                        Type = SyncType.Offline,
                                        UpdateDate = result.utc,
                                        CvsaID = "Offline"
                                    };
                                    // The row is added on the first pull, else the next pull starts from 0 again.
                                    if (new SynchronizeLogic().UpdateSynchronize(offlineSync) == 0) new SynchronizeLogic().AddSynchronize(offlineSync);
                                    if (result.data != null && result.data.Count > 0)
                                    {
                                        var records = AddOfflineFromSocket(result);
                                    }
                                }
                                else
                                    OfflineContinue = false;
                            }
                        });
                    }
                });
            }
        }
        /// <summary>
        /// Turns one page of offline items into local state. Each item is parsed as a socket
        /// envelope and dispatched by its numeric code. Chat items become ApiMessages, conversation
        /// items take the envelope utc, and recalls and read states are collected for later. Group
        /// and friend notices are handled at once. Items whose state is not "-1", or whose code is
        /// not listed, are skipped.
        /// </summary>
        private List<ApiMessage> AddOfflineFromSocket(ApiOfflineResult<String> result)
        {
            var singleBiz = new SingleBiz();
            GroupBiz groupBiz = new GroupBiz();
            var records = new List<ApiMessage>();
            List<TcpConversationResponse> unreadConversations = new List<TcpConversationResponse>();
            List<TcpMessageRecallResponse> recallResponses = new List<TcpMessageRecallResponse>();
            List<TcpSingleChatResponse> readStateRecords = new List<TcpSingleChatResponse>();
            foreach (var item in result.data)
            {
                var info = JsonConvert.DeserializeObject<TcpUtils<object>>(item.ToSafeString());
                if (info != null && info.state == "-1")
                {
                    switch ((CodeEnum)info.code)
                    {
                        case CodeEnum.SendChatMessage:
                            var singleResponse = JsonConvert.DeserializeObject<TcpSingleChatResponse>(info.data.ToSafeString());
                            if (singleResponse != null)
                            {
                                records.Add(singleBiz.GetSingleChatFromSocket(info.utc, singleResponse));
                            }
                            break;
                        case CodeEnum.GroupChat:
                            var groupResponse = JsonConvert.DeserializeObject<TcpGroupChatResponse>(info.data.ToSafeString());
                            if (groupResponse != null)
                            {
                                records.Add(groupBiz.GetGroupChatFromSocket(info.utc, groupResponse));
                            }
                            break;
                        case CodeEnum.AsyncConversation:
                            //会话
                            var conversationResponse =
                                        JsonConvert.DeserializeObject<TcpConversationResponse>(info.data.ToSafeString());
                            if (conversationResponse != null)
                            {
                                conversationResponse.utc = info.utc;
                                unreadConversations.Add(conversationResponse);
                            }
                            break;
                        case CodeEnum.RecallSendChatMessage:
                            //消息撤回
                            var recallResponse = JsonConvert.DeserializeObject<TcpMessageRecallResponse>(info.data.ToSafeString());
                            if (recallResponse != null)
                            {
                                recallResponses.Add(recallResponse);
                            }
                            break;
                        // These four codes fall through to one handler, where a fresh GroupBiz
                        // receives the whole envelope.
                        case CodeEnum.GroupChangeNotice:
                            //群聊通知
                        case CodeEnum.AddFriendRequest:
                            //添加好友申请
                        case CodeEnum.RemoveGroupMember:
                            //移除群成员
                        case CodeEnum.CreateGroupOfflineNotice:
                            //创建群后离线推送
                            new GroupBiz().ReceiveGroupNoticeFromSocket(info);
                            break;
                        // continue moves to the next item; with nothing after the switch in the
                        // loop, it has the same effect as break.
                        case CodeEnum.AddFriendRequestSuccess: continue;//添加好友申请通过
                        case CodeEnum.DissolveGroup: new GroupBiz().DissolveGroupFromSocket(info); break;//解散群
                        case CodeEnum.ReadState: var readRecords = JsonConvert.DeserializeObject<TcpSingleChatResponse>(info.data.ToSafeString()); readStateRecords.Add(readRecords); break;//已读状态
                    }
                }
            }

            //同步会话信息
            if (unreadConversations.Count > 0)
            {
                // Unread counts are cleared for the collected conversations even when no new
                // message is left after the duplicate check.
                new ConversationBiz().ClearUnReadNumberFromOffline(unreadConversations);
            }

            if (records.Count > 0)
            {
                // Messages already stored are dropped first. Read states and recalls below apply
                // to new records in memory and to stored rows through the store.
                RemoveMessageExisted(records);
            }
            // Read states are applied in memory before saving: type "0" sets IsRead to 0,
            // type "1" sets VoiceHear to 1, and any other type changes nothing. Each read
            // state touches at most the first record with its id; a read state with no
            // new record updates the stored row instead.
            readStateRecords.ForEach(x =>
            {
                var found = false;
                foreach (var y in records)
                {
                    if (x.data == y.Id)
                    {
                        switch (x.type)
                        {
                            case "0":
                                y.IsRead = 0;
                                break;
                            case "1":
                                y.VoiceHear = 1;
                                break;
                        }
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    switch (x.type)
                    {
                        case "0":
                            new ChatRecordLogic().UpdateReadState(x.data, 0, "0");
                            break;
                        case "1":
                            new ChatRecordLogic().UpdateVoiceHear(x.data);
                            break;
                    }
                }
            });
            // All remaining records are saved in one call, after their read states are
            // set.
            if (records.Count > 0)
                new ChatRecordLogic().AddChatRecord(records);
            // Each recall updates the store by id with "{uid}" in front of the text, which
            // reaches rows just saved as well as rows stored earlier. A matching new
            // record in memory gets the text without the placeholder.
            string recallMessage = "撤回了一条消息";
            foreach (var item in recallResponses)
            {
                var newRecallMessage = "{" + item.uid + "}" + recallMessage;
                new ChatRecordLogic().UpdateToSystemMsg(item.id, newRecallMessage, MsgType.SystemMessage);
                foreach (var itemRecord in records)
                {
                    if (item.id == itemRecord.Id)
                    {
                        itemRecord.Msg = recallMessage;
                        break;
                    }
                }
            }

            // Raised on the background task that pulls offline pages, with the saved
            // records and the page's conversations.
            if (records.Count > 0)
                ReceiveOfflineMessageEvent?.Invoke(records, unreadConversations);
            return records;
        }

        /// <summary>
        /// 根据socket同步服务器端最近记录的最后聊天记录的UTC
        /// </summary>
        /// <param name="records"></param>
        private void SyncRecordUtcFromSocket(List<ApiMessage> records)
        {
            // Single-chat records, those with GroupId "0", are grouped by receiver, and group
            // records by group id, keeping the highest Utc of each; two messages to u1 at 100 and
            // 200 give u1 at 200. Each list is merged with the stored times of its type through
            // AddOrUpdateRecordUtc.
            var syncLogic = new SynchronizeLogic();
            if (records.Count > 0)
            {
                var singleUserUtcs = (from a in records
                                      where a.GroupId == "0"
                                      group a by a.ReceiverUid
                                          into b
                                          select new UserSyncUtc
                                          {
                                              UserId = b.Key,
                                              Utc = b.Max(c => c.Utc)
                                          }).ToList();
                if (singleUserUtcs != null)
                {
                    var oldSingleUtc = syncLogic.GetSynchronizeList(SyncType.Single);
                    AddOrUpdateRecordUtc(oldSingleUtc, singleUserUtcs, SyncType.Single);
                }
                var groupUserUtcs = (from a in records
                                     where a.GroupId != "0"
                                     group a by a.GroupId
                                         into b
                                         select new UserSyncUtc
                                         {
                                             UserId = b.Key,
                                             Utc = b.Max(c => c.Utc)
                                         }).ToList();
                if (groupUserUtcs != null)
                {
                    var oldGroupUtc = syncLogic.GetSynchronizeList(SyncType.Group);
                    AddOrUpdateRecordUtc(oldGroupUtc, groupUserUtcs, SyncType.Group);
                }
            }
        }
        /// <summary>
        /// 用于消息撤回的通知
        /// </summary>
        public void RecallMessageNoticeFromSocket(TcpUtils<object> tcpResponse)
        {
            // Handles a recall from another client. The sender is looked up locally, or else
            // fetched from the API, so the id placeholders in the notice can be replaced with
            // names before the record becomes a system message.
            if (tcpResponse != null && tcpResponse.data != null && tcpResponse.state == "-1")
            {
                var response = JsonConvert.DeserializeObject<TcpMessageRecallResponse>(tcpResponse.data.ToSafeString());
                if (response != null)
                {
                    var user = new IMContactLogic().QueryUser(response.uid);
                    if (user == null)
                    {
                        var apiUser = new ContactsBiz().GetUserInfoFromApi(response.uid);
                        // When the API has no user either, the contact is built with a null id and
                        // name.
                        user = new ApiContact() { UserId = apiUser?.UserId, UserName = apiUser?.Name };
                    }
                    var names = new CommonBiz().GetUsersDictionary(new List<ApiContact> { user });
                    response.notice = CommonBiz.ReplaceUserNameByUserId(response.notice, names);

                    // The stored row becomes a system message carrying the notice with names
                    // already filled in.
                    new ChatRecordLogic().UpdateToSystemMsg(response.id, response.notice, MsgType.SystemMessage);
                    if (RecallMessageEvent != null)
                    {
                        // Runs only when someone listens: every dictionary key still present in
                        // the notice is replaced again. The current user's braced uid becomes "你"
                        // and any other key its mapped name. The re-read record is then raised
                        // with that text, while the stored row keeps the first replacement.
                        var replaceStr = names.Where(x => response.notice.Contains(x.Key)).ToList();
                        if(replaceStr!=null) replaceStr.ForEach(x => response.notice = response.notice.Replace(x.Key,"{"+Config.ApiLoginInfo.uid+"}"==x.Key?"你":x.Value));
                        var record = new ChatRecordLogic().QueryChatRecord(response.id);
                        if (record != null)
                        {
                            record.Msg = response.notice;
                            RecallMessageEvent(record);
                        }
                    }
                }
            }
        }
    }
}
