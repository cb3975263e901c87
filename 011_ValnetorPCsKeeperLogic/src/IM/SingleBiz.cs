/*
 * Handles one-to-one chat: it pulls history from the web API into the local database and sends and
 * receives chat messages over the socket. History sync and socket receive both pass each message
 * through GetFileLocalUrl, which fixes its file path, decodes text or converts voice before the
 * message is stored. Every stored batch also writes a SingleChat sync row keyed by the other
 * user's id. A missing row makes SyncSingleChatToLocal download the history. Incoming messages and
 * server acknowledgments reach the UI through the static ReceiveMessageEvent and
 * ReceiveMessageDoneEvent.
 */
using Valnetor.PCsKeeper.Communication.WebApi;
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DataBase;
using Valnetor.PCsKeeper.Entity.Tcp;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Logic.Common;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Logic.Tcp;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Extentions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

namespace Valnetor.PCsKeeper.Logic.IM
{
    /// <summary>
    /// 个人业务类
    /// </summary>
    public class SingleBiz
    {
        #region Event
        /// <summary>
        /// 接收到新一条聊天消息
        /// </summary>
        public static event Action<object, ApiMessage> ReceiveMessageEvent;

        /// <summary>
        /// 服务器返回消息处理结果
        /// </summary>
        public static event Action<ApiMessage, int> ReceiveMessageDoneEvent;
        #endregion

        #region SyncToLocal
        /// <summary>
        /// 首次登陆PC客户端进来，会话第一次点击，同步聊天到本地
        /// </summary>
        public void SyncSingleChatToLocal(string sendUserId, string receiveUserId)
        {
            // The sync row is keyed by the other user's id. When a row already exists, the whole
            // method does nothing, so history is downloaded only once per conversation.
            SynchronizeLogic syncLogic = new SynchronizeLogic();
            Synchronize sync = syncLogic.Query(SyncType.SingleChat, receiveUserId);
            if (sync == null)
            {
                // Asks for the first 10000 messages of the last year: before = 1 keeps those at or
                // after the one-year cutoff that GetSingleChatRecordsFromApi computes.
                var result = GetSingleChatRecordsFromApi(sendUserId, receiveUserId, "", 1, 10000, 1);
                if (result != null && result.Status == 1 && result.Data.Data != null && result.Data.Data.Count > 0)
                {
                    var records = new List<ApiMessage>();
                    records.AddRange(result.Data.Data);
                    // The maximum is taken before existing messages are removed, so the stored
                    // sync time covers everything that was fetched, including duplicates that are
                    // dropped.
                    var maxApiUtc = result.Data.Data.Max(a => a.Utc);
                    if (records.Count > 0)
                    {
                        MessageBiz messageBiz = new MessageBiz();
                        // The list is checked again after RemoveMessageExisted, so nothing is
                        // added when no new messages remain.
                        messageBiz.RemoveMessageExisted(records);
                        if (records.Count > 0)
                        {
                            foreach (var record in records)
                            {
                                try
                                {
                                    // When the other user sent the message, the receiver is the
                                    // current user; otherwise it is the other user.
                                    record.ReceiverUid = record.Uid == receiveUserId ? sendUserId : receiveUserId;
                                    //需要下载文件到本地
                                    GetFileLocalUrl(sendUserId, record, false);
                                }
                                catch (Exception e)
                                {
                                    // A failure on one record is reported through the app's
                                    // unhandled-exception handler and the loop continues. That
                                    // record is still saved, possibly without its file or text
                                    // fix-up.
                                    UnhandledExceptionEventArgs eventArgs = new UnhandledExceptionEventArgs(e, false);
                                    Main_Load.CurrentDomain_UnhandledException(null, eventArgs);
                                }
                            }
                            this.AddSingleChatAndAddUtc(records, maxApiUtc, receiveUserId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills FileName, LocalUrl and FileUploadStatus for a picture, custom or file message; the
        /// file is downloaded only when isDownload is true.
        /// </summary>
        private void DownFile(ApiMessage record, string userId, bool isDownload)
        {
            //文件名，需要过滤关键字
            var fileName = Path.GetFileName(record.Msg);
            // The first 13 characters are dropped from names that long or longer. For example, a
            // 20-character name keeps its last 7 characters. Shorter names stay as they are.
            if (fileName.Length >= 13)
                fileName = fileName.Substring(13, fileName.Length - 13);
            // Files are grouped by the message's day under SingleChat, as in SingleChat/yyyyMMdd.
            var relativeFolder = "SingleChat/" + TimeStampHelper.ConvertStringToDateTime(record.Utc.ToString()).ToString("yyyyMMdd");
            if (isDownload)
            {
                record.LocalUrl = CommonBiz.DownloadUrlFile(userId, record.Msg, relativeFolder, false);
            }
            else
            {
                // For the no-download case only the expected relative path is recorded; no file is
                // fetched.
                record.LocalUrl = Path.Combine(relativeFolder, fileName);//相对路径
            }
            record.FileName = fileName;
            // FileUploadStatus becomes 1 only when a local path was produced; otherwise the record
            // keeps its earlier value.
            if (!string.IsNullOrEmpty(record.LocalUrl))
                record.FileUploadStatus = 1;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="record"></param>
        private void GetFileLocalUrl(string userId, ApiMessage record, bool isFromSocket = false)
        {
            string saveFile = string.Empty;
            string base64Path = string.Empty;
            if (record.Type == MsgType.Pic || record.Type == MsgType.Custom)
            {
                DownFile(record, userId, false);
            }
            else if (record.Type == MsgType.File)
            {
                DownFile(record, userId, true);
            }
            //接受消息过来是Base64编码的
            else if (!isFromSocket && record.Type == MsgType.Text)
            {
                // Socket text is not decoded here, so only history fetched from the API goes
                // through FromBase64String.
                record.Msg = record.Msg.FromBase64String();
            }
            else if (record.Type == MsgType.Voice)
            {
                //语音中的链接是base64编码，下载后解码
                base64Path = Config.ZipCachePath + "\\base64";
                if (!Directory.Exists(base64Path))
                    Directory.CreateDirectory(base64Path);
                // The temporary .amr name combines the user id with a new GUID, so that parallel
                // voice messages do not overwrite each other.
                base64Path = Config.ZipCachePath + @"\" + Config.ApiLoginInfo.uid + "_" + Guid.NewGuid().ToString("D") + ".amr";

                CommonBiz.ConvertBase64ToFile(base64Path, record.Msg);
                saveFile = CommonBiz.GenerateFilePath("Files", "SingleChat/" + TimeStampHelper.ConvertStringToDateTime(record.Utc.ToString()).ToString("yyyyMMdd"), "wav", false);
                // The decoded .amr file is converted to a .wav file under
                // Files/SingleChat/yyyyMMdd.
                CommonBiz.ConvertVoiceFile(base64Path, saveFile);

                saveFile = CommonBiz.GetRelativePath(saveFile);//相对路径存储数据
                // For voice messages Msg is replaced with the relative .wav path, so the Base64
                // content is no longer kept on the record.
                record.Msg = saveFile;
                record.LocalUrl = saveFile;//url
            }
        }
        #endregion

        #region ToLocal
        /// <summary>
        /// 本地封装单聊记录
        /// </summary>
        /// <param name="message">聊天记录</param>
        public ApiMessage AddSingleChatOnLocal(MessageInfo message, TalkInfo talkInfo)
        {
            // A null message gives null, and nothing is stored.
            if (message != null)
            {
                // Builds an outgoing record as the current user, stamped with the current UTC
                // time. The file path is stored relative, in the same way as synced records.
                var record = new ApiMessage()
                {
                    Avatar = Config.ApiLoginInfo.UserPir,
                    Utc = CommonBiz.GetTimestamp(DateTime.UtcNow),
                    Id = message.MsgID,
                    Uid = Config.ApiLoginInfo.uid,
                    Nick = Config.ApiLoginInfo.UserName,
                    Type = message.MsgType,
                    Length = message.Length,
                    Msg = message.Content.ToSafeString(),
                    IsRead = message.IsRead,
                    ShareUrl = "",
                    FileUploadStatus = 0,
                    ReceiverUid = talkInfo.UserID,
                    FileName = message.OriginFileName,
                    LocalUrl = CommonBiz.GetRelativePath(message.LocalFilePath)
                };
                // The receiver's id serves as the conversation key, so the sync row for that chat
                // moves forward to this message's time.
                this.AddSingleChatAndUpdateUtc(new List<ApiMessage>() { record }, record.Utc, record.ReceiverUid);
                return record;
            }
            return null;
        }

        /// <summary>
        /// 会话置顶
        /// </summary>
        /// <param name="sendUserId"></param>
        /// <param name="receiveUserId"></param>
        /// <param name="topStatus"></param>
        public ApiResult ModifySingleTopStatus(string sendUserId, string receiveUserId, int topStatus)
        {
            ApiResult apiResult = this.ModifySingleTopStatusByApi(sendUserId, receiveUserId, topStatus);
            if (apiResult != null && apiResult.Status == 1)
            {

            }
            return apiResult;
        }

        /// <summary>
        /// 调整聊天免打扰状态
        /// </summary>
        /// <param name="disturStatus">免打扰状态</param>
        public ApiResult ModifySingleDisturbStatus(string sendUserId, string receiveUserId, int disturStatus)
        {
            ApiResult apiResult = this.ModifySingleDisturbStatusByApi(sendUserId, receiveUserId, disturStatus);
            if (apiResult != null && apiResult.Status == 1)
            {

            }
            return apiResult;
        }

        /// <summary>
        /// 新增聊天记录并更新增量Utc时间
        /// </summary>
        /// <param name="records">聊天记录</param>
        /// <param name="lastUtc">最大Utc时间</param>
        /// <param name="cvsaID">会话标识</param>
        public void AddSingleChatAndUpdateUtc(List<ApiMessage> records, long lastUtc, string cvsaID)
        {
            // Used for new single messages, whether sent or received over the socket. It updates
            // the existing sync row rather than adding one.
            ChatRecordLogic logic = new ChatRecordLogic();
            logic.AddChatRecord(records);

            SynchronizeLogic syncLogic = new SynchronizeLogic();
            syncLogic.UpdateSynchronize(new Synchronize() { Type = SyncType.SingleChat, UpdateDate = lastUtc, CvsaID = cvsaID });
        }

        /// <summary>
        /// 新增聊天记录并更新增量Utc时间
        /// </summary>
        /// <param name="records">聊天记录</param>
        /// <param name="lastUtc">最大Utc时间</param>
        /// <param name="cvsaID">会话标识</param>
        public void AddSingleChatAndAddUtc(List<ApiMessage> records, long lastUtc, string cvsaID)
        {
            // Used only by the first history sync, which adds the sync row. Nothing is written
            // when the list is empty.
            if (records.Count > 0)
            {
                ChatRecordLogic logic = new ChatRecordLogic();
                logic.AddChatRecord(records);

                SynchronizeLogic syncLogic = new SynchronizeLogic();
                syncLogic.AddSynchronize(new Synchronize() { Type = SyncType.SingleChat, UpdateDate = lastUtc, CvsaID = cvsaID });
            }
        }

        public bool UploadPic(string userId, string messageId, HttpFileCollection files)
        {
            var urlParameters = new TokenDictionary()
                {
                       {"MessageId", messageId},
                       {"UserId" ,userId}
                };

            WebUtils helper = new WebUtils(DataType.Json);
            var resultResp = helper.DoPost(WebApiUrl.uploadPicUrl, urlParameters);
            return true;
        }
        #endregion

        #region API

        /// <summary>
        /// 通过WEBAPI获取会话消息
        /// </summary>
        /// <param name="sendUserId">我的UID</param>
        /// <param name="receiveUserId">对方UID</param>
        /// <param name="key">包含指定关键字</param>
        /// <param name="before">是否获取UTC之前的，以前辈子，不是获取UTC之后的，1代表是UTC之前，0代表是UTC之后</param>
        /// <returns>指定条件的聊天记录</returns>
        public ApiResult<ApiMessageResult> GetSingleChatRecordsFromApi(string sendUserId, string receiveUserId, string key, int page, int rows, int before)
        {
            //默认1年内的数据
            DateTime time = TimeStampHelper.ConvertStringToDateTime(CommonBiz.ServerStampTime.ToString());
            time = time.AddYears(-1);
            var utc = CommonBiz.GetTimestamp(time);
            //14位
            var urlParameters = new TokenDictionary()
                {
                       {"SendUserId", sendUserId },
                       {"ReceiveUserId", receiveUserId },
                       {"Key", key },
                       {"Page", page.ToString()},
                       {"Rows", rows.ToString()},
                       {"UTC", utc.ToString()},
                       {"Before", before.ToString()},
                };
            WebUtils helper = new WebUtils(DataType.Json);
            var responseMsg = helper.DoPost<ApiResult<ApiMessageResult>>(WebApiUrl.singleChatUrl, urlParameters);
            return responseMsg;
        }

        public string GetSingleMemberByApi(string sendUserId, string receiveUserId)
        {
            var urlParameters = new TokenDictionary()
                {
                    {"Send" ,sendUserId },
                       {"Receive", receiveUserId  }
                };
            WebUtils helper = new WebUtils(DataType.Json);
            string responseMsg = helper.DoPost(WebApiUrl.singleMemberUrl, urlParameters);
            return responseMsg;
        }

        /// <summary>
        /// 删除会话
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="receiveUserId"></param>
        public void DeleteSingleByApi(string userId, string receiveUserId)
        {
            var urlParameters = new TokenDictionary()
                {
                       {"userId", userId },
                       {"receiveUserId", receiveUserId }
                };
            WebUtils helper = new WebUtils(DataType.Json);
            string responseMsg = helper.DoPost(WebApiUrl.deleteSingleUrl, urlParameters);
        }

        /// <summary>
        /// 会话置顶
        /// </summary>
        /// <param name="sendUserId">我的UID</param>
        /// <param name="receiveUserId">对方UID</param>
        /// <param name="topStatus">置顶类型,1代表置顶,0取消置顶</param>
        public ApiResult ModifySingleTopStatusByApi(string sendUserId, string receiveUserId, int topStatus)
        {
            var urlParameters = new TokenDictionary()
                {
                    {"Send"  ,sendUserId },
                    {"Receive",receiveUserId },
                    {"TopStatus",topStatus.ToString()}
                };
            WebUtils helper = new WebUtils(DataType.Json);
            var responseMsg = helper.DoPost<ApiResult>(WebApiUrl.modifySingleTopStatusUrl, urlParameters);
            return responseMsg;
        }

        /// <summary>
        /// 调整聊天免打扰状态
        /// </summary>
        /// <param name="sendUserId">我的UID</param>
        /// <param name="receiveUserId">对方UID</param>
        /// <param name="disturStatus">免打扰类型,1代表免打扰,0取消免打扰</param>
        public ApiResult ModifySingleDisturbStatusByApi(string sendUserId, string receiveUserId, int disturStatus)
        {
            var urlParameters = new TokenDictionary()
                {
                    { "Send",sendUserId },
                    {"Receive",receiveUserId },
                    {"DisturbStatus",disturStatus.ToString()},
                };

            WebUtils helper = new WebUtils(DataType.Json);
            var responseMsg = helper.DoPost<ApiResult>(WebApiUrl.modifySingleDisturbStatusUrl, urlParameters);
            return responseMsg;
        }
        #endregion

        #region ToSocket
        /// <summary>
        /// 通过Socket发送单聊
        /// </summary>
        /// <param name="singleChat">单聊内容</param>
        public bool SendSingleChatToSocket(ApiMessage singleChat, TalkInfo talkInfo)
        {
            // Copies the message into the socket request field by field. The recipient's id,
            // avatar and name come from talkInfo, the type is sent as its numeric string, and data
            // carries the file name.
            TcpSingleChatRequest request = new TcpSingleChatRequest();
            request.avatar = singleChat.Avatar;
            request.id = singleChat.Id;
            request.length = singleChat.Length.ToString();
            request.msg = singleChat.Msg;
            request.nick = singleChat.Nick;
            request.proxyid = "valnetor";
            request.shareurl = singleChat.ShareUrl;
            request.tavatar = talkInfo.Image;
            request.tnick = talkInfo.UserName;
            request.to = talkInfo.UserID;
            request.type = ((int)singleChat.Type).ToString();
            request.uid = singleChat.Uid;
            request.data = singleChat.FileName;
            return TcpHelper.Send(request, CodeEnum.SingleCmd);
        }

        /// <summary>
        /// 发送已读消息到服务器
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns>true成功，false失败</returns>
        public bool SendSingleChatDoneToSocket(MessageInfo message, TalkInfo talkInfo, bool isClickConversation = false)
        {
            TcpSingleChatDoneRequest request = new TcpSingleChatDoneRequest();
            request.uid = Config.ApiLoginInfo.uid;
            request.to = talkInfo.UserID;
            // Type "1" is sent only for a voice message read outside a conversation click. A click
            // on the conversation always sends "0".
            request.type = isClickConversation ? "0" : message.MsgType == MsgType.Voice ? "1" : "0";
            request.data = message.MsgID;
            return TcpHelper.Send(request, CodeEnum.SingleChatDoneCmd);
        }

        /// <summary>
        /// 接收聊天记录，处理socket返回的数据
        /// </summary>
        /// <param name="tcpResponse">聊天记录</param>
        internal void AddSingleChatFromSocket(TcpUtils<object> tcpResponse)
        {
            if (tcpResponse != null && tcpResponse.data != null)
            {
                // State "-1" is a new incoming message; state "1" is the server's acknowledgment,
                // with the message id in data.
                if (tcpResponse.state == "-1")
                {
                    var singleResponse = JsonConvert.DeserializeObject<TcpSingleChatResponse>(tcpResponse.data.ToSafeString());
                    if (singleResponse != null)
                    {
                        //构建聊天记录对象
                        var record = this.GetSingleChatFromSocket(tcpResponse.utc, singleResponse);
                        // The message is saved and the conversation's sync time moved forward
                        // before any UI handler sees it.
                        this.AddSingleChatAndUpdateUtc(new List<ApiMessage>() { record }, record.Utc, singleResponse.uid);
                        //触发单聊接收事件
                        if (ReceiveMessageEvent != null)
                        {
                            // HTML processing runs only when someone subscribes, and after the
                            // record is saved.
                            MessageBiz.DoMessageProcessOnHtml(record);
                            ReceiveMessageEvent(this, record);
                        }
                    }
                }
                else if (tcpResponse.state == "1")
                {
                    if (!string.IsNullOrEmpty(tcpResponse.data.ToSafeString()))
                    {
                        //处理状态和增量Utc
                        var msgLogic = new MessageBiz();
                        // The done event fires only when UpdateRecordStateAndUtc reports success,
                        // and it passes the record read back from the database.
                        if (msgLogic.UpdateRecordStateAndUtc(tcpResponse.data.ToSafeString(), true, TalkType.Person, tcpResponse.utc))
                        {
                            //获取数据库记录
                            var record = new ChatRecordLogic().QueryChatRecord(tcpResponse.data.ToSafeString());
                            //触发事件，刷新界面
                            if (ReceiveMessageDoneEvent != null)
                            {
                                ReceiveMessageDoneEvent(record, 1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 从Socket格式化单聊记录
        /// </summary>
        /// <param name="utc">utc</param>
        /// <param name="singleResponse">聊天数据</param>
        public ApiMessage GetSingleChatFromSocket(long utc, TcpSingleChatResponse singleResponse)
        {
            int msgType = 0;
            // A type that cannot be parsed becomes 0.
            int.TryParse(singleResponse.type, out msgType);
            var type = (MsgType)msgType;
            var record = new ApiMessage()
            {
                Avatar = singleResponse.avatar,
                Utc = utc,
                Id = singleResponse.id,
                Uid = singleResponse.uid,
                Nick = singleResponse.nick,
                Type = type,
                Length = Convert.ToInt64(singleResponse.length),
                Msg = singleResponse.msg,
                IsRead = 1,//收到消息 这里强制设置为已读状态
                ReceiverUid = singleResponse.to,
                Ext = singleResponse.ext,
                ShareUrl = singleResponse.shareurl
            };
            // isFromSocket is true, so text stays as received, while files, pictures and voice are
            // still handled.
            GetFileLocalUrl(Config.ApiLoginInfo.uid, record, true);
            return record;
        }

        #endregion
    }
}
