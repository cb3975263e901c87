/*
 * Sets up the per-user local database once per process. It first initialises SQLiteHelper with the
 * user name and path, then runs the create statement of each table's logic class. A static flag
 * guards this work, so later calls skip it.
 */
using Valnetor.PCsKeeper.DataOperation.SQLite;

namespace Valnetor.PCsKeeper.DataOperation.DataLogic
{
    /// <summary>
    /// 初始化数据表
    /// </summary>
    public class InitDatabaseLogic
    {
        /// <summary>
        /// The flag is static, so every caller in the process shares it. Setting ISLoad back to
        /// false through the public setter lets Init run again, and a later call with another user
        /// or path does nothing while the flag is true.
        /// </summary>
        private static bool isLoad = false;
        public static bool ISLoad { get => isLoad; set => isLoad = value; }

        /// <summary>
        /// 初始化数据表
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="strPath"></param>
        /// <returns>true为新建库，false已存在库</returns>
        public static bool Init(string userName, string strPath)
        {
            if ( !ISLoad )
            {
                // Runs first, so the create statements that follow go through the helper set up
                // for this user and path.
                SQLiteHelper.Init(userName, strPath);

                IMContactLogic iMon =new IMContactLogic();
                iMon.CreateIMContact();

                ChatRecordLogic chatRecordLogic =new ChatRecordLogic();
                chatRecordLogic.CreateChatRecord();

                GroupLogic groupLogic =new GroupLogic();
                groupLogic.CreateGroup();

                GroupMemberLogic groupMemberLogic =new GroupMemberLogic();
                groupMemberLogic.CreateGroupMember();

                RemindLogic remindLogic =new RemindLogic();
                remindLogic.CreateRemind();

                SynchronizeLogic synchronizeLogic =new SynchronizeLogic();
                synchronizeLogic.CreateSynchronize();

                ConversationLogic conversationDao =new ConversationLogic();
                conversationDao.CreateConversation();

                ISLoad = true;
            }

            // Returns the flag, which is true after every call that does not throw, whether or not
            // the tables were created this time.
            return ISLoad;
        }
    }
}
