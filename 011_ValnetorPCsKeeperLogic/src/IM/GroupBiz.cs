/*
 * Keeps the client's group state in step across the web API, the local database and the TCP
 * channel. Outgoing operations (create, invite, remove, leave, rename, transfer, dissolve) first
 * call a ...ByApi wrapper. On success they send a TCP notice to the other members, update the
 * local group, member, conversation and chat-record tables, and store a system notice record.
 * Incoming TCP notices (the ...FromSocket methods) replay the same local updates on the receiving
 * side. Synchronize rows keyed by group id hold the newest message time, and the UI learns of
 * every change only through the static events. Notice text comes from GetOperateMessage templates:
 * the stored form carries user ids in braces that are swapped for names just before display, while
 * the TCP form carries names directly.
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
using System.Linq;
using System.IO;
using System.Web;

namespace Valnetor.PCsKeeper.Logic.IM
{
    /// <summary>
    /// Holds no instance state, and every method creates the logic objects it needs, so instances
    /// are cheap; the handlers below even create new GroupBiz instances themselves. Only the static
    /// events are shared, so a subscriber attached once hears notices raised from any instance.
    /// </summary>
    public class GroupBiz
    {
        #region 事件
        /// <summary>
        /// Raised with a stored message and a flag. AddGroupChatFromSocket passes true for a
        /// received chat message. The notice handlers pass false for system notices about group
        /// changes.
        /// </summary>
        public static event Action<object, ApiMessage, bool> ReceiveMessageEvent;
        /// <summary>
        /// Raised for system notices produced by this client's own operations.
        /// SendSystemNoticeOnHtml raises it only after swapping brace placeholders for names, and
        /// only when there is a subscriber.
        /// </summary>
        public static event Action<object, ApiMessage> SendSystemNoticeEvent;
        /// <summary>
        /// Raised with a group id whenever that group's conversation must leave the UI: after
        /// leaving, being removed, or dissolution.
        /// </summary>
        public static event Action<object, string> DeleteConversationEvent;

        /// <summary>
        /// Raised after the server acknowledges an outgoing group chat message. It carries the
        /// record read back from the chat table and the value 1.
        /// </summary>
        public static event Action<ApiMessage, int> ReceiveMessageDoneEvent;


        /// <summary>
        /// Raised only on the silent removal path in ReceiveGroupNoticeFromSocket. It carries the
        /// group id, the group name and the member count recounted from the local table.
        /// </summary>
        public static event Action<string, string, int> UpdateGroupNameAndNumberEvent;
        #endregion

        #region 获取群成员数量
        /// <summary>
        /// 获取群成员数量
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public int GetGroupMembersCount(string groupId)
        {
            // Counts rows in the local member table, so the number reflects the last sync or
            // notice, not the server's current state.
            return new GroupMemberLogic().GetGroupMembersCount(groupId);
        }
        #endregion

        #region 获取群
        /// <summary>
        /// 获取群
        /// </summary>
        /// <param name="groupId">群唯一标识</param>
        /// <returns></returns>
        public ApiGroup GetGroup(string groupId)
        {
            // Null when the group is not stored locally. That case falls to the else branch and
            // yields an empty ApiGroup, so callers never receive null.
            ApiGroup apiGroup = new GroupLogic().QueryGroup(groupId);
            if (apiGroup != null)
            {
                var apiGroupMemberList = new GroupMemberLogic().QueryGroupMember(groupId);
                apiGroupMemberList.ForEach(x => 
                {
                    //群成员头像路径
                    string newPath = CommonBiz.GetAbsolutePath(x.LocalUrl);
                    // Paths stay relative in the object; CommonBiz.GetAbsolutePath resolves them
                    // only for the existence test. A file missing from the cache is replaced by
                    // the relative default image path, so the UI is never handed a path to a file
                    // that is not there.
                    x.LocalUrl = File.Exists(newPath) ? x.LocalUrl : @"\photo\Group.png";
                });
                apiGroup.GroupMember = new ApiGroupMembers(apiGroupMemberList);


                //群头像路径
                string newGroupPortraitPath = CommonBiz.GetAbsolutePath(apiGroup.LocalUrl);
                apiGroup.LocalUrl = File.Exists(newGroupPortraitPath) ? apiGroup.LocalUrl : @"\photo\Group.png";

                //群二维码路径
                string newGroupQRPortraitPath = CommonBiz.GetAbsolutePath(apiGroup.QRCodeLocalUrl);
                // The QR code falls back to the same default group image as the avatars.
                apiGroup.QRCodeLocalUrl = File.Exists(newGroupQRPortraitPath) ? apiGroup.QRCodeLocalUrl : @"\photo\Group.png";


            }
            else
            {
                apiGroup = new ApiGroup();
            }

            return apiGroup;
        }
        #endregion

        #region 同步群聊天记录保存本地
        /// <summary>
        /// One-time history import for a group. If a Synchronize row of type Group already exists
        /// for this id, the method returns without any network call. Otherwise it stores the group
        /// and its members, then fetches one page of up to 10000 records and saves them. The
        /// Synchronize row is added only inside AddGroupChatOnLocal, so a group whose history comes
        /// back empty is imported again on the next call.
        /// </summary>
        public void SyncGroupChatToLocal(string groupId, string userId,List<ApiGroup> groups)
        {
            SynchronizeLogic synchronizeLogic = new SynchronizeLogic();

            Synchronize synchronize = synchronizeLogic.Query(SyncType.Group, groupId);

            if (synchronize != null)
                return;


            // Runs before the history so the group and member rows exist locally by the time the
            // messages are stored. Its return value is not needed here.
            AddGroupAndGroupMembersOnLocal(groupId, userId, groups);


            // GetGroupChatRecordsByApi returns an empty result object rather than null on failure,
            // but its Data can still be null, hence the three checks.
            ApiMessageResult result = GetGroupChatRecordsByApi(groupId, userId, "", 1, 10000,1);
            if (result != null && result.Data != null && result.Data.Count > 0)
            {
                AddGroupChatOnLocal(groupId, userId, result);
            }

        }
        #endregion

        #region 本地保存群相关

        #region 添加群和群成员都保存在本地数据库
        /// <summary>
        /// Fetches the group and its members from the API and stores both locally. userId is used
        /// only for the API request; the downloads and local writes use the logged-in user's id
        /// from Config. groups is the locally known group list, used to choose between insert and
        /// replace. Returns the API group with its members, or null when the call fails, Status is
        /// not 1, or Data is missing.
        /// </summary>
        private ApiGroup AddGroupAndGroupMembersOnLocal(string groupId, string userId,List<ApiGroup> groups)
        {
            //基本信息
            ApiResult<ApiGroup> apiGroup = GetGroupMemberByApi(groupId, userId);
            if (apiGroup != null && apiGroup.Status == 1 && apiGroup.Data != null)
            {
                AddGroupInfoOnLocal(groupId, Config.ApiLoginInfo.uid, apiGroup, groups);

                AddGroupMembersOnLocal(groupId, Config.ApiLoginInfo.uid, apiGroup.Data.GroupMember);

                return apiGroup.Data;
            }

            return null;
        }

        /// <summary>
        /// 添加群组信息到本地数据库中
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <param name="apiGroup"></param>
        private void AddGroupInfoOnLocal(string groupId, string userId, ApiResult<ApiGroup> apiGroup, List<ApiGroup> groups)
        {
            // Inserts the group when it is absent from groups. When the stored avatar URL or QR
            // URL differs from the API's, it replaces the row by deleting and re-adding it.
            // Otherwise the stored row is left as is, so a change that touches only other fields,
            // such as the name, does not reach the table through this path.
            GroupLogic groupLogic = new GroupLogic();

            //下载群组头像和二维码图片
           ApiGroup apiGroups = groups.FirstOrDefault(a => a.GroupId == groupId); ;

            // Downloads run before the insert, so LocalUrl and QRCodeLocalUrl on apiGroup.Data are
            // already set when the row is written.
            DownLoadGroupPictureOnLocal(userId, apiGroup, apiGroups);

            if (apiGroups == null)
            {
                groupLogic.AddGroup(new List<ApiGroup> { apiGroup.Data });
            }
            else
            {
                //判断是否需要修改头像或者二维码
                if (apiGroups.GroupPic != apiGroup.Data.GroupPic
                    || apiGroups.QrCode != apiGroup.Data.QrCode)
                {
                    // Delete followed by add acts as a replace, so the same group id is never
                    // inserted a second time here.
                    groupLogic.DeleteGroup(groupId);
                    groupLogic.AddGroup(new List<ApiGroup> { apiGroup.Data });
                }
            }
        }

        /// <summary>
        /// 添加群成员信息到本地数据库中
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <param name="apiGroupMembers"></param>
        private void AddGroupMembersOnLocal(string groupId, string userId, ApiGroupMembers apiGroupMembers)
        {
            // Merges API members into the local table. Example: locally A has avatar x and B has
            // y, while the API returns A with x, B with z and C with w. A is skipped as unchanged,
            // B is queued for removal and re-added with a fresh download, and C is added as new.
            // Local members missing from the API list are left untouched. A failure on one member
            // is reported through Main_Load and does not stop the loop.
            if (apiGroupMembers != null && apiGroupMembers.Count > 0)
            {
                GroupMemberLogic groupMemberLogic = new GroupMemberLogic();
                List<ApiGroupMember> existGroupMemberList = groupMemberLogic.QueryGroupMember(groupId);
                List<ApiGroupMember> apiGroupMemberList = new List<ApiGroupMember>();
                List<string> updateUserIdList = new List<string>();
                int index = 0;
                foreach (var groupMember in apiGroupMembers)
                {
                    try
                    {
                        ApiGroupMember existGroupMember = existGroupMemberList.FirstOrDefault(a => a.UserId == groupMember.UserId);

                        // An unchanged avatar URL means there is nothing to download or write. The
                        // continue still passes through finally, so the progress counter advances.
                        if (existGroupMember != null && existGroupMember.UserPir == groupMember.UserPir)
                        {
                            continue;
                        }
                        // Only a changed, non-empty avatar queues the old row for removal. The
                        // member is then added below with the newly downloaded picture.
                        if (existGroupMember != null && !string.IsNullOrEmpty(groupMember.UserPir) && existGroupMember.UserPir != groupMember.UserPir)
                        {
                            updateUserIdList.Add(groupMember.UserId);
                        }

                        groupMember.LocalUrl = CommonBiz.DownloadUrlFile(userId, groupMember.UserPir, "Contacts");
                        groupMember.GroupId = groupId;
                        apiGroupMemberList.Add(groupMember);
                    }
                    catch (Exception ex)
                    {
                        Main_Load.CurrentDomain_UnhandledException(null, new UnhandledExceptionEventArgs(ex, false));
                    }
                    finally
                    {
                        index++;
                        // Reports progress for load stage 4 as index out of the full member count.
                        // Skipped and failed members also count, so the bar always reaches the
                        // end.
                        Main_Load.StartFormLoadProgressFun(4, false, index, apiGroupMembers.Count);
                    }

                }

                // Old rows go first, so each updated member ends up with a single row holding the
                // new avatar.
                if (updateUserIdList.Count > 0)
                    groupMemberLogic.KickGroupMember(groupId, updateUserIdList);

                if (apiGroupMemberList.Count > 0)
                    groupMemberLogic.AddGroupMember(apiGroupMemberList);
            }
        }

        /// <summary>
        /// 更新群名称
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="groupName"></param>
        private void UpdateGroupName(string groupId, string groupName)
        {
            // Renames both the group row and its conversation so the conversation list and the
            // group data show the same name.
            new GroupLogic().UpdateGroupName(groupId, groupName);

            new ConversationLogic().UpdateConversationName(groupId, groupName);
        }

        /// <summary>
        /// 添加群成员到本地数据库
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="groupMembers"></param>
        private void AddGroupMembersOnLocal(string userId, List<ApiGroupMember> groupMembers)
        {
            // Null or empty input writes nothing. Each member's avatar is downloaded to the
            // Contacts folder before the single batch insert.
            if (groupMembers == null || groupMembers.Count == 0)
            {
                return;
            }

            foreach (var groupMember in groupMembers)
            {
                groupMember.LocalUrl = CommonBiz.DownloadUrlFile(userId, groupMember.UserPir, "Contacts");
            }

            new GroupMemberLogic().AddGroupMember(groupMembers);
        }

        /// <summary>
        /// 添加群成员到本地数据库
        /// </summary>
        /// <param name="apiUserInfos"></param>
        private void AddGroupMemebersOnLocal(string groupId, List<string> userInfoList, ApiUserInfos apiUserInfos, string groupMasterId)
        {
            // Reads the local row for this group so AddGroupAndGroupMembersOnLocal can choose
            // insert or replace. The full member list is fetched from the API again with
            // groupMasterId, so userInfoList and apiUserInfos are not read here.
            List<ApiGroup> existGroup = new GroupLogic().QueryGroupList(new List<string> { groupId });

            AddGroupAndGroupMembersOnLocal(groupId, groupMasterId, existGroup);
        }

        /// <summary>
        /// 从本地数据库删除群成员
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userInfoList"></param>
        private void DeleteGroupMemberOnLocal(string groupId, List<string> userInfoList)
        {
            // When the logged-in user is among the removed ids, only that user's own row is
            // deleted and the other ids are ignored. Otherwise every listed id is deleted.
            if (userInfoList.Contains(Config.ApiLoginInfo.uid))
            {
                new GroupMemberLogic().KickGroupMember(groupId, new List<string> { Config.ApiLoginInfo.uid });
            }
            else
            {
                new GroupMemberLogic().KickGroupMember(groupId, userInfoList);
            }
        }

        /// <summary>
        /// 下载群组头像和二维码图片
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="apiGroup"></param>
        private void DownLoadGroupPictureOnLocal(string userId, ApiResult<ApiGroup> apiGroup, ApiGroup existGroup)
        {
            // Nothing is downloaded when the API group has neither a picture URL nor a QR URL. A
            // group not yet stored gets both files requested, even if one URL is empty. A stored
            // group gets only the files whose URL changed. Where nothing is downloaded, LocalUrl
            // or QRCodeLocalUrl keeps whatever the API object already held.
            if (!string.IsNullOrEmpty(apiGroup.Data.GroupPic) || !string.IsNullOrEmpty(apiGroup.Data.QrCode))
            {
                if (existGroup == null)
                {
                    apiGroup.Data.LocalUrl = CommonBiz.DownloadUrlFile(userId, apiGroup.Data.GroupPic, "GroupPic");
                    apiGroup.Data.QRCodeLocalUrl = CommonBiz.DownloadUrlFile(userId, apiGroup.Data.QrCode, "GroupQR");
                }
                else
                {
                    if (existGroup.GroupPic != apiGroup.Data.GroupPic)
                    {
                        apiGroup.Data.LocalUrl = CommonBiz.DownloadUrlFile(userId, apiGroup.Data.GroupPic, "GroupPic");
                    }

                    if (existGroup.QrCode != apiGroup.Data.QrCode)
                    {
                        apiGroup.Data.QRCodeLocalUrl = CommonBiz.DownloadUrlFile(userId, apiGroup.Data.QrCode, "GroupQR");
                    }
                }
            }
        }

        #endregion

        #region 添加群聊天记录到本地数据库
        /// <summary>
        /// 添加群聊天记录到本地数据库
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <param name="result"></param>
        private void AddGroupChatOnLocal(string groupId, string userId, ApiMessageResult result)
        {
            // Works on a copy so RemoveMessageExisted can shrink the list without touching
            // result.Data.
            List<ApiMessage> records = new List<ApiMessage>();

            records.AddRange(result.Data);

            //获取消息记录的最大utc时间
            long lastUtc = result.Data.Max(a => a.Utc);

            // lastUtc is taken over all fetched records before duplicates are dropped. The sync
            // time therefore follows the newest server record even when that record was already
            // stored.
            if (records.Count > 0)
            {
                // Drops records that already exist locally so only new ones are written. The list
                // can become empty, which AddGroupChatAndAddUtc checks again.
                new MessageBiz().RemoveMessageExisted(records);

                int index = 0;
                foreach (var record in records)
                {
                    try
                    {
                        // Each record is tied to the group and marked unread. Its media are filed
                        // under GroupChat/ plus a per-day folder named from the record's own Utc
                        // in yyyyMMdd form.
                        record.GroupId = groupId;
                        record.IsRead = 0;

                        //获取图片、视频、音频、附图本地Url地址
                        GetFileLocalUrl(userId, record, "GroupChat/" + TimeStampHelper.ConvertStringToDateTime(record.Utc.ToString()).ToString("yyyyMMdd"));
                    }
                    catch (Exception ex)
                    {
                        Main_Load.CurrentDomain_UnhandledException(null, new UnhandledExceptionEventArgs(ex, false));
                    }
                    finally
                    {
                        index++;
                        // Progress uses load stage 4, like the member import, counting every
                        // record whether or not it failed.
                        Main_Load.StartFormLoadProgressFun(4, false, index, records.Count);
                    }


                }

                // Adds rather than updates the Synchronize row, because SyncGroupChatToLocal
                // reaches this point only when no row exists for the group.
                AddGroupChatAndAddUtc(records, groupId, lastUtc);

            }
        }
        /// <summary>
        /// 获取文件本地Url--图片、附图、语音、视频
        /// </summary>
        /// <param name="record"></param>
        private void GetFileLocalUrl(string userId, ApiMessage record, string pathName, bool isFromSocket = false)
        {
            // Fills in local paths. An image is downloaded, and the record is marked uploaded when
            // a path comes back. For video and file messages the expected cache path is computed
            // but nothing is downloaded. Text is base64-decoded unless it came from the socket,
            // where it arrives plain. Voice is decoded and converted by GetVoiceFile. Other
            // message types pass through unchanged.
            if (record.Type == MsgType.Image || record.Type == MsgType.Video ||
                record.Type == MsgType.File)
            {
                //如果是图片下载缩略图
                if (record.Type == MsgType.Image)
                {
                    record.LocalUrl = CommonBiz.DownloadUrlFile(userId, record.Msg, pathName);
                    record.FileName = Path.GetFileName(record.LocalUrl);
                    if (!string.IsNullOrEmpty(record.LocalUrl))
                        record.FileUploadStatus = 1;
                }
                else
                {
                    record.FileName = Path.GetFileName(record.Msg);

                    // Names longer than 13 characters lose their first 13: a 20-character name
                    // keeps its last 7. Names of 13 characters or fewer are kept whole.
                    if (record.FileName.Length > 13)
                    {
                        record.FileName = record.FileName.Substring(13, record.FileName.Length - 13);
                    }

                    string localFileName = Path.Combine(userId, "Files", pathName);
                    string localPath = Path.Combine(Config.UserCachePath, localFileName, record.FileName);
                    record.LocalUrl = localPath;

                    // Path.Combine here never yields an empty string, so video and file records
                    // are always marked uploaded.
                    if (!string.IsNullOrEmpty(record.LocalUrl))
                        record.FileUploadStatus = 1;
                }
            }
            else if (!isFromSocket && record.Type == MsgType.Text)
            {
                record.Msg = record.Msg.FromBase64String();
            }
            else if (record.Type == MsgType.Voice)
            {
                GetVoiceFile(record, pathName);
            }
        }

        /// <summary>
        /// 语音--下载文件并解密文件
        /// </summary>
        /// <param name="record"></param>
        private static void GetVoiceFile(ApiMessage record, string pathName)
        {
            // Voice arrives as base64 text in Msg. The method writes it to a .amr file in the zip
            // cache, named from the logged-in user id plus a new GUID so concurrent messages never
            // share a file. It then converts that file to a wav under Files/pathName. Finally it
            // replaces both Msg and LocalUrl with the wav's relative path. After this, Msg no
            // longer holds audio data, so a record must pass through here only once.
            string localDir = string.Empty;
            string tmpDir = string.Empty;

            //解码后的路径
            tmpDir = Config.ZipCachePath + @"\base64";
            // Makes sure the base64 folder exists; the .amr file itself is written to the zip
            // cache root.
            if (!Directory.Exists(tmpDir))
                Directory.CreateDirectory(tmpDir);

            //zip路径
            tmpDir = Config.ZipCachePath + "\\" + Config.ApiLoginInfo.uid + "_" + Guid.NewGuid().ToString("D") + ".amr";
            CommonBiz.ConvertBase64ToFile(tmpDir, record.Msg);


            //wav路径
            localDir = CommonBiz.GenerateFilePath("Files", pathName, "wav",false);
            CommonBiz.ConvertVoiceFile(tmpDir, localDir);

            //本地路径
            localDir = CommonBiz.GetRelativePath(localDir);
            record.Msg = localDir;
            record.LocalUrl = localDir;
        }

        /// <summary>
        /// 添加群聊天记录并且更新时间
        /// </summary>
        /// <param name="records"></param>
        /// <param name="groupId"></param>
        /// <param name="lastUtc"></param>
        private static void AddGroupChatAndUpdateUtc(List<ApiMessage> records, string groupId, long lastUtc)
        {
            // Writes the records, then moves the group's existing Synchronize row to lastUtc. Live
            // traffic and notices use this method, while the first import uses
            // AddGroupChatAndAddUtc. An empty list writes nothing and leaves the sync time
            // unchanged.
            if (records.Count > 0)
            {
                ChatRecordLogic chatRecordLogic = new ChatRecordLogic();
                chatRecordLogic.AddChatRecord(records);

                SynchronizeLogic syncLogic = new SynchronizeLogic();

                Synchronize synchronize = new Synchronize()
                {
                    Type = SyncType.Group,
                    UpdateDate = lastUtc,
                    CvsaID = groupId
                };

                syncLogic.UpdateSynchronize(synchronize);
            }
        }


        /// <summary>
        /// 添加群聊天记录并且添加时间
        /// </summary>
        /// <param name="records"></param>
        /// <param name="groupId"></param>
        /// <param name="lastUtc"></param>
        private static void AddGroupChatAndAddUtc(List<ApiMessage> records, string groupId, long lastUtc)
        {
            // Same as AddGroupChatAndUpdateUtc, except that it inserts a new Synchronize row. It
            // is reached only from the first history import of a group.
            if (records.Count > 0)
            {
                ChatRecordLogic chatRecordLogic = new ChatRecordLogic();
                chatRecordLogic.AddChatRecord(records);

                SynchronizeLogic syncLogic = new SynchronizeLogic();

                Synchronize synchronize = new Synchronize()
                {
                    Type = SyncType.Group,
                    UpdateDate = lastUtc,
                    CvsaID = groupId
                };

                syncLogic.AddSynchronize(synchronize);

            }
        }
        #endregion

        #endregion

        #region 公共群相关

        #region 创建群
        /// <summary>
        /// 创建群
        /// </summary>
        /// <param name="groupMasterId"></param>
        /// <param name="groupMemberId"></param>
        /// <returns></returns>
        public ApiResult<ApiGroupInfo> BuildGroup(string groupMasterId, string groupMemberId)
        {
            // Creates the group on the server, then mirrors it locally and notifies members.
            // Returns null when the new group id is already stored locally, in which case all
            // local work is skipped. Otherwise it returns the API result, including when the
            // member fetch fails and nothing is stored.
            var apiResult = BuildGroupByApi(groupMasterId, groupMemberId);

            if (apiResult != null && apiResult.Status == 1 && apiResult.Data != null)
            {
                //群信息本地库是否存在
                ApiGroup existGroup = new GroupLogic().QueryGroup(apiResult.Data.GroupId);
                // A group already in the local table counts as handled, so nothing is stored or
                // announced twice.
                if (existGroup != null)
                    return null;

                //群成员
                var memberResult = GetGroupMemberByApi(apiResult.Data.GroupId, groupMasterId);

                if (memberResult != null && memberResult.Status == 1 && memberResult.Data != null)
                {
                    //群信息和群成员保存在本地

                    AddGroupOnLocal(groupMasterId, memberResult.Data);

                    // The group row has already been written at this point. A group whose member
                    // list comes back empty is therefore stored, but gets no notice, member rows
                    // or conversation.
                    if (memberResult.Data.GroupMember != null && memberResult.Data.GroupMember.Count > 0)
                    {
                        // Invitees are the members whose UserIdentity is 0, and the creator is
                        // looked up separately. Example: creator u1 with members u2 and u3 at
                        // identity 0 fills slot {0} with u1's name and slot {1} with the names of
                        // u2 and u3 joined by "、".
                        List<string> userIdList = memberResult.Data.GroupMember.Where(a => a.UserIdentity == 0).Select(a => a.UserId).ToList();
                        var userNameList = memberResult.Data.GroupMember.Where(a => userIdList.Contains(a.UserId))
                            .Select(a => a.UserName);
                        var groupMaster = memberResult.Data.GroupMember.FirstOrDefault(a => a.UserId == groupMasterId);
                        // Unlike AddGroupSystemOnLocal, this text carries names rather than brace
                        // placeholders, because the same string is sent over TCP and stored. A
                        // null groupMaster leaves the first slot empty.
                        string message = string.Format(GetOperateMessage(0), groupMaster?.UserName, string.Join("、", userNameList));

                        // Order: TCP notice first, then member rows, the creator's conversation,
                        // and finally the stored notice raised through SendSystemNoticeEvent. The
                        // send result is not checked, so local state is written either way.
                        SendBuildGroupInfoToSocket(groupMasterId, apiResult.Data, memberResult.Data, message);
                        AddGroupMembers(groupMasterId, apiResult.Data.GroupId, memberResult.Data.GroupMember);
                        AddGroupConversationOnLocal(groupMasterId, memberResult, groupMaster);
                        AddGroupOnLocal(groupMasterId, apiResult.Data.GroupId, message, memberResult, groupMaster);

                    }
                }
            }

            return apiResult;
        }

        /// <summary>
        /// 邀请成员加入群
        /// </summary>
        /// <param name="groupMasterId"></param>
        /// <param name="groupId"></param>
        /// <param name="apiGroup"></param>
        /// <param name="userIdList"></param>
        /// <param name="groupMaster"></param>
        private void AddGroupSystemOnLocal(string groupMasterId, string groupId, ApiResult<ApiGroup> apiGroup, List<string> userIdList, ApiGroupMember groupMaster)
        {
            // Builds the invite notice in placeholder form: inviter u1 and invitees u2 and u3 give
            // "{u1}" and "{u2}、{u3}" in the template, and SendSystemNoticeOnHtml swaps them for
            // names. The member count and group name come from the list fetched after the invite,
            // so they include the new members.
            string userString = "{" + string.Join("}、{", userIdList) + "}";
            string message = string.Format(GetOperateMessage(0), "{" + groupMasterId + "}", userString);
            ApiMessage chatRecord = AddRecordOnLocalDb(groupMasterId, groupMaster?.UserName, groupMaster?.UserPir, groupId, message);
            chatRecord.GroupInfoChange = true;
            chatRecord.GroupNumbers = apiGroup.Data.GroupMember.Count;
            chatRecord.GroupName = apiGroup.Data.GroupName;

            // The first name seen wins when an id repeats, which avoids the duplicate-key
            // exception that Dictionary.Add would raise.
            Dictionary<string, string> dicUserNames = new Dictionary<string, string>();
            apiGroup.Data.GroupMember.ForEach(a =>
            {
                if (!dicUserNames.Keys.Contains(a.UserId))
                {
                    dicUserNames.Add(a.UserId, a.UserName);
                }
            });


            SendSystemNoticeOnHtml(dicUserNames, message, chatRecord);
        }

        /// <summary>
        /// 建群
        /// </summary>
        /// <param name="groupMasterId"></param>
        /// <param name="groupId"></param>
        /// <param name="message"></param>
        /// <param name="apiGroup"></param>
        /// <returns></returns>
        private void AddGroupOnLocal(string groupMasterId, string groupId, string message, ApiResult<ApiGroup> apiGroup, ApiGroupMember groupMaster)
        {
            // Stores the creation notice and raises SendSystemNoticeEvent directly, with no
            // placeholder replacement, because message already holds names. Unlike
            // SendSystemNoticeOnHtml, this overload does not test for subscribers before raising
            // the event.
            ApiMessage apiMessage = AddRecordOnLocalDb(groupMasterId, groupMaster?.UserName, groupMaster?.UserPir, groupId, message);
            apiMessage.GroupInfoChange = true;
            apiMessage.GroupNumbers = apiGroup.Data.GroupMember.Count;
            apiMessage.GroupName = apiGroup.Data.GroupName;

            SendSystemNoticeEvent(this, apiMessage);
        }

        /// <summary>
        /// 建群
        /// </summary>
        /// <param name="groupMasterId"></param>
        /// <param name="apiGroup"></param>
        /// <returns></returns>
        private void AddGroupOnLocal(string groupMasterId, ApiGroup apiGroup)
        {
            // Downloads the avatar and the QR code only when their URLs are non-empty, then
            // inserts the group row without looking for an existing one. BuildGroup calls it only
            // after confirming the group is absent locally.
            if (!string.IsNullOrEmpty(apiGroup.GroupPic))
                apiGroup.LocalUrl = CommonBiz.DownloadUrlFile(groupMasterId, apiGroup.GroupPic, "GroupPic");

            if (!string.IsNullOrEmpty(apiGroup.QrCode))
                apiGroup.QRCodeLocalUrl = CommonBiz.DownloadUrlFile(groupMasterId, apiGroup.QrCode, "GroupQR");

            new GroupLogic().AddGroup(new List<ApiGroup> { apiGroup });
        }


        /// <summary>
        /// 发送系统消息到html
        /// </summary>
        /// <param name="dicUserNames"></param>
        /// <param name="message"></param>
        /// <param name="apiMessage"></param>
        private void SendSystemNoticeOnHtml(Dictionary<string, string> dicUserNames, string message, ApiMessage apiMessage)
        {
            // With no subscriber nothing happens, and apiMessage.Msg keeps its stored text. The
            // sender's placeholder becomes "你" ("you") for the logged-in user and the mapped name
            // otherwise, so any other sender's id must be a key of dicUserNames. Remaining ids are
            // found by a bare-id Contains test and replaced in braced form: "{u1}…{u2}、{u3}" with
            // u1 as self becomes "你…Name2、Name3". Only the in-memory Msg changes; the stored
            // record keeps its placeholders.
            if (SendSystemNoticeEvent != null)
            {
                if (apiMessage.Uid == Config.ApiLoginInfo.uid)
                    message = message.Replace("{" + apiMessage.Uid + "}", "你");
                else
                    message = message.Replace("{" + apiMessage.Uid + "}", dicUserNames[apiMessage.Uid]);

                var keys = dicUserNames.Where(d => message.Contains(d.Key)).ToList();

                keys.ForEach(u =>
                {
                    message = message.Replace("{" + u.Key + "}", u.Value);
                });

                apiMessage.Msg = message;

                SendSystemNoticeEvent(this, apiMessage);
            }
        }

        /// <summary>
        /// 建群
        /// </summary>
        /// <param name="groupMasterId"></param>
        /// <param name="apiGroup"></param>
        private static void AddGroupConversationOnLocal(string groupMasterId, ApiResult<ApiGroup> apiGroup, ApiGroupMember groupMaster)
        {
            // Conversation for the creator's side: IsGroupMaster is 1, the avatar is downloaded
            // into the Conversations folder, and CvsaTime comes from the local clock rather than
            // server time.
            var conversation = new ApiConversation()
            {
                CvsaID = apiGroup.Data.GroupId,
                CvsaName = apiGroup.Data.GroupName,
                CvsaPir = apiGroup.Data.GroupPic,
                GroupSum = apiGroup.Data.GroupMember.Count,
                CvsaType = CvsaType.Group,
                IsGroupMaster = 1,
                SendName = groupMaster?.UserName,
                LocalUrl = CommonBiz.DownloadUrlFile(groupMasterId, apiGroup.Data.GroupPic, "Conversations"),
                MsgType = 0,
                IsSystemAdmin = false,
                CvsaTime = CommonBiz.GetTimestamp(DateTime.Now),
                ModifyState = false
            };


            new ConversationBiz().AddConversation(new List<ApiConversation> { conversation });
        }
        #endregion


        #region 邀请成员进群
        /// <summary>
        /// 邀请成员进群
        /// </summary>
        /// <param name="groupMasterId"></param>
        /// <param name="groupId"></param>
        /// <param name="users"></param>
        /// <param name="messageId"></param>
        public ApiResult<ApiGroupAddInfo> AddGroup(string groupMasterId, string groupId, string users, string messageId)
        {
            ApiResult<ApiGroupAddInfo> apiResult = new ApiResult<ApiGroupAddInfo> { Status = 0, Message = "无法加群" };

            // Only users not already stored as members go to the API. When none are new, the
            // method returns null without any call.
            List<string> userIdList = GroupFilterExistMembers(groupId, users);

            if (userIdList.Count > 0)
            {
                // The filtered ids are re-joined with commas, so repeats and empty entries from
                // users are gone.
                apiResult = AddGroupByApi(groupId, string.Join(",", userIdList));

                if (apiResult != null && apiResult.Status == 1)
                {
                    // Members are read again after the invite, so names, avatars and the count
                    // include the new members.
                    var memberResult = GetGroupMemberByApi(groupId, groupMasterId);
                    if (memberResult != null && memberResult.Status == 1 && memberResult.Data != null)
                    {
                        if (memberResult.Data.GroupMember != null && memberResult.Data.GroupMember.Count > 0)
                        {
                            var userNameList = memberResult.Data.GroupMember.Where(a => userIdList.Contains(a.UserId))
                                .Select(a => a.UserName);

                            var groupMaster = memberResult.Data.GroupMember.FirstOrDefault(a => a.UserId == groupMasterId);

                            // Only the invitees are saved and named here; the other members are
                            // already stored.
                            var groupMemberList = new ApiGroupMembers(memberResult.Data.GroupMember.Where(a => userIdList.Contains(a.UserId)).ToList());
                            if (groupMemberList != null && groupMemberList.Count > 0)
                            {
                                string message = string.Format(GetOperateMessage(0), groupMaster?.UserName, string.Join("、", userNameList));
                                // The raw users string, not the filtered list, is sent as the
                                // notice data, while the notice text names only the filtered
                                // invitees.
                                SendAddGroupInfoToSocket(groupMasterId, groupId, users, messageId, apiResult, message);

                                AddGroupMembers(groupMasterId, groupId, groupMemberList);
                            }

                            // Runs whenever the member fetch succeeds with members, even if none
                            // of the invitees appear in the returned list.
                            AddGroupSystemOnLocal(groupMasterId, groupId, memberResult, userIdList, groupMaster);
                        }
                    }
                }
                return apiResult;
            }
            else
                return null;
        }






        /// <summary>
        ///添加群成员到本地
        /// </summary>
        /// <param name="groupMasterId"></param>
        /// <param name="groupId"></param>
        /// <param name="groupMembers"></param>
        private void AddGroupMembers(string groupMasterId, string groupId, ApiGroupMembers groupMembers)
        {
            // Null or empty input writes nothing. Each member gets the group id, and its avatar is
            // downloaded when one is set. A failed download is logged and the member is still
            // saved with whatever LocalUrl it already had.
            if (groupMembers == null || groupMembers.Count == 0)
            {
                return;
            }

            foreach (var groupMember in groupMembers)
            {
                groupMember.GroupId = groupId;

                if (!string.IsNullOrEmpty(groupMember.UserPir))
                {
                    try
                    {
                        groupMember.LocalUrl = CommonBiz.DownloadUrlFile(groupMasterId, groupMember.UserPir, "Contacts");
                    }
                    catch
                    {
                        ErrorHelper.WriteLog("头像下载失败,groupMasterId:" + groupId + ",UserPir:" + groupMember.UserPir);
                    }
                }
            }

            new GroupMemberLogic().AddGroupMember(groupMembers);
        }

        /// <summary>
        /// 判断群成员是否需要添加
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="users"></param>
        /// <returns></returns>
        private List<string> GroupFilterExistMembers(string groupId, string users)
        {
            // Example: users "a,b,,a,c" with b already stored gives ["a","c"], since Split drops
            // the empty entry and Distinct drops the repeat. When the group has no stored members,
            // the loop is skipped and the result is empty, so AddGroup returns null.
            List<ApiGroupMember> groupMemberList = new GroupMemberLogic().QueryGroupMember(groupId);
            List<string> existUserIdList = users.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();
            List<string> addUserIdList = new List<string>();

            ApiGroupMember existUserId = null;
            if (groupMemberList != null && groupMemberList.Count > 0)
            {
                foreach (var user in existUserIdList)
                {
                    existUserId = groupMemberList.FirstOrDefault(a => a.UserId == user);
                    if (existUserId == null)
                    {
                        if (!addUserIdList.Contains(user))
                        {
                            addUserIdList.Add(user);
                        }
                    }
                }
            }

            return addUserIdList;
        }
        #endregion

        #region 退出群
        /// <summary>
        /// 退出群
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="groupId"></param>
        /// <param name="messageId"></param>
        public ApiResult GoOutGroup(string userId, string groupId, string userItems, string messageId)
        {
            // The group and its members are read before the removal, so the removed users' names
            // and the old member count are still available afterwards.
            ApiResult<ApiGroup> apiGroupOld = GetGroupMemberByApi(groupId, userId);

            ApiResult<ApiGroupLeaveInfo> apiResult = GoOutGroupByApi(userId, groupId, userItems);

            if (apiResult != null && apiResult.Status == 1)
            {

                Dictionary<string, string> dicUserNames = new Dictionary<string, string>();

                // Id-to-name map for SendSystemNoticeOnHtml. The first name wins when an id
                // repeats.
                apiGroupOld?.Data?.GroupMember?.ForEach(a =>
                {
                    if (!dicUserNames.Keys.Contains(a.UserId))
                    {
                        dicUserNames.Add(a.UserId, a.UserName);
                    }
                });

                List<string> userIdList = userItems.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();


                // Two forms of the same notice: message carries brace-wrapped ids for local
                // storage and display replacement, and messageText below carries names for the TCP
                // notice.
                string userString = "{" + string.Join("}、{", userIdList) + "}";
                string message = string.Format(GetOperateMessage(3), "{" + userId + "}", userString);

                var userNameList = apiGroupOld?.Data?.GroupMember?.Where(a => userIdList.Contains(a.UserId))
              .Select(a => a.UserName) ?? Enumerable.Empty<string>();

                // The user in the first slot is the one performing the removal (userId), not one
                // of the removed users.
                var groupMaster = apiGroupOld?.Data?.GroupMember?.FirstOrDefault(a => a.UserId == userId);

                string messageText = string.Format(GetOperateMessage(3), groupMaster?.UserName, string.Join("、", userNameList));

                bool isSendSuccess = SendGoOutGroupInfoToSocket(userId, groupId, userItems, messageId, apiResult, messageText);

                // Removed members are deleted locally after the TCP send, whether or not that send
                // succeeded.
                new GroupMemberLogic().KickGroupMember(groupId, userIdList);

                ApiMessage chatRecordOut = AddRecordOnLocalDb(userId, groupMaster?.UserName, groupMaster?.UserPir, groupId, message);
                chatRecordOut.GroupInfoChange = true;
                // Computed rather than re-read: a group of 8 with 2 ids in userItems gives 6.
                // Every id in userItems counts as removed.
                chatRecordOut.GroupNumbers = (apiGroupOld?.Data?.GroupMember?.Count - userIdList.Count) ?? GetGroupMembersCount(groupId); ;
                chatRecordOut.GroupName = apiGroupOld?.Data?.GroupName;

                SendSystemNoticeOnHtml(dicUserNames, message, chatRecordOut);
            }

            return apiResult;
        }
        #endregion

        #region 退出群组
        /// <summary>
        /// 退出群
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <param name="messageId"></param>
        public ApiResult ExitGroup(string groupId, string userId, string messageId)
        {
            ApiResult<ApiGroupLeaveInfo> apiResult = ExitGroupByApi(groupId, userId);

            // Status 0 is accepted alongside 1, so local cleanup runs in both cases. The TCP
            // notice goes out only on Status 1.
            if (apiResult != null && (apiResult.Status == 1 || apiResult.Status == 0))
            {
                // The leaving user's name comes from the contacts API. If that call yields null,
                // the name and avatar in the notice and record are null.
                ApiUser user = new ContactsBiz().GetUserInfoFromApi(userId);

                string message = string.Format(GetOperateMessage(1), "{" + userId + "}");
                string messageText = string.Format(GetOperateMessage(1), user?.Name);

                if (apiResult.Status == 1)
                {
                    SendExitGroupInfoToSocket(groupId, userId, messageId, apiResult, messageText);
                }

                //退群后，本人从本地群成员中删除
                new GroupMemberLogic().KickGroupMember(groupId, new List<string> { userId });

                // The notice is stored even though the conversation is removed from the UI next.
                // Chat records are not deleted on this path.
                ApiMessage chatRecord = AddRecordOnLocalDb(userId, user?.Name, user?.UserPir, groupId, message);

                //退群后，群组会话消失
                DeleteConversationEvent?.Invoke(this, chatRecord.GroupId);
            }
            return apiResult;
        }
        #endregion

        #region 修改群名称
        /// <summary>
        /// 修改群名称
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="groupId"></param>
        /// <param name="groupName"></param>
        /// <param name="messageId"></param>
        /// <returns></returns>
        public ApiResult ModifyGroupName(string userId, string groupId, string groupName, string messageId)
        {
            // The server rename goes first. On Status 1 the TCP notice is sent, the group and
            // conversation rows are renamed, and a notice is stored. The operator must exist in
            // the local contact table, because its UserName and UserPir are read directly.
            ApiResult apiResult = ModifyGroupNameByApi(groupId, groupName);

            if (apiResult != null && apiResult.Status == 1)
            {
                ApiContact user = new IMContactLogic().QueryUser(userId);

                string message = string.Format(GetOperateMessage(4), "{" + userId + "}", groupName);
                string messageText = string.Format(GetOperateMessage(4), user.UserName, groupName);


                SendModifyGroupNameInfoToSocket(userId, groupId, groupName, messageId, messageText);

                UpdateGroupName(groupId, groupName);

                AddRecordOnLocalDb(userId, user.UserName, user.UserPir, groupId, message);

            }

            return apiResult;
        }
        #endregion

        #region 群组转让
        /// <summary>
        /// 群组转让
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="oldUserId"></param>
        /// <param name="newUserId"></param>
        /// <param name="messageId"></param>
        /// <returns></returns>
        public ApiResult GroupManagerTransfer(string groupId, string oldUserId, string newUserId, string messageId)
        {
            // Only the new owner's id goes to the API. oldUserId is used for the TCP notice and
            // the local updates.
            ApiResult apiResult = GroupManagerTransferByApi(groupId, oldUserId, newUserId);

            if (apiResult != null && apiResult.Status == 1)
            {
                // Both users are read from the local contact table. A user missing from it leaves
                // a null name in the notice.
                var userList = new IMContactLogic().QueryUserList(new List<string> { newUserId, oldUserId });
                var newUser = userList.FirstOrDefault(a => a.UserId == newUserId);
                var user = userList.FirstOrDefault(a => a.UserId == oldUserId);

                Dictionary<string, string> dicUserNames = new Dictionary<string, string>();

                userList.ForEach(a =>
                {
                    if (!dicUserNames.Keys.Contains(a.UserId))
                    {
                        dicUserNames.Add(a.UserId, a.UserName);
                    }
                });

                // Only the new owner fills the template: as "{newUserId}" in the stored form and
                // by name in the TCP form.
                string message = string.Format(GetOperateMessage(2), "{" + newUserId + "}");
                string messageText = string.Format(GetOperateMessage(2), newUser?.UserName);

                bool isSendSuccess = SendGroupManagerTransferInfoToSocket(groupId, oldUserId, newUserId, messageId, messageText);


                // Runs after the TCP send, whatever its result. It swaps identity between the two
                // member rows and records the new owner as the group's creator.
                TransferGroupOnLocal(groupId, oldUserId, newUserId);


                ApiMessage chatRecord = AddRecordOnLocalDb(oldUserId, user?.UserName, user?.UserPir, groupId, message);

                SendSystemNoticeOnHtml(dicUserNames, message, chatRecord);
            }
            return apiResult;
        }

        /// <summary>
        /// 群组转让
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="oldUserId"></param>
        /// <param name="newUserId"></param>
        private void TransferGroupOnLocal(string groupId, string oldUserId, string newUserId)
        {
            new GroupMemberLogic().UpdateUserIdentity(groupId, oldUserId, newUserId);
            new GroupLogic().UpdateCreater(groupId, newUserId);
        }
        #endregion

        #region 解散群
        /// <summary>
        /// 解散群
        /// </summary>
        /// <returns></returns>
        public ApiResult DissolveGroup(string userId, string groupId)
        {
            // The TCP notice goes first and gates everything. If the send fails, the API is not
            // called and a Status 0 result is returned. After a successful send, the server's
            // answer decides whether local data is removed, so a failed API call leaves local data
            // in place although the notice was already sent.
            bool isSendSuccess = DissolveGroupToSocket(userId, groupId);
            if (isSendSuccess)
            {
                ApiResult apiResult = DissolveGroupByApi(userId, groupId);

                if (apiResult != null && apiResult.Status == 1)
                {

                    // On success, removes the group, its members, its conversation and this user's
                    // chat records for the group, then tells the UI.
                    new GroupLogic().DeleteGroup(groupId);

                    new GroupMemberLogic().DeleteGroupMember(groupId);

                    new ConversationLogic().DeleteConversation(groupId);

                    new ChatRecordLogic().DeleteChatRecords(userId, groupId);


                    DeleteConversationEvent?.Invoke(this, groupId);
                }
                return apiResult;
            }
            else
                return new ApiResult { Status = 0 };
        }
        #endregion


        #region 普通聊天记录处理相关

        #region 保存普通群聊天记录到本地
        /// <summary>
        /// 保存普通群聊天记录到本地
        /// </summary>
        /// <param name="message"></param>
        /// <param name="talkInfo"></param>
        /// <returns></returns>
        public ApiMessage AddGroupChatOnLocal(MessageInfo message, TalkInfo talkInfo)
        {
            // Stores an outgoing message from the logged-in user before it is sent. GroupId comes
            // from talkInfo.UserID and Utc from the local UTC clock. When the server ACK arrives,
            // AddGroupChatFromSocket updates the record's state and time. Returns null when
            // message is null.
            if (message != null)
            {
                ApiMessage groupChat = new ApiMessage()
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
                    GroupId = talkInfo.UserID,
                    FileName = message.OriginFileName,
                    LocalUrl = CommonBiz.GetRelativePath(message.LocalFilePath), //截屏的本地路径
                    Follow = message.Follow
                };
                
                // The update variant moves the group's Synchronize time to this message's time.
                AddGroupChatAndUpdateUtc(new List<ApiMessage> { groupChat }, groupChat.GroupId, groupChat.Utc);

                return groupChat;
            }

            return null;
        }

        /// <summary>
        /// 检查自己是否还在此群
        /// </summary>
        /// <param name="talkInfo"></param>
        /// <param name="groupChat"></param>
        public ApiMessage CheckUserInGroup(TalkInfo talkInfo, ApiMessage groupChat)
        {
            // Applies only to group talks, tested as a bit so other TalkType flags may be set
            // alongside. If the logged-in user has no member row for the group, a notice saying
            // the user is no longer in the group is stored one unit after the message's Utc, so it
            // sorts right after it. The sent message's read state is then set to 3. Returns that
            // notice, or null when the user is still a member or the talk is not a group.
            if ((talkInfo.IMType & TalkType.Group) == TalkType.Group)
            {
                ApiGroupMember groupMember = new GroupMemberLogic().QuerySingleGroupMember(talkInfo.UserID, Config.ApiLoginInfo.uid);
                if (groupMember == null)
                {
                    ApiMessage groupChatCheck = new ApiMessage()
                    {
                        Id = CommonBiz.GetMessageId(),
                        Type = MsgType.ReadNotice,
                        Msg = GetOperateMessage(5),
                        Length = groupChat.Msg.Length,
                        Utc = groupChat.Utc + 1,
                        FileName = "",
                        LocalUrl = "",
                        IsRead = 0,
                        Avatar = groupChat.Avatar,
                        Uid = groupChat.Uid,
                        Nick = groupChat.Nick,
                        GroupId = groupChat.GroupId
                    };

                    AddGroupChatAndUpdateUtc(new List<ApiMessage> { groupChatCheck }, groupChatCheck.GroupId, groupChatCheck.Utc);

                    new ChatRecordLogic().UpdateReadState(groupChat.Id, 3, groupChat.GroupId);

                    return groupChatCheck;
                }
            }

            return null;
        }
        #endregion

        #endregion

        #region 置顶会话
        public ApiResult ModifySessionTopStatus(string groupId, string userId, int topStatus)
        {
            // Calls the API and returns its result; nothing local changes on success.
            ApiResult apiResult = ModifySessionTopStatusByApi(groupId, userId, topStatus);

            if (apiResult != null && apiResult.Status == 1)
            {

            }

            return apiResult;
        }
        #endregion

        #region 修改群消息免打扰接口
        /// <summary>
        /// 修改群消息免打扰接口
        /// </summary>
        /// <param name="groupId">指定群的唯一标识</param>
        /// <param name="disturStatus">该参数为1则为正常提示消息,为2则为免打扰</param>
        /// <returns></returns>
        public ApiResult ModifySessionDisturbStatus(string groupId, string userId, int disturStatus)
        {
            // Like ModifySessionTopStatus, this returns the API result and changes nothing
            // locally.
            ApiResult apiResult = ModifySessionDisturbStatusByApi(groupId, userId, disturStatus);

            if (apiResult != null && apiResult.Status == 1)
            {

            }

            return apiResult;
        }
        #endregion

        #endregion

        #region 群相关




        #region 建群的群信息放在本地数据库中
        /// <summary>
        /// 建群的群信息放在本地数据库中
        /// </summary>
        /// <param name="apiGroups"></param>
        private void BuildGroupOnLocalDb(ApiGroup apiGroups)
        {
            // Inserts the row without checking whether the group is already stored.
            GroupLogic groupLogic = new GroupLogic();
            groupLogic.AddGroup(new List<ApiGroup> { apiGroups });
        }
        #endregion

        #region 添加群组消息
        /// <summary>
        /// 添加群组消息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <param name="userPic"></param>
        /// <param name="groupId"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private ApiMessage AddRecordOnLocalDb(string userId, string userName, string userPic, string groupId, string message)
        {
            //本地消息库和群信息更新使用服务器时间
            long nowTime = CommonBiz.ServerStampTime;

            // Builds a ReadNotice record with a new message id, saves it unless
            // RemoveMessageExisted drops it, and then moves the group's Synchronize time to the
            // stamp. The message is returned whether or not it was saved, so callers can still set
            // group fields on it and raise events.
            ApiMessage apiMessage = new ApiMessage()
            {
                GroupId = groupId,
                Id = CommonBiz.GetMessageId(),
                IsRead = 0,
                Length = message.Length,
                Msg = message,
                Type = MsgType.ReadNotice,
                Uid = userId,
                Utc = nowTime,
                Avatar = userPic,
                Nick = userName
            };
            List<ApiMessage> chatRecords = new List<ApiMessage> { apiMessage };
            new MessageBiz().RemoveMessageExisted(chatRecords);
            if (chatRecords.Count > 0)
            {
                AddGroupChatAndUpdateUtc(new List<ApiMessage> { apiMessage }, apiMessage.GroupId, apiMessage.Utc);
            }

            return apiMessage;
        }
        #endregion
        #endregion

        #region 操作群相关提示
        /// <summary>
        /// 操作群相关提示
        /// </summary>
        /// <param name="operateType"></param>
        /// <returns></returns>
        public string GetOperateMessage(int operateType)
        {
            // Returns the template for an operation code. 0 is invite ({0} inviter, {1} invitees);
            // 1 is leave ({0} who left); 2 is new owner ({0}); 3 is removal ({0} operator, {1}
            // removed); 4 is rename ({0} operator, {1} new name); 5 is the "you are no longer in
            // this group" notice, with no slot. Any other code yields an empty string. Callers
            // fill the slots with brace-wrapped ids for stored notices and with names for TCP
            // notices.
            string message = string.Empty;

            switch (operateType)
            {
                case 0:
                    message = "系统提示：{0}邀请{1}加入了群聊";
                    break;
                case 1:
                    message = "系统提示：{0}退出群组";
                    break;
                case 2:
                    message = "系统提示：{0}提升为群主";
                    break;
                case 3:
                    message = "系统提示：{0}将{1}移出群组";
                    break;
                case 4:
                    message = "系统提示：{0}修改群名称为：{1}";
                    break;
                case 5:
                    message = "系统提示：你已不在此群!";
                    break;
            }

            return message;
        }
        #endregion

        #region 群相关Api接口
        /// <summary>
        /// 获取群组聊天记录
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <param name="key"></param>
        /// <param name="page"></param>
        /// <param name="rows"></param>
        /// <param name="before">1/0 0查询Utc以后的消息 1/0查询Utc之前的消息</param>
        /// <returns></returns>
        public ApiMessageResult GetGroupChatRecordsByApi(string groupId, string userId, string key, int page, int rows, int before)
        {
            // Never returns null: a failed request or a Status other than 1 yields this empty
            // object.
            ApiMessageResult apiResult = new ApiMessageResult();

            // The UTC sent is always server time minus one year, whatever page, rows or before the
            // caller passes.
            DateTime time = TimeStampHelper.ConvertStringToDateTime(CommonBiz.ServerStampTime.ToString()).AddYears(-1);
            long Utc = CommonBiz.GetTimestamp(time);

            IDictionary<string, string> dic = new TokenDictionary
            {
                { "GroupId", groupId },
                { "UserId", userId },
                { "Key", key },
                { "Page", page.ToString() },
                { "Rows", rows.ToString() },
                { "UTC", Utc.ToString() },
                { "Before", before.ToString() }
            };

            // Posted through WebUtils with JSON data, unlike the HttpUtils.Post calls used for
            // member, invite and removal requests.
            ApiResult<ApiMessageResult> result = new WebUtils(DataType.Json).DoPost<ApiResult<ApiMessageResult>>(WebApiUrl.groupChatUrl, dic);
            if (result != null)
            {
                if (result.Status == 1 && result.Data != null)
                {
                    apiResult = result.Data;
                }
            }
            return apiResult;
        }



        /// <summary>
        /// 新建群
        /// </summary>
        /// <param name="groupMasterId"></param>
        /// <param name="groupMemberId"></param>
        /// <returns></returns>
        public ApiResult<ApiGroupInfo> BuildGroupByApi(string groupMasterId, string groupMemberId)
        {
            // Leading and trailing commas are trimmed, so ",u2,u3," becomes "u2,u3"; inner empty
            // entries are kept.
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "Creater", groupMasterId },
                { "UserItems", groupMemberId.Trim(new char[] { ',' }) }
            };

            return HttpUtils.Post<ApiResult<ApiGroupInfo>>(WebApiUrl.buildGroupUrl, dic);
        }

        /// <summary>
        /// 添加群成员
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="users"></param>
        /// <returns></returns>
        public ApiResult<ApiGroupAddInfo> AddGroupByApi(string groupId, string users)
        {
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "GroupId", groupId },
                { "UserItems", users }
            };

            return HttpUtils.Post<ApiResult<ApiGroupAddInfo>>(WebApiUrl.addGroupUrl, dic);
        }
        /// <summary>
        /// 群组转让
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="oldUserId"></param>
        /// <param name="newUserId"></param>
        /// <returns></returns>
        public ApiResult GroupManagerTransferByApi(string groupId, string oldUserId, string newUserId)
        {

            // Only the group and the new owner are sent; oldUserId is not part of the request.
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "GroupId", groupId },
                { "UserId", newUserId }
            };

            ApiResult result = new WebUtils(DataType.Json).DoPost<ApiResult>(WebApiUrl.groupManagerTransferUrl, dic);

            return result;
        }
        /// <summary>
        /// 踢出群成员
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="groupId"></param>
        /// <param name="userItems"></param>
        /// <returns></returns>
        public ApiResult<ApiGroupLeaveInfo> GoOutGroupByApi(string userId, string groupId, string userItems)
        {

            // Field names are lower-case here, and userId is not sent; only the group and the
            // comma-separated ids to remove.
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "groupId", groupId },
                { "userItems", userItems }
            };

            return HttpUtils.Post<ApiResult<ApiGroupLeaveInfo>>(WebApiUrl.goOutGroupUrl, dic);
        }

        /// <summary>
        /// 退出群组
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ApiResult<ApiGroupLeaveInfo> ExitGroupByApi(string groupId, string userId)
        {

            // Leaving uses the same endpoint as removal, with the leaving user as the only id in
            // userItems.
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "groupId", groupId },
                { "userItems", userId }
            };

            return HttpUtils.Post<ApiResult<ApiGroupLeaveInfo>>(WebApiUrl.goOutGroupUrl, dic);

        }


        /// <summary>
        /// 获取群组和群成员
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ApiResult<ApiGroup> GetGroupMemberByApi(string groupId, string userId)
        {
            // Returns the raw result. Callers check for a non-null result with Status 1 and
            // non-null Data before using it.
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "GroupId", groupId },
                { "UserId", userId }
            };

            ApiResult<ApiGroup> result = HttpUtils.Post<ApiResult<ApiGroup>>(WebApiUrl.groupMemberUrl, dic);

            return result;
        }

        /// <summary>
        /// 修改群名字
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public ApiResult ModifyGroupNameByApi(string groupId, string groupName)
        {
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "GroupId", groupId },
                { "GroupName", groupName }
            };

            ApiResult result = new WebUtils(DataType.Json).DoPost<ApiResult>(WebApiUrl.modifyGroupNameUrl, dic);

            return result;
        }

        /// <summary>
        /// 修改群头像
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="groupId"></param>
        /// <param name="file">文件</param>
        public void ModifyGroupPortraitByApi(string userId, string groupId, HttpPostedFileBase file)
        {

            IDictionary<string, string> dic = new TokenDictionary
            {
                { "UserId", userId },
                { "GroupId", groupId }
            };

            string result = new WebUtils(DataType.Json).DoPost(WebApiUrl.modifyGroupPortraitUrl, dic);

        }

        /// <summary>
        /// 解散群
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public ApiResult DissolveGroupByApi(string userId, string groupId)
        {

            // Lower-case field names, as in the leave requests.
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "userId", userId },
                { "groupId", groupId }
            };

            ApiResult result = new WebUtils(DataType.Json).DoPost<ApiResult>(WebApiUrl.deleteDissolveGroupUrl, dic);

            return result;
        }

        /// <summary>
        /// 会话置顶
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <param name="topStatus"></param>
        /// <returns></returns>
        public ApiResult ModifySessionTopStatusByApi(string groupId, string userId, int topStatus)
        {
            // topStatus is sent as its decimal string.
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "GroupId", groupId },
                { "UserId", userId },
                { "TopStatus", topStatus.ToString() }
            };

            ApiResult result = new WebUtils(DataType.Json).DoPost<ApiResult>(WebApiUrl.modifySessionTopStatusUrl, dic);

            return result;
        }

        /// <summary>
        /// 修改群消息免打扰接口
        /// </summary>
        /// <param name="groupId">指定群的唯一标识</param>
        /// <param name="disturStatus">该参数为1则为正常提示消息,为2则为免打扰</param>
        /// <returns></returns>
        public ApiResult ModifySessionDisturbStatusByApi(string groupId, string userId, int disturStatus)
        {

            // disturStatus is sent unchanged as its decimal string.
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "GroupId", groupId },
                { "UserId", userId },
                { "DisturStatus", disturStatus.ToString() }
            };

            ApiResult result = new WebUtils(DataType.Json).DoPost<ApiResult>(WebApiUrl.modifySessionDisturbStatusUrl, dic);

            return result;
        }

        #region 扫描群组二维码

        /// <summary>
        /// 扫描群组二维码获取信息
        /// </summary>
        /// <param name="groupId"></param>
        public void GetGroupInfoFromApi(string groupId)
        {
            IDictionary<string, string> dic = new TokenDictionary
            {
                { "GroupId", groupId }
            };

            ApiResult<object> result = new WebUtils(DataType.Json).DoPost<ApiResult<object>>(WebApiUrl.scanQrCodeUrl, dic);

        }
        #endregion
        #endregion

        #region 创建群,已通知成员
        /// <summary>
        /// 创建群,已通知成员
        /// </summary>
        /// <param name="groupMasterId">群主唯一标识</param>
        /// <param name="apiGroupInfo">群返回对象</param>
        /// <param name="apiGroup">群成员返回对象</param>
        /// <param name="message">消息内容</param>
        /// <returns></returns>
        private bool SendBuildGroupInfoToSocket(string groupMasterId, ApiGroupInfo apiGroupInfo, ApiGroup apiGroup, string message)
        {
            // The group name and member count come from the create response, while the avatar and
            // group id come from the member response.
            TcpGroupBuildRequest request = new TcpGroupBuildRequest
            {
                gavatar = apiGroup.GroupPic,
                gid = apiGroup.GroupId,
                gname = apiGroupInfo.GroupName,
                members = apiGroupInfo.GroupSum.ToString(),
                notice = message,
                uid = groupMasterId
            };

            return TcpHelper.Send(request, CodeEnum.BuildGroup);
        }


        /// <summary>
        /// 邀请好友加入群,已通知群成员
        /// </summary>
        /// <param name="groupMasterId">邀请者用户唯一标识</param>
        /// <param name="groupId">群唯一标识</param>
        /// <param name="users">受邀请者用户集合</param>
        /// <param name="messageId">消息唯一标识</param>
        /// <param name="result">已加入群返回对象</param>
        /// <param name="message">消息内容</param>
        /// <returns></returns>
        private bool SendAddGroupInfoToSocket(string groupMasterId, string groupId, string users, string messageId, ApiResult<ApiGroupAddInfo> result, string message)
        {
            // result.Data is read directly; AddGroup calls this only after the invite returned
            // Status 1.
            TcpGroupAddRequest request = new TcpGroupAddRequest
            {
                id = messageId,
                data = users,
                gavatar = result.Data.GroupPic,
                gid = groupId,
                gname = result.Data.GroupName,
                members = result.Data.GroupSum.ToString(),
                notice = message,
                uid = groupMasterId
            };

            return TcpHelper.Send(request, CodeEnum.AddGroup);
        }


        /// <summary>
        /// 踢出群已通知
        /// </summary>
        /// <param name="userId">群成员用户唯一标识</param>
        /// <param name="groupId">群唯一标识</param>
        /// <param name="userItems">群成员集合</param>
        /// <param name="messageId">消息唯一标识</param>
        /// <param name="result">群组退出返回对象</param>
        /// <param name="message">消息内容</param>
        /// <returns></returns>
        private bool SendGoOutGroupInfoToSocket(string userId, string groupId, string userItems, string messageId, ApiResult<ApiGroupLeaveInfo> result, string message)
        {
            // The removed ids travel in data and the operator in uid. Both leave paths send istips
            // as "1".
            TcpGroupLeaveRequest request = new TcpGroupLeaveRequest
            {
                id = messageId,
                data = userItems,
                gavatar = result.Data.GroupPic,
                gid = groupId,
                gname = result.Data.GroupName,
                istips = "1",
                members = result.Data.GroupSum.ToSafeString(),
                notice = message,
                uid = userId
            };


            return TcpHelper.Send(request, CodeEnum.GroupLeave);
        }



        /// <summary>
        /// 退出群，已通知群成员
        /// </summary>
        /// <param name="groupId">群唯一标识</param>
        /// <param name="userId">退群者唯一标识</param>
        /// <param name="messageId">消息唯一标识</param>
        /// <param name="result">群组退出返回对象</param>
        /// <param name="message">消息内容</param>
        private bool SendExitGroupInfoToSocket(string groupId, string userId, string messageId, ApiResult<ApiGroupLeaveInfo> result, string message)
        {
            // The leaving user appears as both uid and data, so receivers handle it like a removal
            // of that single user.
            TcpGroupLeaveRequest request = new TcpGroupLeaveRequest
            {
                id = messageId,
                data = userId,
                gavatar = result.Data.GroupPic,
                gid = groupId,
                gname = result.Data.GroupName,
                istips = "1",
                members = result.Data.GroupSum.ToSafeString(),
                notice = message,
                uid = userId
            };

            return TcpHelper.Send(request, CodeEnum.GroupLeave);
        }


        /// <summary>
        /// 修改群名称,已通知群成员
        /// </summary>
        /// <param name="userId">群主唯一标识</param>
        /// <param name="groupId">群唯一标识</param>
        /// <param name="groupName">群名称</param>
        /// <param name="messageId">消息唯一标识</param>
        /// <param name="message">消息内容</param>
        private void SendModifyGroupNameInfoToSocket(string userId, string groupId, string groupName, string messageId, string message)
        {
            // Makes a second API request after the rename, to fill in the avatar and member count
            // for the notice.
            ApiResult<ApiGroup> result = GetGroupMemberByApi(groupId, userId);


            TcpGroupNameModifyRequest request = new TcpGroupNameModifyRequest
            {
                id = messageId,
                data = groupName,
                gavatar = result?.Data?.GroupPic,
                gid = groupId,
                members = result?.Data?.MemberSum.ToSafeString(),
                notice = message,
                uid = userId
            };

            TcpHelper.Send(request, CodeEnum.ModifyGroupName);
        }




        /// <summary>
        /// 群组转让，已通知
        /// </summary>
        /// <param name="groupId">群唯一标识</param>
        /// <param name="oldUserId">原群主唯一标识</param>
        /// <param name="newUserId">新群主唯一标识</param>
        /// <param name="messageId">消息唯一标识</param>
        /// <param name="message">消息内容</param>
        /// <returns></returns>
        private bool SendGroupManagerTransferInfoToSocket(string groupId, string oldUserId, string newUserId, string messageId, string message)
        {
            // The group is fetched with the new owner's id; the old owner is sent as uid and the
            // new one as data.
            ApiResult<ApiGroup> result = GetGroupMemberByApi(groupId, newUserId);


            TcpGroupTransferRequest request = new TcpGroupTransferRequest
            {
                id = messageId,
                data = newUserId,
                gavatar = result?.Data?.GroupPic,
                gid = groupId,
                gname = result?.Data?.GroupName,
                notice = message,
                uid = oldUserId
            };

            return TcpHelper.Send(request, CodeEnum.GroupTransfer);
        }

        /// <summary>
        /// 发送群聊天消息
        /// </summary>
        /// <param name="groupChat">返回的消息对象</param>
        /// <param name="apiGroup">群信息</param>
        /// <returns>是否成功发送</returns>
        public bool SendGroupChatToSocket(ApiMessage groupChat, ApiGroup apiGroup)
        {
            // A null apiGroup leaves gavatar null. The type goes as its integer value in string
            // form, and data carries the file name.
            TcpGroupChatRequest request = new TcpGroupChatRequest
            {
                avatar = groupChat.Avatar,
                follow = groupChat.Follow,
                gavatar = apiGroup?.GroupPic,
                gid = groupChat.GroupId,
                gname = groupChat.GroupName,
                id = groupChat.Id,
                length = groupChat.Length.ToString(),
                msg = groupChat.Msg,
                proxyid = "valnetor",
                shareurl = groupChat.ShareUrl,
                type = ((int)groupChat.Type).ToString(),
                nick = groupChat.Nick,
                uid = groupChat.Uid,
                data=groupChat.FileName
            };

            return TcpHelper.Send(request, CodeEnum.GroupChat);
        }
        #endregion

        #region 收到普通群的聊天消息
        public void AddGroupChatFromSocket(TcpUtils<object> tcpResponse)
        {
            // State "-1" is an incoming chat message. State "1" is the server ACK for one of this
            // client's messages, whose data is that message's id.
            if (tcpResponse != null && tcpResponse.data != null)
            {
                if (tcpResponse.state == "-1")//接收群聊天消息
                {
                    TcpGroupChatResponse groupResponse = JsonConvert.DeserializeObject<TcpGroupChatResponse>(tcpResponse.data.ToSafeString());
                    if (groupResponse != null)
                    {
                        List<ApiMessage> chatRecords = new List<ApiMessage>();
                        ApiMessage chatRecord = GetGroupChatFromSocket(tcpResponse.utc, groupResponse);
                        chatRecords.Add(chatRecord);
                        // A message already stored is dropped, so a repeated delivery is neither
                        // saved again nor raised to the UI.
                        new MessageBiz().RemoveMessageExisted(chatRecords);
                        if (chatRecords.Count > 0)
                        {
                            // Moves the group's sync time to this message's Utc from the TCP
                            // envelope.
                            AddGroupChatAndUpdateUtc(chatRecords, chatRecord.GroupId, chatRecord.Utc);
                            if (ReceiveMessageEvent != null)
                            {
                                // HTML processing and the event run only when someone subscribes;
                                // the record is stored either way.
                                MessageBiz.DoMessageProcessOnHtml(chatRecord);
                                ReceiveMessageEvent(this, chatRecord,true);
                            }
                        }
                    }
                }
                else if (tcpResponse.state == "1")//群聊天消息的ACK
                {
                    if (!string.IsNullOrEmpty(tcpResponse.data.ToSafeString()))
                    {
                        // The done event fires only when the stored record's state and Utc were
                        // actually updated.
                        if (new MessageBiz().UpdateRecordStateAndUtc(tcpResponse.data.ToSafeString(), true, TalkType.Group, tcpResponse.utc))
                        {
                            var message = new ChatRecordLogic().QueryChatRecord(tcpResponse.data.ToSafeString());
                            ReceiveMessageDoneEvent?.Invoke(message, 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 收到群聊天消息
        /// </summary>
        /// <param name="utc"></param>
        /// <param name="groupResponse"></param>
        public ApiMessage GetGroupChatFromSocket(long utc, TcpGroupChatResponse groupResponse)
        {
            // A type that does not parse becomes 0. Convert.ToInt64 turns a null length into 0 and
            // throws on a non-numeric one.
            int.TryParse(groupResponse.type, out int type);


            // Utc comes from the TCP envelope rather than the payload. GetFileLocalUrl is then
            // called with isFromSocket true, so text stays as received, and media go to a per-day
            // GroupChat folder.
            ApiMessage groupChat = new ApiMessage()
            {
                Avatar = groupResponse.avatar,
                Utc = utc,
                Id = groupResponse.id,
                Uid = groupResponse.uid,
                Nick = groupResponse.nick,
                Type = (MsgType)type,
                Length = Convert.ToInt64(groupResponse.length),
                Msg = groupResponse.msg,
                IsRead = 0,
                GroupId = groupResponse.gid,
                GroupName = groupResponse.gname,
                GroupNumbers = groupResponse.members,
                ShareUrl = groupResponse.shareurl,
                Follow = groupResponse.follow
            };

            //获取图片、视频、音频、附图本地Url地址
            GetFileLocalUrl(Config.ApiLoginInfo.uid, groupChat, "GroupChat/" + TimeStampHelper.ConvertStringToDateTime(groupChat.Utc.ToString()).ToString("yyyyMMdd"), true);

            return groupChat;
        }
        #endregion

        #region 收到群通知的消息
        /// <summary>
        /// 收到群通知的消息,操作群 添加群成员，退出群，解散群，群聊天，更新群名称，更新群成员，转让群
        /// </summary>
        public void ReceiveGroupNoticeFromSocket(TcpUtils<object> tcpResponse)
        {
            // Only state "-1" notices are handled; anything else is ignored.
            if (tcpResponse != null && tcpResponse.data != null && tcpResponse.state == "-1")
            {
                TcpGroupOperateResponse responseGroup = JsonConvert.DeserializeObject<TcpGroupOperateResponse>(tcpResponse.data.ToSafeString());
                if (responseGroup != null)
                {
                    // data holds comma-separated user ids, for example "u2,,u3" gives ["u2","u3"].
                    // For a transfer the value is the new owner's id.
                    List<string> userInfoList = responseGroup.data.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (tcpResponse.code == CodeEnum.GroupLeave)
                    {
                        var checkGroup = new GroupLogic().QueryGroup(responseGroup.gid);
                        // Silent path: a removal in a stored group that this user did not create.
                        // It deletes the listed members, moves the sync time, reports the new
                        // count and returns without storing a notice. A group not stored locally
                        // falls through to the full path.
                        if (checkGroup != null && checkGroup.Creater != Config.ApiLoginInfo.uid)
                        {
                            DeleteGroupMemberOnLocal(responseGroup.gid, userInfoList);
                            int groupMembersCount = new GroupBiz().GetGroupMembersCount(responseGroup.gid);
                            new SynchronizeLogic().UpdateSynchronize(new Synchronize { Type = SyncType.Group, UpdateDate = tcpResponse.utc, CvsaID = responseGroup.gid });

                            UpdateGroupNameAndNumberEvent?.Invoke(responseGroup.gid, responseGroup.gname, groupMembersCount);
                            return;
                        }
                    }

                    List<string> userList = new List<string>();
                    userList.AddRange(userInfoList);
                    // The operator is added so the single user-info request also returns the name
                    // and avatar of the user who acted.
                    userList.Add(responseGroup.uid);
                    List<ApiContact> apiContacts = new List<ApiContact>();
                    var apiUserInfos = new ContactsBiz().GetUserInfoListFromApi(string.Join(",", userList));
                    apiUserInfos.ForEach(a => apiContacts.Add(new ApiContact { UserId = a.UserId, UserName = a.UserName, UserPir = a.UserPir }));


                    // Every occurrence of the logged-in user's name in the notice becomes "你"
                    // ("you").
                    string message = responseGroup.notice.Replace(Config.ApiLoginInfo.UserName, "你");

                    // The notice is stored before the local tables change; OperateGroupFromSocket
                    // then fills in the group fields from the updated tables.
                    ApiMessage groupChat = AddGroupSystemNoticeFromSocket(responseGroup, apiContacts, tcpResponse.utc, message);

                    OperateGroupFromSocket(tcpResponse.code, responseGroup, userInfoList, apiUserInfos, groupChat);

                    if (tcpResponse.code == CodeEnum.GroupLeave)
                    {
                        // When this user was among those removed, the conversation has already
                        // been removed, so no message event is raised.
                        if (UserListContainsSelf(userInfoList))
                            return;
                    }


                    if (ReceiveMessageEvent != null)
                    {
                        groupChat.Msg = message;
                        ReceiveMessageEvent(this, groupChat, false);
                    }
                }
            }
        }

        /// <summary>
        /// 用户列表是否包含本人
        /// </summary>
        /// <param name="userInfoList"></param>
        /// <returns></returns>
        private bool UserListContainsSelf(List<string> userInfoList)
        {
            return userInfoList.Contains(Config.ApiLoginInfo.uid);
        }

        /// <summary>
        /// 操作群信息
        /// </summary>
        /// <param name="codeEnum"></param>
        /// <param name="response"></param>
        /// <param name="userInfoList"></param>
        /// <param name="apiUserInfos"></param>
        /// <param name="groupChat"></param>
        private void OperateGroupFromSocket(CodeEnum codeEnum, TcpGroupOperateResponse response, List<string> userInfoList, ApiUserInfos apiUserInfos, ApiMessage groupChat)
        {
            // Applies each notice to the local tables. Codes other than the four listed change no
            // table but still get group fields set below.
            switch (codeEnum)
            {
                case CodeEnum.GroupLeave:
                    DeleteGroupMemberOnLocal(response.gid, userInfoList);
                    // Removed ourselves: the conversation leaves the UI and the group's chat
                    // records are deleted.
                    if (UserListContainsSelf(userInfoList))
                    {
                        DeleteConversationEvent?.Invoke(this, response.gid);

                        new ChatRecordLogic().DeleteChatRecords(response.gid);
                    }
                    break;
                case CodeEnum.AddGroup:
                    // The whole group and member list are fetched again from the API rather than
                    // using the listed ids.
                    AddGroupMemebersOnLocal(response.gid, userInfoList, apiUserInfos, response.uid);
                    break;
                case CodeEnum.GroupTransfer:
                    // For a transfer, uid is the old owner and data the new owner.
                    TransferGroupOnLocal(response.gid, response.uid, response.data);
                    break;
                case CodeEnum.ModifyGroupName:
                    UpdateGroupName(groupChat.GroupId, response.data);
                    break;
            }

            // For a rename, the new name arrives in data, so it takes precedence over gname.
            if (CodeEnum.ModifyGroupName == codeEnum)
            {
                groupChat.GroupName = response.data;
            }
            else
            {
                groupChat.GroupName = response.gname;
            }

            groupChat.GroupInfoChange = true;
            // Recounted after the changes above, so removals and additions are reflected.
            groupChat.GroupNumbers = new GroupBiz().GetGroupMembersCount(groupChat.GroupId);
        }

        /// <summary>
        /// 本地数据存储群系统通知消息
        /// </summary>
        /// <param name="response"></param>
        /// <param name="apiContacts"></param>
        /// <param name="utc"></param>
        private ApiMessage AddGroupSystemNoticeFromSocket(TcpGroupOperateResponse response, List<ApiContact> apiContacts, long utc, string msg)
        {
            // The operator's contact may be missing, which leaves Avatar and Nick null.
            var apiContact = apiContacts.FirstOrDefault(a => a.UserId == response.uid);

            // The TCP notice id becomes the message id, and the notice is stored as ReadNotice
            // with the envelope Utc.
            ApiMessage groupChat = new ApiMessage()
            {
                Avatar = apiContact?.UserPir,
                Utc = utc,
                Id = response.id,
                Uid = response.uid,
                Nick = apiContact?.UserName,
                Type = MsgType.ReadNotice,
                Length = msg.Length,
                Msg = msg,
                IsRead = 0,
                GroupId = response.gid
            };

            List<ApiMessage> chatRecords = new List<ApiMessage> { groupChat };
            // The notice is written and the sync time moved only if RemoveMessageExisted leaves it
            // in the list; it is returned either way.
            new MessageBiz().RemoveMessageExisted(chatRecords);
            if (chatRecords.Count > 0)
            {
                AddGroupChatAndUpdateUtc(new List<ApiMessage> { groupChat }, groupChat.GroupId, groupChat.Utc);
            }

            return groupChat;
        }
        #endregion

        #region 收到建群的信息
        /// <summary>
        /// 收到建群的信息
        /// </summary>
        public void BuildGroupNoticeFromSocket(TcpUtils<object> tcpResponse)
        {
            // Logs the raw payload before any check.
            ErrorHelper.WriteLog(tcpResponse?.data.ToSafeString());
            if (tcpResponse != null && tcpResponse.data != null && tcpResponse.state == "-1")
            {
                TcpGroupOperateResponse response = JsonConvert.DeserializeObject<TcpGroupOperateResponse>(tcpResponse.data.ToSafeString());
                if (response != null)
                {
                    // The local row, if any, decides insert or replace in
                    // AddGroupAndGroupMembersOnLocal.
                    List<ApiGroup> existGroup = new GroupLogic().QueryGroupList(new List<string> { response.gid });

                    // The creator's id (response.uid) is used for the API request. A failed fetch
                    // returns null and stops all further handling.
                    ApiGroup apiGroup = AddGroupAndGroupMembersOnLocal(response.gid, response.uid, existGroup);

                    if (apiGroup != null)
                    {
                        ApiContacts apiContacts = new ApiContacts();
                        apiGroup.GroupMember.ForEach(a => apiContacts.Add(new ApiContact { UserId = a.UserId, UserName = a.UserName }));
                        var groupMaster = apiGroup.GroupMember.FirstOrDefault(a => a.UserId == response.uid);

                        // The conversation is built from the TCP fields rather than the fetched
                        // group.
                        AddGroupConversationFromSocket(response, groupMaster);


                        string message = response.notice.Replace(Config.ApiLoginInfo.UserName, "你");

                        // Stores the creation notice with the creator as sender, then fills in the
                        // group fields for the UI.
                        var chatRecord = AddRecordOnLocalDb(response.uid, groupMaster?.UserName, groupMaster?.UserPir, response.gid, message);

                        chatRecord.GroupName = apiGroup.GroupName;
                        chatRecord.GroupNumbers = apiGroup.GroupMember.Count;
                        chatRecord.GroupInfoChange = true;

                        ReceiveMessageEvent?.Invoke(this, chatRecord, false);
                    }
                }
            }
        }


        /// <summary>
        /// 添加群会话
        /// </summary>
        /// <param name="response"></param>
        /// <param name="groupMaster"></param>
        private static void AddGroupConversationFromSocket(TcpGroupOperateResponse response, ApiGroupMember groupMaster)
        {
            // IsGroupMaster is set to 1 on the receiving side as well as for the creator, and the
            // avatar is downloaded under the logged-in user's id.
            var conversation = new ApiConversation()
            {
                CvsaID = response.gid,
                CvsaName = response.gname,
                CvsaPir = response.gavatar,
                GroupSum = response.members,
                CvsaType = CvsaType.Group,
                IsGroupMaster = 1,
                SendName = groupMaster?.UserName,
                LocalUrl = CommonBiz.DownloadUrlFile(Config.ApiLoginInfo.uid, response.gavatar, "Conversations"),
                MsgType = 0,
                IsSystemAdmin = false,
                CvsaTime = CommonBiz.GetTimestamp(DateTime.Now),
                ModifyState = false
            };
            new ConversationBiz().AddConversation(new List<ApiConversation> { conversation });
        }
        #endregion

        #region 收到解散群的信息
        /// <summary>
        /// 收到解散群的信息
        /// </summary>
        public void DissolveGroupFromSocket(TcpUtils<object> tcpResponse)
        {
            if (tcpResponse != null && tcpResponse.data != null && tcpResponse.state == "-1")
            {
                TcpGroupOperateResponse response = JsonConvert.DeserializeObject<TcpGroupOperateResponse>(tcpResponse.data.ToSafeString());
                if (response != null)
                {
                    // A group not stored locally is only logged and skipped.
                    if (new GroupLogic().QueryGroup(response.gid) == null)
                    {
                        ErrorHelper.WriteLog("没有群主");
                        return;
                    }
                    // Removes the group, its members and its conversation. Chat records are kept
                    // here, whereas DissolveGroup also deletes them.
                    new GroupLogic().DeleteGroup(response.gid);
                    new GroupMemberLogic().DeleteGroupMember(response.gid);
                    new ConversationLogic().DeleteConversation(response.gid);

                    DeleteConversationEvent?.Invoke(this, response.gid);
                }
            }
        }
        #endregion

        #region 解散群,并且已通知成员
        /// <summary>
        /// 解散群,并且已通知成员
        /// </summary>
        /// <param name="userId">群主唯一标识</param>
        /// <param name="groupId">群唯一标识</param>
        /// <returns></returns>
        public bool DissolveGroupToSocket(string userId, string groupId)
        {
            // Only the owner and group ids are sent. DissolveGroup calls the API only when this
            // returns true.
            TcpGroupDissolveRequest request = new TcpGroupDissolveRequest
            {
                uid = userId,
                gid = groupId
            };

            return TcpHelper.Send(request, CodeEnum.DissolveGroup);
        }
        #endregion

    }
}
