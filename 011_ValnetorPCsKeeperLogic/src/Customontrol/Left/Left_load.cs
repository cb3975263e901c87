/*
 * Produces the conversation list shown in the session panel and relays message events to
 * subscribers. Load first tries the per-user XML cache. If that yields no entries, it asks
 * ConversationBiz for conversations, converts each to a TalkInfo, writes the XML in the background
 * and loads cached chat history. Each GetTalkInfo overload sets exactly one kind flag (Person,
 * Group or Info) and attaches a placeholder or last message. SavaDataToXml writes to the same path
 * Load reads, so the two path expressions must stay identical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valnetor.PCsKeeper.Logic.IM;
using System.Windows.Forms;
using System.IO;
using Valnetor.PCsKeeper.Logic.Mail;
using System.Threading;
using Valnetor.PCsKeeper.Logic.Grop;
using Valnetor.PCsKeeper.Logic.Common;
using System.Xml.Serialization;
using Valnetor.PCsKeeper.Entity.DTO;
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Public.Extentions;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Helper;

namespace Valnetor.PCsKeeper.Logic.Customontrol.Left
{
    /// <summary>
    /// 加载 会话面板 会话列表
    /// </summary>
    public class Left_load
    {
        public delegate void ReceiveMessagesEventHelper(string userID, MessageInfo messageInfo, TalkType iMType, bool countAccumulate);

        /// <summary>
        /// These events are static, so handlers stay attached for the life of the process until
        /// they are removed.
        /// </summary>
        public static event ReceiveMessagesEventHelper ReceiveMessages;
		/// <summary>
		/// 转发消息完成事件
		/// </summary>
		public static event Action<string, MessageInfo> ForwardMessageCompleted;
        /// <summary>
        /// 扩展 收到消息时候的方法
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="messageInfo"></param>
        public static void ReceiveMessagesFunction(string userID, MessageInfo messageInfo, TalkType iMType, bool countAccumulate)
        {
            // Raising an event with no subscribers would throw NullReferenceException, hence the
            // null check. The same applies to the forward event below.
            if (ReceiveMessages != null)
            {
                ReceiveMessages(userID, messageInfo,iMType, countAccumulate);
            }           
        }
        /// <summary>
        /// 转发消息完成后出发
        /// </summary>
        /// <param name="messageInfo"></param>
		public static void ForwardMessageCompletedExecute(string userId ,MessageInfo messageInfo)
		{
            if (ForwardMessageCompleted != null)
            {
                ForwardMessageCompleted(userId,messageInfo);
            }
		}
        /// <summary>
        /// 初始化 会话数据
        /// </summary>
        /// <returns></returns>
        public static List<TalkInfo> Load()
        {
            List<TalkInfo> list = new List<TalkInfo>();
            try
            {
                // The cache lives at UserCachePath\<uid>\Xml\Conversation\<uid>_Conversation.xml.
                // SavaDataToXml builds the same path.
                var strXmlPath = Config.UserCachePath + Config.ApiLoginInfo.uid + "\\Xml\\Conversation\\";
                var strXmlFileName = Config.ApiLoginInfo.uid + "_Conversation.xml";
                FileInfo fi = new FileInfo(Path.Combine(strXmlPath, strXmlFileName));
                if (fi.Exists)
                {
                    // IsOneLoad records which source filled the list: false here for the XML
                    // cache, true below for the server path.
                    GlobaVariable.IsOneLoad = false;
                    list = GetList(strXmlPath, strXmlFileName);
                }
                // An existing file that deserializes to zero entries also falls through to the
                // server path.
                if (list.Count <= 0)//如果本地xml文件不存在或者文件损坏,则从服务器上获取会话列表
                {
                    GlobaVariable.IsOneLoad = true;
                    ConversationBiz cb = new ConversationBiz();
                    ApiConversations apiConversations = new ApiConversations(cb.GetUserCacheConversations(Config.ApiLoginInfo.uid));
                    list = GetList(apiConversations);
                    // Serialization runs on a background task, so Load returns without waiting for
                    // the file write. The task serializes the same list instance that is returned
                    // to the caller.
                    TaskEx.Run(() =>
                    {
                        PCsKeeper.Public.XmlUtil.Serializer(list, strXmlPath, strXmlFileName);
                    });

                    // Cached chat records are loaded only on the server path.
                    Main_Load.LoadChcheDataOnLocal();//加载本地缓存的全部聊天记录
                }
                // This runs on both paths, but it is skipped when an exception is thrown.
                GlobaVariable.IsShowStartFrom = false;
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and reported through Main_Load. The method
                // then returns whatever list was last assigned, which may be the initial empty
                // list.
                ErrorHelper.WriteLog(ErrorHelper.GetExceptionMsg(ex, "加载会话列表出错"));
                Main_Load.AccountDoesNotExistFun("加载会话列表出错！");
            }
            return list;
        }

        /// <summary>
        /// 加载本地会话列表
        /// </summary>
        /// <param name="strXmlPath">文件路经</param>
        /// <param name="strXmlFileName">文件名 </param>
        /// <returns></returns>
        private static List<TalkInfo> GetList(string strXmlPath, string strXmlFileName)
        {
            return PCsKeeper.Public.XmlUtil.Deserialize<List<TalkInfo>>(Path.Combine(strXmlPath, strXmlFileName));
        }
        /// <summary>
        /// 获取会话列表
        /// </summary>
        /// <param name="apiConversations"></param>将服务器返回的数据转换成会话列表可用的数据
        /// <returns></returns>
        private static List<TalkInfo> GetList(ApiConversations apiConversations)
        {
            List<TalkInfo> list = new List<TalkInfo>();
            // Only Person conversations are collected, with duplicates removed, so a single
            // QueryUserPositionList call serves every entry. Group and service entries find no
            // position.
            List<string> cvsaIDs = apiConversations.Where(a => a.CvsaType == CvsaType.Person).Select(a => a.CvsaID).Distinct().ToList();
            List<UserPositionDTO> listPositions = new ContactsBiz().QueryUserPositionList(cvsaIDs);
            int loadiflag = 0;
            foreach (var value in apiConversations)
            {
                list.Add(GetTalkInfo(value, listPositions));
                loadiflag++;
                // Progress is reported once per entry with the current count and the total. For
                // three conversations that is 1/3, 2/3, then 3/3.
                Main_Load.StartFormLoadProgressFun(2, false, loadiflag, apiConversations.Count);
            }
            while (loadiflag < apiConversations.Count)
            {
                Thread.Sleep(10);
            }
            return list;
        }
        /// <summary>
        /// 获取当前的会话对象
        /// </summary>
        /// <param name="userID">id</param>
        /// <param name="IMType">通讯类型</param>
        /// <returns></returns>
        public static TalkInfo GeTalkInfo(string userID, TalkType IMType)
        {
            TalkInfo ti = new TalkInfo();
            // Any other TalkType, or a group that is not found, returns an empty TalkInfo.
            switch (IMType)
            {
                case TalkType.Group:
                    var groupInfo = GropHelper.GetGropUser(userID);
                    if (groupInfo != null)
                        ti = GetTalkInfo(groupInfo);
                    break;
                case TalkType.Person:
                    // The local contact store is tried first. Only when it returns null is the
                    // user fetched from the API, and each result goes to its own GetTalkInfo
                    // overload.
                    var cInfo = new IMContactLogic().QueryUser(userID);
                    if (cInfo == null)
                    {
                        ContactsBiz cb = new ContactsBiz();
                        var uInfo = cb.GetUserInfoFromApi(userID);
                        ti = GetTalkInfo(uInfo);
                    }
                    else
                    {
                        ti = GetTalkInfo(cInfo);
                    }
                    break;
            }
            return ti;

        }
        /// <summary>
        /// 获取会话对象 apiUser
        /// </summary>
        /// <param name="apiUser"></param>
        /// <returns></returns>
        private static TalkInfo GetTalkInfo(ApiUser apiUser)
        {
            TalkInfo ti = new TalkInfo();
            var temps = new ContactsBiz().QueryUserPositionList(new List<string> { apiUser.UserId });
            ti.UserDuties = string.Empty;
            // XOR on a set bit clears it, so each kind flag is removed only when present before
            // Person is ORed in. For example, Group|Info becomes Info, then 0, then Person.
            if ((ti.IMType & TalkType.Group) == TalkType.Group)
            {
                ti.IMType = ti.IMType ^ TalkType.Group;
            }
            if ((ti.IMType & TalkType.Info) == TalkType.Info)
            {
                ti.IMType = ti.IMType ^ TalkType.Info;
            }
            ti.IMType = ti.IMType | TalkType.Person;
            var mi = new MessageInfo();
            // A position from the position query wins, and the user's own PositionName is the
            // fallback.
            var tp = temps.FirstOrDefault(c => c.UserId == apiUser.UserId);
            if (tp != null)
            {
                ti.UserDuties = tp.PositionName;
            }
            else
            {
                ti.UserDuties = apiUser.PositionName;
            }

            // The placeholder message is unread, sent by the logged-in user, addressed to the
            // contact, and stamped with the current time.
            mi.IsRead = 0;
            mi.Receiver = apiUser.UserId;
            mi.Sender = Config.ApiLoginInfo.uid;
            mi.TalkId = apiUser.UserId;
            mi.Time = DateTime.Now;
            if (apiUser.UserPir != null)
            {
                // The download call returns a path relative to UserCachePath, with forward slashes
                // turned into backslashes. The existence check prepends UserCachePath to it.
                var tempFilePath = CommonBiz.DownloadUrlFile(Config.ApiLoginInfo.uid, apiUser.UserPir, "Contacts", false).Replace("/", "\\");
                if (System.IO.File.Exists(Config.UserCachePath + tempFilePath))
                {
                    ti.Image = tempFilePath;
                }
                else
                {
                    ti.Image = @"photo\default.png";
                }
            }
            else
            {
                ti.Image = @"photo\default.png";
            }
            ti.UserName = apiUser.Name;
            ti.UserID = apiUser.UserId;
            // TalkGuid joins a "D"-format GUID, an underscore and a random number from 1000 up to
            // int.MaxValue - 1.
            ti.TalkGuid = string.Concat(Guid.NewGuid().ToString("D"), "_", new Random().Next(1000, int.MaxValue));
            ti.FillMessage(mi, true);
            // Break, flag and top all start false for a newly built entry.
            ti.SetBreak(ti, false);
            ti.SetFlag(ti, false);
            ti.SetTop(ti, false);

            return ti;
        }
        /// <summary>
        /// 获取会话对象 apiContact
        /// </summary>
        /// <param name="apiContact"></param>
        /// <returns></returns>
        private static TalkInfo GetTalkInfo(ApiContact apiContact)
        {
            TalkInfo ti = new TalkInfo();
            var temps = new ContactsBiz().QueryUserPositionList(new List<string> { apiContact.UserId });
            ti.UserDuties = string.Empty;
            if ((ti.IMType & TalkType.Group) == TalkType.Group)
            {
                ti.IMType = ti.IMType ^ TalkType.Group;
            }
            if ((ti.IMType & TalkType.Info) == TalkType.Info)
            {
                ti.IMType = ti.IMType ^ TalkType.Info;
            }
            ti.IMType = ti.IMType | TalkType.Person;
            var mi = new MessageInfo();
            var tp = temps.FirstOrDefault(c => c.UserId == apiContact.UserId);
            if (tp != null)
            {
                ti.UserDuties = tp.PositionName;
            }
            mi.IsRead = 0;
            mi.Receiver = apiContact.UserId;
            mi.Sender = Config.ApiLoginInfo.uid;
            mi.TalkId = apiContact.UserId;
            mi.Time = DateTime.Now;
            if (apiContact.LocalUrl != null)
            {
                // When LocalUrl is present it is used as-is, with backslashes. Otherwise the entry
                // falls back to the default avatar.
                ti.Image = apiContact.LocalUrl.Replace("/", "\\");
            }
            else
            {
                ti.Image = @"photo\default.png";
            }
            ti.UserName = apiContact.UserName;
            ti.UserID = apiContact.UserId;
            ti.TalkGuid = string.Concat(Guid.NewGuid().ToString("D"), "_", new Random().Next(1000, int.MaxValue));
            ti.FillMessage(mi, true);
            ti.SetBreak(ti, false);
            ti.SetFlag(ti, false);
            ti.SetTop(ti, false);

            return ti;
        }
        /// <summary>
        /// 获取会话对象 apiGroup
        /// </summary>
        /// <param name="apiGroup"></param>
        /// <returns></returns>
        private static TalkInfo GetTalkInfo(ApiGroup apiGroup)
        {
            TalkInfo ti = new TalkInfo();
            ti.UserDuties = string.Empty;
            // Same flag clearing as for persons, but it leaves only Group set.
            if ((ti.IMType & TalkType.Person) == TalkType.Person)
            {
                ti.IMType = ti.IMType ^ TalkType.Person;
            }
            if ((ti.IMType & TalkType.Info) == TalkType.Info)
            {
                ti.IMType = ti.IMType ^ TalkType.Info;
            }
            ti.IMType = ti.IMType | TalkType.Group;
            var mi = new MessageInfo();
            // Content is set to an empty string only for groups. The person overloads leave it
            // unset.
            mi.Content = string.Empty;
            mi.IsRead = 0;
            mi.Receiver = apiGroup.GroupId;
            mi.Sender = Config.ApiLoginInfo.uid;
            mi.TalkId = apiGroup.GroupId;
            mi.Time = DateTime.Now;
            if (apiGroup.LocalUrl != null)
            {
                ti.Image = apiGroup.LocalUrl.Replace("/", "\\");
            }
            else
            {
                // Groups without a LocalUrl get the group image instead of the person default.
                ti.Image = @"photo\Group.png";
            }
            ti.UserName = apiGroup.GroupName;
            ti.UserID = apiGroup.GroupId;
            ti.TalkGuid = string.Concat(Guid.NewGuid().ToString("D"), "_", new Random().Next(1000, int.MaxValue));
            ti.FillMessage(mi, true);
            ti.SetBreak(ti, false);
            ti.SetFlag(ti, false);
            ti.SetTop(ti, false);

            return ti;
        }
        /// <summary>
        /// 将列表数据保存到本地 Xml 
        /// </summary>
        /// <param name="list">会话数据</param>
        public static void SavaDataToXml(List<TalkInfo> list)
        {

            var strXmlPath = Config.UserCachePath + Config.ApiLoginInfo.uid + "\\Xml\\Conversation\\";
            var strXmlFileName = Config.ApiLoginInfo.uid + "_Conversation.xml";
            // This overwrites the file that Load reads on the next start.
            PCsKeeper.Public.XmlUtil.Serializer(list, strXmlPath, strXmlFileName);
        }
        //将服务器返回的日期字符串转换成Datetime类型
        private static DateTime ConvertStringToDateTime(string timeStamp)
        {
            // The epoch is 1970-01-01 converted to local time. Appending "0000" multiplies the
            // millisecond value by 10000 to get 100-nanosecond ticks, so "1000" becomes 10,000,000
            // ticks, which is one second after the epoch. A non-numeric value throws
            // FormatException.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1,0,0,0));
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
        /// <summary>
        /// 获取会话对象 apiConversation
        /// </summary>
        /// <param name="apiConversation"></param>
        /// <returns></returns>
        private static TalkInfo GetTalkInfo(ApiConversation apiConversation,List<UserPositionDTO> listUserPositionDtos)
        {
            TalkInfo ti = new TalkInfo();
            // The position list holds only Person IDs, so this finds a match only for person
            // conversations.
            var temp = listUserPositionDtos.FirstOrDefault(c => c.UserId == apiConversation.CvsaID);
            if (temp != null)
            {
                ti.UserDuties = temp.PositionName;
            }
            if (apiConversation.IsSystemAdmin)
            {
                ti.Flag = ti.Flag | TalkFlag.Admin;
            }
            // Each case clears the other kind flags and sets its own. Unmatched CvsaType values
            // leave IMType at its default.
            switch (apiConversation.CvsaType)
            {
                case CvsaType.Group:
                    if ((ti.IMType & TalkType.Person) == TalkType.Person)
                    {
                        ti.IMType = ti.IMType ^ TalkType.Person;
                    }
                    if ((ti.IMType & TalkType.Info) == TalkType.Info)
                    {
                        ti.IMType = ti.IMType ^ TalkType.Info;
                    }
                    ti.IMType = ti.IMType | TalkType.Group;
                    break;
                case CvsaType.Person:
                    if ((ti.IMType & TalkType.Group) == TalkType.Group)
                    {
                        ti.IMType = ti.IMType ^ TalkType.Group;
                    }
                    if ((ti.IMType & TalkType.Info) == TalkType.Info)
                    {
                        ti.IMType = ti.IMType ^ TalkType.Info;
                    }
                    ti.IMType = ti.IMType | TalkType.Person;
                    break;
                case CvsaType.Service:
                    if ((ti.IMType & TalkType.Person) == TalkType.Person)
                    {
                        ti.IMType = ti.IMType ^ TalkType.Group;
                    }
                    if ((ti.IMType & TalkType.Group) == TalkType.Group)
                    {
                        ti.IMType = ti.IMType ^ TalkType.Group;
                    }
                    ti.IMType = ti.IMType | TalkType.Info;
                    break;
            }
            
            var mi = new MessageInfo();
            mi.Content = apiConversation.CvsaMsg ;
            // MsgType 0 content is Base64 text. It is decoded, and newlines become spaces so the
            // preview fits on one line. Other types keep the raw CvsaMsg.
            if (apiConversation.MsgType == 0)
            {
                mi.Content = apiConversation.CvsaMsg.FromBase64String().Replace("\n", " ");
            }
            mi.IsRead = 0;
            mi.Receiver = apiConversation.CvsaID;
            mi.Sender = Config.ApiLoginInfo.uid;
            mi.TalkId = apiConversation.CvsaID;
            // CvsaTime is formatted as text and read as milliseconds since the epoch.
            mi.Time = ConvertStringToDateTime(apiConversation.CvsaTime.ToString());
            // TipsText is derived from the decoded content and the message type.
            mi.TipsText = CommonBiz.GetTipsText(mi.Content, apiConversation.MsgType);
            if (apiConversation.LocalUrl != null)
            {
                ti.Image = apiConversation.LocalUrl.Replace("/", "\\");
            }
            else
            {
                ti.Image = @"photo\default.png";
            }
            ti.UserName = apiConversation.CvsaName;
            ti.UserID = apiConversation.CvsaID;
            ti.TalkGuid = string.Concat(Guid.NewGuid().ToString("D"), "_", new Random().Next(1000, int.MaxValue));
            ti.FillMessage(mi, true);
            // Each flag mirrors the server values: IsDisturb 1 sets break, a positive backlogSum
            // sets flag, and IsTop 1 sets top.
            if (apiConversation.IsDisturb == 1)
            {
                ti.SetBreak(ti, true);
            }
            else
            {
                ti.SetBreak(ti, false);
            }
            if (apiConversation.backlogSum > 0)
            {
                ti.SetFlag(ti, true);
            }
            else
            {
                ti.SetFlag(ti, false);
            }
            if (apiConversation.IsTop == 1)
            {
                ti.SetTop(ti, true);
            }
            else
            {
                ti.SetTop(ti, false);
            }
            return ti;
        }
    }
}
