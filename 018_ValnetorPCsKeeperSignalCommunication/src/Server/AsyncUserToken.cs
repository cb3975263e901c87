using System;
using System.Net;
using System.Net.Sockets;
using Valnetor.PCsKeeper.Update.Entity;

namespace Valnetor.PCsKeeper.SignalCommunication.Server
{
    /// <summary>
    /// One connected client of the server SocketManager; Type and UserInfo are set when the
    /// client identifies itself.
    /// </summary>
    public class AsyncUserToken
    {
        public Guid Guid { get; } = Guid.NewGuid();

        public Socket Socket { get; internal set; }

        public EndPoint Remote { get; internal set; }

        public ServerType Type { get; set; }

        public UserInfoModel UserInfo { get; set; }
    }
}
