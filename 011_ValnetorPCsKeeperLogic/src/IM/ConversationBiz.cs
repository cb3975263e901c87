/*
 * The user's conversations: fetched from the IM server, kept in the local Conversation table (which
 * the global search reads), and the "read" notice that clears a conversation's unread count on the
 * user's other devices (TCP 6034, both ways).
 */
using System;
using System.Collections.Generic;
using Valnetor.PCsKeeper.Communication.WebApi;
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.Tcp;
using Valnetor.PCsKeeper.Entity.Tcp.Request;
using Valnetor.PCsKeeper.Entity.Tcp.Response;
using Valnetor.PCsKeeper.Logic.Tcp;
using Valnetor.PCsKeeper.Public.Extentions;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Logic.IM
{
    public class ConversationBiz
    {
        /// <summary>会话未读数清零(参数:会话ID)</summary>
        public static event Action<string> ClearUnReadNumberEvent;

        /// <summary>从服务器获取用户的会话</summary>
        public List<ApiConversation> GetUserConversations(string userId)
        {
            var result = new WebUtils(DataType.Json).DoPost<ApiResult<List<ApiConversation>>>(WebApiUrl.userConversationUrl, new Dictionary<string, string> { { "UserId", userId } });
            // Any status other than 1, or no result at all, gives an empty list. Callers therefore
            // cannot tell a failed call from a user with no conversations.
            return result?.Status == 1 ? result.Data : new List<ApiConversation>();
        }

        /// <summary>从服务器获取用户的会话,并存入本地会话表</summary>
        public List<ApiConversation> GetUserCacheConversations(string userId)
        {
            var conversations = GetUserConversations(userId);
            // The same list is stored locally and then returned.
            AddConversation(conversations);
            return conversations;
        }

        public void AddConversation(List<ApiConversation> conversations)
        {
            conversations.ForEach(AddConversation);
        }

        /// <summary>本地没有该会话时存入</summary>
        public void AddConversation(ApiConversation conversation)
        {
            var logic = new ConversationLogic();
            // A conversation already stored is left as it is, so server changes to a known id are
            // not written here.
            if (logic.QueryConversation(conversation.CvsaID) == null) logic.AddConversation(conversation);
        }

        public void DeleteConversation(string cvsaId)
        {
            new ConversationLogic().DeleteConversation(cvsaId);
        }

        /// <summary>会话已读: 本机清零未读数(LeftControl 的行), 并通知服务器(其他设备清零未读数)</summary>
        public bool SendReadedToSocket(TalkInfo talkInfo)
        {
            // Local clearing is raised before the send and whatever its outcome. TalkInfo.UserID
            // serves as the conversation id.
            ClearUnReadNumberEvent?.Invoke(talkInfo.UserID);
            var request = new TcpConversationRequest
            {
                uid = Config.ApiLoginInfo.uid,
                sid = talkInfo.UserID,
                code = ((int)((talkInfo.IMType & TalkType.Group) == TalkType.Group ? CodeEnum.GroupChat : CodeEnum.SingleChat)).ToString()
            };
            return TcpHelper.Send(request, CodeEnum.ClearUnReadNumber);
        }

        public void ClearUnReadNumberFromSocket(TcpUtils<object> tcpUtils)
        {
            // Null data becomes "", which deserializes to null, so no event is raised.
            var response = JsonConvert.DeserializeObject<TcpConversationResponse>(tcpUtils.data.ToSafeString());
            if (response != null) ClearUnReadNumberEvent?.Invoke(response.sid);
        }

        public void ClearUnReadNumberFromOffline(List<TcpConversationResponse> conversations)
        {
            // One event per record, so a conversation listed twice is cleared twice.
            conversations.ForEach(x => ClearUnReadNumberEvent?.Invoke(x.sid));
        }
    }
}
