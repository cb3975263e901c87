namespace Valnetor.PCsKeeper.DataOperation.SQLite
{
    /// <summary>
    ///SQLite存储的SQL语句
    /// </summary>
    internal class SQLText
    {
        #region Init
        /// <summary>
        /// 初始化本地元素通讯录
        /// </summary>
        internal static readonly string CreateImContacts =
            //// 本地元素通讯录
            //// UserId 用户Id
            //// UserName 用户名
            //// Number 账号
            //// UserPir 头像地址
            //// Pid 所属ID
            //// Col 类型（Org/User）
            //// PositionId 职位ID
            //// PositionName 职位名称
            //// FirstPinYin 首字汉字拼音首字母
            //// Sort 排序字段
            //// Specialty 专业
            //// LocalUrl 本地缓存头像地址
            "create table if not exists IMContacts(" +
            "UserId text,UserName text,Number text,UserPir text,Pid text,Col text,PositionId text,PositionName text,FirstPinYin text,Sort int,Specialty text,LocalUrl text)";
        #endregion

        #region IMContacts

        /// <summary>
        /// 获取元素通信录列表
        /// </summary>
        internal static readonly string QueryListImContacts = "select * from IMContacts where Pid=@Pid";

        /// <summary>
        /// 删除所有本地存储数据 
        /// </summary>
        internal static readonly string DeleteImContact = " delete from IMContacts";

        /// <summary>
        /// 删除离职用户信息
        /// </summary>
        internal static readonly string DeleteContacts = " delete from IMContacts where col='User' and UserId in @userIds";

        /// <summary>
        /// 添加单个通讯录 
        /// </summary>
        internal static readonly string AddIMContacts =
            "insert into IMContacts " +
            " (UserId,UserName,Number,UserPir,Pid,Col,PositionId,PositionName,FirstPinYin,Sort,Specialty,LocalUrl)" +
            " values(@UserId,@UserName,@Number,@UserPir,@Pid,@Col,@PositionId,@PositionName,@FirstPinYin,@Sort,@Specialty,@LocalUrl)";

        /// <summary>
        /// 通讯录获取全部数据
        /// </summary>
        internal static readonly string AllIMContacts = "select * from IMContacts";

        /// <summary>
        /// 获取全公司用户职位
        /// </summary>
        internal static readonly string QueryAllUserPosition = "select UserId,UserPir,PositionName from IMContacts where col='User'";

        /// <summary>
        /// 获取用户职位列表
        /// </summary>
        internal static readonly string QueryUserPositionList = "select UserId,UserPir,PositionName from IMContacts where col='User' and userId in @userIds ";

        /// <summary>
        /// 获取部门
        /// </summary>
        internal static readonly string OrgIMContacts = "select * from IMContacts where col='Org' order by sort asc";

        /// <summary>
        /// 获取用户
        /// </summary>
        internal static readonly string UserIMContacts = "select * from IMContacts where col='User' and Pid=@Pid";

        /// <summary>
        /// 搜索用户
        /// </summary>
        internal static readonly string SearchUserIMContacts = "select * from IMContacts where col='User' and Pid=@Pid and (UserName like @keyword or PositionName like @keyword)";

        /// <summary>
        /// 搜索
        /// </summary>
        internal static readonly string SearchIMContacts = "select Pid from IMContacts where col='User' and  (UserName like @keyword or PositionName like @keyword)";

        /// <summary>
        /// 获取部门列表
        /// </summary>
        internal static readonly string SelectInIMContacts = "select * from IMContacts where col='Org' and UserId in @ids";

        /// <summary>
        /// 通过Id查找对应的用户信息
        /// </summary>
        internal static readonly string QueryUser = "select * from IMContacts where col='User' and UserId=@userId";

        /// <summary>
        /// 通过Id查找对应的用户信息
        /// </summary>
        internal static readonly string QueryUserList = "select * from IMContacts where col='User' and UserId in @userIds";

        /// <summary>
        /// 通过用户名查找对应的用户
        /// </summary>
        internal static readonly string SearchUser = "select UserId,UserName,LocalUrl from IMContacts where col='User' and UserName like @keyword";

        /// <summary>
        /// 获取元素通讯录轮训头像地址
        /// </summary>
        internal static readonly string GetAvatar = "select LocalUrl from IMContacts where UserId=@UserId";
        #endregion

        #region 字段更新表

        /// <summary>
        /// 初始化本地元素通讯录字段变化
        /// </summary>
        internal static readonly string CreateSynchronize =
            "create table if not exists Synchronize(UpdateDate BIGINT,Type integer,CvsaID text)";

        /// <summary>
        /// 添加同步记录
        /// </summary>
        internal static readonly string AddSynchronize =
            "insert into Synchronize(UpdateDate,Type,CvsaID) values(@UpdateDate,@Type,@CvsaID)";

        /// <summary>
        /// 更新同步时间
        /// </summary>
        internal static readonly string UpdateSynchronize =
            "update Synchronize set UpdateDate=@UpdateDate where CvsaID=@CvsaID and Type=@Type";

        /// <summary>
        /// 通过Key查找更新时间
        /// </summary>
        internal static readonly string QuerySynchronize = "select * from Synchronize where CvsaID=@CvsaID and Type=@Type";

        /// <summary>
        /// 获取数据类型列表
        /// </summary>
        internal static readonly string GetSynchronizeList = "select * from Synchronize where Type=@Type";
        #endregion

        #region 聊天记录

        /// <summary>
        /// 初始化ChatRecord
        /// </summary>
        internal static readonly string CreateChatRecord =
            "create table if not exists ChatRecord(" +
            //// 消息发送的时间长 时间戳
            "Utc bigint,"+      
            //// 服务器消息推送的主键
            "Id text,"+
            //// 发送人UID
            "Uid text,"+
            //// 发送人昵称
            "Nick text,"+
            //// 头像
            "Avatar text,"+
            //// 消息类型，-1为系统消息
            "Type int,"+
            //// 视频长度
            "Length int,"+
            //// 消息内容
            "Msg text,"+
            //// 文件或链接地址
            "ShareUrl text,"+
            //// 额外字段信息（JSON）
            "Ext text,"+
            //// 是否已读
            "IsRead int,"+
            //// 是否展示给用户
            "Display int,"+
            //// 黑标状态
            "Backlog int,"+             
            //// 公文类型-1:普通文件 0：发起公文 1：处理公文 2：公文结束
            "JobState int,"+
            //// 是否听过语音
            "VoiceHear int,"+
            //// 群ID，0为单聊
            "GroupId text,"+
             ////本地路径
            "LocalUrl text,"+
            //// 消息发送的时间
            "MsgDate text,"+
            //// 文件上传状态[0:未上传;1:已上传;-1:上传失败]
            "FileUploadStatus int,"+
            //// 上传文件绝对路径
            "FileAbsolutePath text,"+
            //// 单聊专属，聊天对象的UID
            "ReceiverUid text,"+
            //// 文件名
            "FileName text"+
            ")";

        /// <summary>
        /// 保存聊天记录
        /// </summary>
        internal static readonly string AddChatRecord =
            "insert into ChatRecord" +
            "(" +
            "Utc,Id,Uid,Nick,Avatar,Type,Length,Msg,ShareUrl,Ext,IsRead,Display,Backlog,JobState,VoiceHear,GroupId,LocalUrl,MsgDate,FileUploadStatus,FileAbsolutePath,ReceiverUid,FileName" +
            ")" +
            " values(" +
            "@Utc,@Id,@Uid,@Nick,@Avatar,@Type,@Length,@Msg,@ShareUrl,@Ext,@IsRead,@Display,@Backlog,@JobState,@VoiceHear,@GroupId,@LocalUrl,@MsgDate,@FileUploadStatus,@FileAbsolutePath,@ReceiverUid,@FileName" +
            ")";

        /// <summary>
        /// 查询单聊数据
        /// </summary>
        internal static readonly string QuerySingleChatRecord = 
            "select * FROM ChatRecord where GroupId='0' and ((uid=@uid and ReceiverUid=@ReceiverUid) or (uid=@ReceiverUid and ReceiverUid=@uid))   order by UTC desc limit @PageSize offset @SkipCount ";

        /// <summary>
        /// 查询单聊历史记录
        /// </summary>
        internal static readonly string QueryHistorySingleChatRecord =
            "select * FROM ChatRecord where GroupId='0' and ((uid=@uid and ReceiverUid=@ReceiverUid) or (uid=@ReceiverUid and ReceiverUid=@uid)) and type !=-1  order by UTC desc limit @PageSize offset @SkipCount ";

        /// <summary>
        /// 查询对应的单聊记录总数
        /// </summary>
        internal static readonly string TotalSingleChatRecord = "select count(*) from ChatRecord where GroupId='0' and ((uid=@uid and ReceiverUid=@ReceiverUid) or (uid=@ReceiverUid and ReceiverUid=@uid)) and type !=-1";

        /// <summary>
        /// 查询单聊聊天记录条数
        /// </summary>
        internal static readonly string SearchTotalSingleChatRecord = "select count(*) from ChatRecord where GroupId='0' and ((uid=@uid and ReceiverUid=@ReceiverUid) or (uid=@ReceiverUid and ReceiverUid=@uid)) and type =0 and Msg like @keyword ";

        /// <summary>
        /// 查询单聊聊天记录
        /// </summary>
        internal static readonly string SearchSingleChatRecord = "select Utc,Id,Uid,Nick,imcontacts.LocalUrl as Avatar,Type,Length,Msg,ShareUrl,Ext,IsRead,Display,Backlog,JobState,VoiceHear,GroupId,ChatRecord.LocalUrl,MsgDate,ReceiverUid,FileName FROM ChatRecord left JOIN imcontacts ON ChatRecord.Uid == imcontacts.UserId where GroupId='0' and ((uid=@uid and ReceiverUid=@ReceiverUid) or (uid=@ReceiverUid and ReceiverUid=@uid)) and Msg like @keyword and type =0 order by UTC desc limit @PageSize offset @skipCount ";

        /// <summary>
        /// 查询单聊黑标记录
        /// </summary>
        internal static readonly string QuerySingleBlackLog = "select Utc,Id,imcontacts.LocalUrl as Avatar FROM ChatRecord left JOIN imcontacts ON ChatRecord.Uid == imcontacts.UserId where GroupId='0' and ChatRecord.Backlog=1 and ((uid=@uid and ReceiverUid=@ReceiverUid) or (uid=@ReceiverUid and ReceiverUid=@uid)) order by UTC";

        /// <summary>
        /// 查询群黑标记录
        /// </summary>
        internal static readonly string QueryGroupBlackLog = "select Utc,Id,imcontacts.LocalUrl as Avatar FROM ChatRecord left JOIN imcontacts ON ChatRecord.Uid == imcontacts.UserId where ChatRecord.Backlog=1 and GroupId=@GroupId  order by UTC";

        /// <summary>
        /// 查询群消息条数
        /// </summary>
        internal static readonly string QueryGroupRecordCount = "select Count(*) FROM ChatRecord where GroupId=@GroupId and Type != -1 ";

        /// <summary>
        /// 查询单条消息
        /// </summary>
        internal static readonly string QuerySingleRecord = 
            "select * FROM ChatRecord where Id=@Id";

        /// <summary>
        /// 查询全部消息数据
        /// </summary>
        internal static readonly string QueryRecords =
            "select * FROM ChatRecord ";

        /// <summary>
        /// 查询未读消息数据
        /// </summary>
        internal static readonly string QueryUnreadRecords =
            "select * FROM ChatRecord where Uid = @Uid and ReceiverUid = @ReceiverUid and IsRead = 1 and Utc <= @Utc ";

        /// <summary>
        /// 群聊分页查询
        /// </summary>
        internal static readonly string QueryGroupChatByPages = "select * FROM ChatRecord where GroupId=@GroupId order by UTC desc limit @PageSize offset @skipCount ";

        /// <summary>
        /// 查询群聊记录
        /// </summary>
        internal static readonly string QueryGroupChatRecord =
            "select * FROM ChatRecord where GroupId=@GroupId and type !=-1 order by UTC desc limit @PageSize offset @skipCount ";

        /// <summary>
        /// 查询单聊聊天记录
        /// </summary>
        internal static readonly string QueryBlackLogSingleChatRecord = "select Utc,Id,Uid,Nick,imcontacts.LocalUrl as Avatar,Type,Length,Msg,ShareUrl,Ext,IsRead,Display,Backlog,JobState,VoiceHear,GroupId,ChatRecord.LocalUrl,MsgDate,ReceiverUid,FileName FROM ChatRecord left JOIN imcontacts ON ChatRecord.Uid == imcontacts.UserId where GroupId='0' and Utc>=@beginUtc and Utc<@endUtc  and ((uid=@uid and ReceiverUid=@ReceiverUid) or (uid=@ReceiverUid and ReceiverUid=@uid)) order by UTC desc";

        /// <summary>
        /// 查询群聊聊天记录
        /// </summary>
        internal static readonly string QueryBlackLogGroupChatRecord = "select * FROM ChatRecord where GroupId=@GroupId and Utc>=@beginUtc and Utc<@endUtc  order by UTC desc";

        /// <summary>
        /// 查询群聊记录
        /// </summary>
        internal static readonly string TotalGroupChatRecord = "select count(*) from ChatRecord where GroupId=@GroupId and type !=-1";

        /// <summary>
        /// 查询群聊聊天记录条数
        /// </summary>
        internal static readonly string SearchTotalGroupChatRecord = "select count(*) from ChatRecord where GroupId=@GroupId and Msg like @keyword and type =0 ";

        /// <summary>
        /// 查询群聊聊天记录
        /// </summary>
        internal static readonly string SearchGroupChatRecord = "select Utc,Id,Uid,Nick,imcontacts.LocalUrl as Avatar,Type,Length,Msg,ShareUrl,Ext,IsRead,Display,Backlog,JobState,VoiceHear,GroupId,ChatRecord.LocalUrl,MsgDate,ReceiverUid,FileName FROM ChatRecord left JOIN imcontacts ON ChatRecord.Uid == imcontacts.UserId where GroupId=@GroupId and Msg like @keyword  and type =0  order by UTC desc limit @PageSize offset @skipCount ";

        /// <summary>
        /// 更新聊天记录黑标状态
        /// </summary>
        internal static readonly string UpdateBacklog =
            "Update ChatRecord set Backlog=@Backlog where id=@id ";

        /// <summary>
        /// 无黑标
        /// </summary>
        internal static readonly string UpdateNoBacklog =
            "Update ChatRecord set Backlog=0 where id=@id ";

        /// <summary>
        /// 修改单条数据状态
        /// </summary>
        internal static readonly string UpdateReadState =
            "Update ChatRecord set IsRead=@isRead where id=@id and GroupId=@groupId ";

        /// <summary>
        /// 修改单条数据状态
        /// </summary>
        internal static readonly string UpdateChatReadState =
            "Update ChatRecord set IsRead=@isRead,Utc=@utc where id=@id ";

        /// <summary>
        /// 批量更新读状态
        /// </summary>
        internal static readonly string BatchUpdateReadState =
            "Update ChatRecord set IsRead=0 where Uid = @Uid and ReceiverUid = @ReceiverUid and IsRead = 1 and Utc <= @Utc ";

        /// <summary>
        /// 更新语音听取状态
        /// </summary>
        internal static readonly string UpdateVoiceHear =
            "Update ChatRecord set voiceHear=1,IsRead=0 where id=@id ";

        /// <summary>
        /// 更新LocalUrl
        /// </summary>
        internal static readonly string UpdateLocalUrl =
            "Update ChatRecord set LocalUrl=@LocalUrl where id=@id ";

        /// <summary>
        /// 文件上传成功后更新Msg
        /// </summary>
        internal static readonly string UpdateMsg =
            "Update ChatRecord set Msg=@Msg where id=@id ";

        /// <summary>
        /// 撤回消息更新为系统消息
        /// </summary>
        internal static readonly string UpdateToSystemMsg =
            "Update ChatRecord set Msg=@Msg, Type=@Type where id=@id ";

        /// <summary>
        /// 重试上传文件状态
        /// </summary>
        internal static readonly string UpdateUploadStatus =
            "Update ChatRecord set FileUploadStatus=@fileUploadStatus,Msg=@Msg where id=@id ";

        /// <summary>
        ///  将未完成上传的文件标记为上传失败
        /// </summary>
        internal static readonly string UpdateFileStatus =
            "update chatrecord set fileUploadStatus = -1 where msg = '' and type in (2,4) ";

        /// <summary>
        /// 更新消息发送时间
        /// </summary>
        internal static readonly string UpdateMessageUtc =
            "Update ChatRecord set Utc=@Utc where id=@id ";

        /// <summary>
        /// 删除聊天记录
        /// </summary>
        internal static readonly string DeleteChatRecords =
            "delete from chatRecord where uid=@uid and groupid=@groupId ";

        /// <summary>
        /// 删除群聊天记录
        /// </summary>
        internal static readonly string DeleteGroupChatRecords =
            "delete from chatRecord where groupid=@groupId ";
        #endregion

        #region 群组成员

        /// <summary>
        /// 创建群成员表
        /// </summary>
        internal static readonly string CreateGroupMember = "create table if not exists GroupMember(UserId text,UserPir text,UserName text,PositionId text,PositionName text,UserIdentity int,GroupId text,LocalUrl text)";

        /// <summary>
        /// 添加群成员
        /// </summary>
        internal static readonly string AddGroupMember = "insert into GroupMember(UserId,UserPir,UserName,PositionId,PositionName,UserIdentity,GroupId,LocalUrl) values(@UserId,@UserPir,@UserName,@PositionId,@PositionName,@UserIdentity,@GroupId,@LocalUrl)";

        /// <summary>
        /// 踢群成员
        /// </summary>
        internal static readonly string KickGroupMember = "delete from GroupMember where GroupId=@GroupId and UserId in @UserId";

        /// <summary>
        /// 获取群成员
        /// </summary>
        internal static readonly string QueryGroupMember = "select * from GroupMember where GroupId=@GroupId";

        /// <summary>
        /// 获取群成员数
        /// </summary>
        internal static readonly string QueryGroupMembersCount = "select count(1) from GroupMember where GroupId=@GroupId";

        /// <summary>
        /// 获取当前群成员
        /// </summary>
        internal static readonly string QuerySingleGroupMember = "select * from GroupMember where GroupId=@GroupId and userId = @userId ";

        /// <summary>
        /// 搜索群成员
        /// </summary>
        internal static readonly string SearchGroupMember = "select * from GroupMember where GroupId=@GroupId and UserName like @UserName";

        /// <summary>
        /// 更改群主身份
        /// </summary>
        internal static readonly string UpdateUserIdentity = "update GroupMember set UserIdentity=0 where GroupId=@GroupId and UserId=@OldUserId;update GroupMember set UserIdentity=1 where GroupId=@GroupId and UserId=@NewUserId";

        /// <summary>
        /// 删除群成员
        /// </summary>
        internal static readonly string DeleteGroupMember = "delete from GroupMember where GroupId=@GroupId";
        #endregion

        #region 群组

        /// <summary>
        /// 创建群组
        /// </summary>
        internal static readonly string CreateGroup = "create table if not exists GroupInfo(GroupId text,GroupName text,GroupPic text,QrCode text,Creater text,TopStatus int,DisturbStatus int,MemberSum int,ModifyState BOOLEAN,LocalUrl text,QRCodeLocalUrl text)";

        /// <summary>
        /// 添加群
        /// </summary>
        internal static readonly string AddGroup = "insert into GroupInfo(GroupId,GroupName,GroupPic,QrCode,Creater,TopStatus,DisturbStatus,MemberSum,ModifyState,LocalUrl,QRCodeLocalUrl) values(@GroupId,@GroupName,@GroupPic,@QrCode,@Creater,@TopStatus,@DisturbStatus,@MemberSum,@ModifyState,@LocalUrl,@QRCodeLocalUrl)";

        /// <summary>
        /// 删除群
        /// </summary>
        internal static readonly string DeleteGroup = "delete from GroupInfo where GroupId=@GroupId";

        /// <summary>
        /// 更改群名
        /// </summary>
        internal static readonly string UpdateGroupName = "update GroupInfo set GroupName=@GroupName where GroupId=@GroupId";

        /// <summary>
        /// 更改群主
        /// </summary>
        internal static readonly string UpdateCreater = "update GroupInfo set Creater=@userId where GroupId=@GroupId";

        /// <summary>
        /// 获取群列表
        /// </summary>
        internal static readonly string QueryListGroup = "select * from GroupInfo";

        /// <summary>
        /// 获取群详情
        /// </summary>
        internal static readonly string QueryGroup = "select * from GroupInfo where GroupId=@GroupId";

        /// <summary>
        /// 获取群列表
        /// </summary>
        internal static readonly string QueryGroupList = "select * from GroupInfo where GroupId in @GroupIds";

        /// <summary>
        /// 搜索群
        /// </summary>
        internal static readonly string SearchGroup = "select gm.UserId,gm.UserName,gi.GroupName,gi.GroupId,gi.LocalUrl as GroupPic from groupmember as gm  inner join groupinfo as gi on gm.GroupId=gi.GroupId where gm.UserName like @keyword";
        #endregion

        #region 搜索聊天会话
        /// <summary>
        /// 聊天记录关联群信息
        /// </summary>
        internal static readonly string SearchAllChatRecord = 
            "SELECT c.GroupId,c.ReceiverUid,c.Uid,c.id,c.UTC,c.Msg,im.LocalUrl as Avatar,c.Nick,gi.GroupName,gi.LocalUrl as GroupPic," +
            "im2.UserName as ReceiverName,im2.LocalUrl as ReceiverAvatar "+
            "FROM" +
            "(" +
            "SELECT* FROM ChatRecord WHERE Msg like @keyword and type =0 GROUP BY ReceiverUid,groupid  ORDER BY UTC DESC" +
            ")" +
                "   AS c LEFT JOIN groupinfo AS gi ON c.GroupId = gi.GroupId left join IMContacts as im on c.uid=im.UserId left join IMContacts as im2 on c.ReceiverUid=im2.UserId";

        /// <summary>
        /// 搜索会话
        /// </summary>
        internal static readonly string SearchConversation = "select c.CvsaID as UserId,c.CvsaName as UserName,c.LocalUrl as LocalUrl from Conversation as c where c.CvsaName like @keyword";
        #endregion

        #region 系统提醒
        /// <summary>
        /// 初始化系统提醒表
        /// </summary>
        internal static readonly string CreateRemind =
            //// Remind表
            //// RemindMessageId 提醒ID
            //// Fk_ConversationId 发送消息会话ID
            //// Unix 消息unix时间戳
            //// CreateDate 创建时间
            //// Fk_SendUserId 发送消息人
            //// Fk_ReceiveUserId 接受消息人
            //// MsgType 消息类型
            //// RemindState 已读
            //// MsgContent 消息内容
            "create table if not exists Remind(RemindMessageId text,Fk_ConversationId text,Unix bigint,CreateDate text,Fk_SendUserId text,Fk_ReceiveUserId text,MsgType int,RemindState int,MsgContent text)";

        /// <summary>
        /// 添加系统提醒
        /// </summary>
        internal static readonly string AddRemind = "insert into Remind(RemindMessageId,Fk_ConversationId,Unix,CreateDate,Fk_SendUserId,Fk_ReceiveUserId,MsgType,RemindState,MsgContent) values(@RemindMessageId,@Fk_ConversationId,@Unix,@CreateDate,@Fk_SendUserId,@Fk_ReceiveUserId,@MsgType,@RemindState,@MsgContent)";

        /// <summary>
        /// 查询
        /// </summary>
        internal static readonly string QueryListRemind = "select  * from Remind order by Unix desc limit @PageSize offset @PageIndex";

        /// <summary>
        /// 更改状态
        /// </summary>
        internal static readonly string UpdateRemindState = "update Remind set RemindState=0 where RemindMessageId=@RemindMessageId";

        /// <summary>
        /// 最后一条系统消息
        /// </summary>
        internal static readonly string QueryLastRemind = "select * from Remind order by Unix desc";
        #endregion

        #region 会话表

        /// <summary>
        /// 初始化Conversation
        /// </summary>
        internal static readonly string CreateConversation =
            // Conversation会话表
            // CvsaID 会话ID
            // CvsaType 会话类型 1：单人会话1V1，2：组织架构会话，3：非组织架构群会话
            // CvsaName 会话名称
            // CvsaPir 会话头像
            // IsTop 是否置顶
            // IsDisturb 是否免打扰
            // IsTopicState 是否处于话题状态中，1为打开，0为关闭
            // TopicID 话题ID
            // GroupSum 群聊会话人数
            // IsGroupMaster 是否是群主
            // CvsaTime 最后一条信息发送时间
            // CvsaMsg 最后一条消息的内容
            // MsgType 最后一条消息的类型
            // SendName 最后一条消息的发送人
            // LocalUrl 本地路径
            // ModifyState 是否允许修改群名称和头像
            "create table if not exists Conversation(CvsaID text,CvsaType int,CvsaName text,CvsaPir text,IsTop int,IsDisturb int,IsTopicState int,TopicID text,GroupSum int,IsGroupMaster int,CvsaTime bigint,CvsaMsg text,MsgType int,SendName text,ModifyState BOOLEAN,backlogSum int,jobState int,IsSystemAdmin BOOLEAN,LocalUrl text)";

        /// <summary>
        /// 保存会话
        /// </summary>
        internal static readonly string AddConversation =
            "insert into Conversation(CvsaID,CvsaType,CvsaName,CvsaPir,IsTop,IsDisturb,IsTopicState,TopicID,GroupSum,IsGroupMaster,CvsaTime,CvsaMsg,MsgType,SendName,ModifyState,backlogSum,jobState,IsSystemAdmin) values(@CvsaID,@CvsaType,@CvsaName,@CvsaPir,@IsTop,@IsDisturb,@IsTopicState,@TopicID,@GroupSum,@IsGroupMaster,@CvsaTime,@CvsaMsg,@MsgType,@SendName,@ModifyState,@backlogSum,@jobState,@IsSystemAdmin)";

        /// <summary>
        /// 查询会话
        /// </summary>
        internal static readonly string QueryConversation = "select * from Conversation where CvsaID=@CvsaID";

        /// <summary>
        /// 修改会话名称
        /// </summary>
        internal static readonly string UpdateConversationName = "update Conversation set CvsaName=@CvsaName where CvsaID=@CvsaID";

        /// <summary>
        /// 删除会话
        /// </summary>
        internal static readonly string DeleteConversation = "delete from Conversation where CvsaID=@CvsaID";
        #endregion
    }
}
