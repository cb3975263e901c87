/*
 * Message exchanged with the update server in both directions: a code, a server type and a
 * string-keyed Data bag, serialized as JSON.
 */
using System;

using System.Collections.Generic;


namespace Valnetor.PCsKeeper.Logic.Update
    {
        /// <summary>
    /// 请求响应类
    /// </summary>
    public class TcpResponse
    {
        /// <summary>
        /// 请求代码
        /// </summary>
        public TcpCode Code { get; set; }

        /// <summary>
        /// 请求数据
        /// </summary>
        public Dictionary<string,object> Data;

        /// <summary>
        /// 请求类型
        /// </summary>
        public ServerType Type { get; set; }

        /// <summary>
        /// Starts with an empty Data dictionary and the ClentPCSkprert type.
        /// </summary>
        public TcpResponse(TcpCode tcpCode)
        {
            Code = tcpCode;
            Data = new Dictionary<string, object>();
            Type = ServerType.ClentPCSkprert;
        }
    }
}
