/*
 * Base class for outgoing packets: every construction draws a new id, which serves both as the
 * local message key and for confirmation.
 */
using System;

namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpId
    {
        /// <summary>
        /// 客户端存入本地消息表时使用的ID,同时也用于消息体确认
        /// </summary>
        public string id { get; set; }

        public TcpId()
        {
            id = Guid.NewGuid().ToString("D") + "_" + new Random().Next(1000, int.MaxValue);
        }
    }
}
