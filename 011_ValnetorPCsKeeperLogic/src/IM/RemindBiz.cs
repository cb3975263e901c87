/*
 * Fetches reminders and chat backups from the web API, keeps reminders in the local database, and
 * reacts to reminder pushes from the socket. A push in RemindFromSocket triggers
 * SyncRemindMessagesToLocal. That call reads the stored sync time, saves newer reminders and moves
 * the sync time forward. The latest local reminder then becomes a short label passed to
 * ReceivedRemindEvent. The API helpers post a TokenDictionary through WebUtils and return either
 * the Data of a response with Status 1 or the raw response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valnetor.PCsKeeper.Communication.WebApi;
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DataBase;
using Valnetor.PCsKeeper.Entity.DTO;
using Valnetor.PCsKeeper.Entity.Tcp;
using Valnetor.PCsKeeper.Entity.Tcp.Response;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Logic.Common;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Extentions;

namespace Valnetor.PCsKeeper.Logic.IM
{
    /// <summary>
    /// 提醒业务类
    /// </summary>
    public class RemindBiz
    {
        /// <summary>
        /// 从Socket获取最近提醒
        /// </summary>
        public static Action<string, DateTime> ReceivedRemindEvent;

        /// <summary>
        /// 返回本地最近的提醒记录
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <returns>返回本地会话</returns>
        public List<RemindDTO> GetReminds(int pageIndex, int pageSize)
        {
            var logic = new RemindLogic();
            return logic.QueryList(pageIndex, pageSize);
        }

        /// <summary>
        /// 同步提醒消息到本地
        /// </summary>
        public void SyncRemindMessagesToLocal(string conversationId)
        {
            // Takes only the first page, with up to 10000 rows, so that one call covers the whole
            // history.
            var result = GetRemindMessagesByApi(conversationId, 1, 10000);
            // All reminders share a single sync row whose conversation id is "0", not the
            // conversationId passed in.
            long utc = CommonBiz.GetUtcFromSync("0", SyncType.Remind);
            // Uses >= so that reminders stamped exactly at the stored time are kept again, not
            // skipped.
            var list = result.Where(a => a.Unix >= utc).ToList();
            if (list != null && list.Count > 0)
            {
                // The newest Unix value among the saved reminders becomes the next lower bound.
                // For example, if reminders at 100 and 250 pass the filter, the sync row is set to
                // 250.
                var maxApiMessage = list.Max(a => a.Unix);
                var logic = new RemindLogic();
                logic.AddRemind(list);
                var syncLogic = new SynchronizeLogic();
                syncLogic.UpdateSynchronize(new Synchronize() { Type = SyncType.Remind, UpdateDate = maxApiMessage, CvsaID = "0" });
            }
        }

        /// <summary>
        /// 通过Api获取备份聊天记录
        /// </summary>
        /// <param name="sendUserId">我方UID</param>
        /// <param name="receiveUserId">对方UID</param>
        /// <param name="groupId">会话组标识</param>
        /// <param name="cvsaType">会话类型</param>
        /// <returns></returns>
        public ApiMessageBacklogs GetMessageBacklogByApi(string sendUserId, string receiveUserId, string groupId, int cvsaType, string userId)
        {
            // Starts from an empty object so that callers get a non-null result when the request
            // fails or Status is not 1.
            var result = new ApiMessageBacklogs();
            var urlParameters = new TokenDictionary()
                {
                    {"sendUserId" ,sendUserId },
                    {"receiveUserId" ,receiveUserId },
                    {"groupId" ,groupId },
                    { "cvsaType",cvsaType.ToString()  },
                      { "userID",userId  }
                };
            WebUtils helper = new WebUtils(DataType.Json);
            var responseMsg = helper.DoPost<ApiResult<ApiMessageBacklogs>>(WebApiUrl.messageBacklogUrl, urlParameters);
            if (responseMsg != null && responseMsg.Status == 1)
            {
                result = responseMsg.Data;
            }

            return result;
        }

        /// <summary>
        /// 通过API获取备份聊天记录前后十条
        /// </summary>
        /// <param name="sendUserId"></param>
        /// <param name="receiveUserId"></param>
        /// <param name="groupId"></param>
        /// <param name="cvsaType"></param>
        /// <param name="messageId"></param>
        /// <returns></returns>
        public ApiResult<ApiMessages> GetBeforeAndAfterMessageBacklogByApi(string sendUserId, string receiveUserId, string groupId, int cvsaType, string messageId, string userId, long unix)
        {
            var urlParameters = new TokenDictionary()
                {
                    {"sendUserId" ,sendUserId },
                    {"receiveUserId" ,receiveUserId },
                    {"groupId" ,groupId },
                    { "cvsaType",cvsaType.ToString()  },
                    { "messageId",messageId  },
                     { "userID",userId  },
                     { "Unix",unix.ToString()  }
                };
            WebUtils helper = new WebUtils(DataType.Json);
            var responseMsg = helper.DoPost<ApiResult<ApiMessages>>(WebApiUrl.beforeAndAfterMessageBacklogUrl, urlParameters);
            // Returns the response unchanged; it is not checked for Status or null here.
            return responseMsg;
        }

        /// <summary>
        /// 通过API获取提醒记录
        /// </summary>
        /// <param name="conversationId">我的Uid</param>
        /// <returns>提醒记录结果</returns>
        public ApiRemindMessages GetRemindMessagesByApi(string conversationId, int page, int rows)
        {
            // As with the backlog call, a failed request or a Status other than 1 gives an empty
            // ApiRemindMessages, not null.
            var result = new ApiRemindMessages();
            var urlParameters = new TokenDictionary()
                {
                  { "conversationId",conversationId},
                    {"page",page.ToString() },
                    {"rows",rows.ToString() }
                };
            WebUtils helper = new WebUtils(DataType.Json);
            var responseMsg = helper.DoPost<ApiResult<ApiRemindMessages>>(WebApiUrl.remindMessagesUrl, urlParameters);
            if (responseMsg != null && responseMsg.Status == 1)
            {
                result = responseMsg.Data;
            }

            return result;
        }

        /// <summary>
        /// 从Socket获取提醒
        /// </summary>
        /// <param name="tcpResponse">提醒信息</param>
        public void RemindFromSocket(TcpUtils<object> tcpResponse)
        {
            // State "-1" marks a pushed reminder. The payload is only deserialized to check that
            // it is present; its contents are not used.
            if (tcpResponse != null && tcpResponse.data != null && tcpResponse.state == "-1")
            {
                var remindResponse = JsonConvert.DeserializeObject<TcpRemindResponse>(tcpResponse.data.ToSafeString());
                if (remindResponse != null)
                {
                    //同步Api
                    this.SyncRemindMessagesToLocal(Config.ApiLoginInfo.uid);
                    // The reminder shown is whatever is newest in the local store after the sync,
                    // so it comes from the API data rather than from the socket payload.
                    var lastRemind = new RemindLogic().QueryLastRemind();
                    if (lastRemind != null)
                    {
                        string typeShow = string.Empty;
                        // MsgType 1 to 4 map to meeting, schedule, file and live labels. Any other
                        // value leaves typeShow empty, so the event text is just "提醒".
                        switch (lastRemind.MsgType)
                        {
                            case 1:
                                typeShow = "会议";
                                break;
                            case 2:
                                typeShow = "日程";
                                break;
                            case 3:
                                typeShow = "文件";
                                break;
                            case 4:
                                typeShow = "直播";
                                break;
                        }
                        if (ReceivedRemindEvent != null)
                        {
                            // The time comes from the socket frame's utc, not from the stored
                            // reminder.
                            ReceivedRemindEvent(typeShow + "提醒", TimeStampHelper.ConvertStringToDateTime(tcpResponse.utc.ToString()));
                        }
                    }
                }
            }
        }
    }
}
