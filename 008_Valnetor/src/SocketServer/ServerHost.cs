/*
 * Runs the update service's TCP server, which receives messages from connected clients and sends
 * messages back to one client, to all clients, or to clients of one ServerType. Each message is
 * JSON, encoded by Base64Crypt and sent as UTF-8 bytes. Received messages go through the reverse
 * steps and are sent on by code: heartbeat replies are echoed, login identities are stored on the
 * client's token, manual upgrade-check requests are re-broadcast, and all other messages go to
 * DaemonLogic. When a client connects, the app configuration is sent again after a short delay.
 * When a daemon client disconnects, Config.IsStart is reset.
 */
using System;
using System.Text;
using System.Net;
using System.Threading;
using System.Configuration;
using Valnetor.PCsKeeper.SignalCommunication.Server;
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.Update.Public;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.UpdateService.Logic;

namespace SocketServer
{
    internal class ServerHost
    {
        SocketManager ServerSocket { get; set; }

        #region SocketServer

        /// <summary>
        /// 启动 TCP 服务
        /// </summary>
        internal void Start()
        {
            // Stopping first removes the handlers from any earlier SocketManager, so calling Start
            // twice does not leave two servers delivering events here.
            Stop();
            ServerSocket = new SocketManager(20, 1024 * 100);
            ServerSocket.Init();
            ServerSocket.ClientNumberChange += new SocketManager.OnClientNumberChange(ON_ClientNumberChange);
            ServerSocket.ReceiveClientData += new SocketManager.OnReceiveData(ON_ReceiveClientData);
            // The server listens on every local address, on the port from UpdateServicePort.
            ServerSocket.Start(new IPEndPoint(IPAddress.Any, int.Parse(ConfigurationManager.AppSettings["UpdateServicePort"])));
        }

        /// <summary>
        /// 停止TCP 服务
        /// </summary>
        internal void Stop()
        {
            if (ServerSocket != null)
            {
                ServerSocket.ClientNumberChange -= new SocketManager.OnClientNumberChange(ON_ClientNumberChange);
                // This method-group form removes the same handler that Start added, just as the
                // explicit delegate construction on the line above does.
                this.ServerSocket.ReceiveClientData -= this.ON_ReceiveClientData;
                ServerSocket.Stop();
            }
        }

        /// <summary>
        /// 单点socket发送
        /// </summary>
        /// <param name="tcpResponse"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        internal bool SendTcpResponse(TcpResponse tcpResponse, AsyncUserToken token)
        {
            // Encoded with the same JSON and Base64Crypt steps that ON_ReceiveClientData decodes.
            string strVal = new Base64Crypt().Encode(JsonConvert.SerializeObject(tcpResponse));
            return ServerSocket.SendMessage(token, Encoding.UTF8.GetBytes(strVal));
        }

        /// <summary>
        /// 相应提示升级
        /// </summary>
        /// <param name="tcpResponse"></param>
        internal void Broadcast(TcpResponse tcpResponse)
        {
            string strVal = new Base64Crypt().Encode(JsonConvert.SerializeObject(tcpResponse));
            // The result of the broadcast send is not passed back to the caller.
            ServerSocket.SendMessage(Encoding.UTF8.GetBytes(strVal));
        }

        /// <summary>
        /// 发送提示升级
        /// </summary>
        /// <returns></returns>
        internal bool SendToServerType(TcpResponse tcpResponse, ServerType serverType)
        {
            // The result stays false when no client has the requested type.
            bool flag = false;
            for (int i = 0; i < ServerSocket.m_clients.Count; i++)
            {
                if (ServerSocket.m_clients[i].Type == serverType)
                {
                    string strVal = new Base64Crypt().Encode(JsonConvert.SerializeObject(tcpResponse));
                    flag = ServerSocket.SendMessage(ServerSocket.m_clients[i], Encoding.UTF8.GetBytes(strVal));
                    // The loop stops at the first failed send, so clients later in the list are
                    // not sent the message and false is returned.
                    if (!flag)
                        break;
                }
            }
            return flag;
        }

        #endregion

        #region ON_ReceiveClientData

        /// <summary>
        /// 接受socket数据回调
        /// </summary>
        /// <param name="token"></param>
        /// <param name="data"></param>
        void ON_ReceiveClientData(AsyncUserToken token, byte[] data)
        {
            try
            {
                // A message that fails to decode or parse throws, and the catch below closes that
                // client.
                TcpResponse tcpResponse = JsonConvert.DeserializeObject<TcpResponse>(new Base64Crypt().Decode(Encoding.UTF8.GetString(data)));
                switch (tcpResponse.Code)
                {
                    case TcpCode.心跳应答:
                        // The received bytes are sent back unchanged as the heartbeat reply.
                        ServerSocket.SendMessage(token, data); break;
                    case TcpCode.登录标识:
                        ReceiveIdentity(token, tcpResponse); break;
                    case TcpCode.手动检查升级请求:
                        TcpResponse res = new TcpResponse(TcpCode.手动检查升级请求);
                        res.Type = ServerType.UpdateService;
                        // A manual upgrade-check request from one client is passed on to every
                        // connected client, the sender included.
                        Broadcast(res); break;
                    default:
                        // A new DaemonLogic is created for each message, so no DaemonLogic
                        // instance carries state between messages here.
                        DaemonLogic daemonLogic = new DaemonLogic();
                        daemonLogic.ReceiveVCData(tcpResponse, token);
                        break;
                }
            }
            catch
            {
                // Any exception while handling a message, including one from a send or from
                // DaemonLogic, drops the connection.
                ServerSocket.CloseClient(token);
            }
        }

        /// <summary>
        /// 接受标识
        /// </summary>
        /// <param name="token"></param>
        /// <param name="tcpResponse"></param>
        void ReceiveIdentity(AsyncUserToken token, TcpResponse tcpResponse)
        {
            //登录性质
            if (tcpResponse.Data.ContainsKey(Constant.USER_INFO_KEY))
            {
                for (int i = 0; i < ServerSocket.m_clients.Count; i++)
                {
                    // The connected client is found by the Guid of its token, and only the first
                    // match is updated. If the identity message lacks the user-info key, nothing
                    // changes.
                    if (ServerSocket.m_clients[i].Guid == token.Guid)
                    {
                        ServerSocket.m_clients[i].Type = tcpResponse.Type;
                        ServerSocket.m_clients[i].UserInfo = JsonConvert.DeserializeObject<UserInfoModel>(tcpResponse.Data[Constant.USER_INFO_KEY].ToString());
                        return;
                    }
                }
            }
        }

        #endregion

        #region ON_ClientNumberChange

        /// <summary>
        /// 接收连接客户端数变化
        /// </summary>
        /// <param name="num"></param>
        /// <param name="token"></param>
        void ON_ClientNumberChange(int num, AsyncUserToken token)
        {
            try
            {
                // A positive num is logged as a connection, and any other value is logged as a
                // disconnection.
                if (num > 0)
                {
                    TaskEx.Run(() =>
                    {
                        // After 10000 ms, i.e. 10 s, the configuration is sent from a background
                        // task, so this callback does not block.
                        Thread.Sleep(10000);
                        DaemonLogic.SendAppConfiguration();
                    });
                    ErrorHelper.WriteLog(token.Remote.ToString() + "~连接了--远程端数量");
                }
                else
                {
                    // The check relies on the Type that ReceiveIdentity stored, so a client that
                    // never sent a login identity does not reset IsStart.
                    if (token.Type == ServerType.Daemon)//守护端断开连接,重置是否断开状态
                        Valnetor.PCsKeeper.UpdateService.Logic.Config.IsStart = false;
                    ErrorHelper.WriteLog(token.Remote.ToString() + "~断开连接--远程端数量");
                }
            }
            catch { }
        }

        #endregion
    }
}
