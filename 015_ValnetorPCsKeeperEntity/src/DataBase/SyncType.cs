/*
 * Sync kinds numbered explicitly from 1, so a default SyncType value of 0 matches none of the
 * names.
 */
using System;

namespace Valnetor.PCsKeeper.Entity.DataBase
{
    public enum SyncType
    {
        /// <summary>
        /// 通信 会话
        /// </summary>
        Single = 1,
        /// <summary>
        /// 通信 群组
        /// </summary>
        Group = 2,
        /// <summary>
        /// 提醒
        /// </summary>
        Remind = 3,
        /// <summary>
        /// 离线
        /// </summary>
        Offline = 4,
        SingleChat = Single,
    }
}
