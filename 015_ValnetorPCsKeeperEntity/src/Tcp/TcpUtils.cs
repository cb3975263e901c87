/*
 * Generic envelope that wraps any packet body T with a type code, state, error text, process id,
 * message id and send time. Both constructors set the same defaults and compute the timestamp
 * first. A new envelope is therefore a heartbeat with state -1 until the caller changes code. The
 * second constructor also stores the body.
 */
using System;

namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpUtils<T>
    {
        /// <summary>
        /// 类型
        /// </summary>
        public CodeEnum code { get; set; }
        /// <summary>
        /// 登录状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string err { get; set; }
        /// <summary>
        /// /进程
        /// </summary>
        public string pid { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public long utc { get; set; }
        /// <summary>
        /// 消息表中的ID
        /// </summary>
        public string msgId { get; set; }
        /// <summary>
        /// The body carried by the envelope; the parameterless constructor leaves it at default(T),
        /// which is null for reference types.
        /// </summary>
        public T data { get; set; }

        public TcpUtils()
        {
            utc = GetTimestamp(DateTime.Now);
            // code defaults to CodeEnum.Heartbeat, so an envelope whose code is never set goes out
            // as a heartbeat whatever its body.
            state = "-1";
            err = string.Empty;
            pid = string.Empty;
            code = CodeEnum.Heartbeat;
        }

        public TcpUtils(T t)
        {
            utc = GetTimestamp(DateTime.Now);
            this.data = t;
            state = "-1";
            err = string.Empty;
            pid = string.Empty;
            code = CodeEnum.Heartbeat;
        }

        /// <summary>
        /// 获取时间戳(毫秒)
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        static private long GetTimestamp(DateTime d)
        {
            // Milliseconds since the Unix epoch: local time is first converted to UTC, then the
            // cast drops fractional milliseconds. For example, 1.5 seconds after the epoch gives
            // 1500.
            var timestamp = (long)(d.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds;

            return timestamp;
        }
    }
}
