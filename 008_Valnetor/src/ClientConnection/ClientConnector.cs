/*
 * Keeps a TCP client link from this update service to a configured server, reconnecting on its own
 * when the link cannot be made or is lost. Connect builds a new Request, attaches the receive and
 * server-closed handlers, and on success starts the heartbeat and sends an identification message
 * carrying the current version. Incoming bytes are decoded to a TcpResponse: AppConfig messages
 * are written to a local config file and handed to DaemonLogic, and all others except heartbeat
 * replies go to RepClient subscribers. Failures route through ReconnectServer, which starts at
 * most one background retry loop at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Configuration;
using Valnetor.PCsKeeper.Update.Public;
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.SignalCommunication.Client;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.UpdateService.Logic;

namespace ClientConnection
{
    internal class ClientConnector
    {
        /// <summary>
        /// 客户端发送响应
        /// </summary>
        /// <param name="tcpResponse"></param>
        internal delegate void ResponseHandler(TcpResponse tcpResponse);

        /// <summary>
        /// 客户端响应
        /// </summary>
        internal event ResponseHandler RepClient;

        /// <summary>
        /// Subscribers get every decoded message except heartbeat replies and AppConfig messages,
        /// which are handled inside this class.
        /// </summary>
        internal void AddResponseHandler(ResponseHandler handler) { RepClient += handler; }

        internal void RemoveResponseHandler(ResponseHandler handler) { RepClient -= handler; }

        Request ClientSocket { get; set; }
        /// <summary>
        /// True while a background reconnect loop is running; checked and set under ReconnectLock
        /// so a second loop is not started.
        /// </summary>
        bool IsDisConnect { get; set; }
        readonly object ReconnectLock = new object();

        #region SocketClient

        /// <summary>
        /// 启动 TCP 客服端服务
        /// </summary>
        internal bool Connect()
        {
            #region 检查网络

            // When the network is reported unavailable, no connection is attempted and only the
            // retry loop is started.
            if (Config.IsNetworkIsAvailable)
            {
                // The old Request is torn down first so its heartbeat stops and its handlers no
                // longer call into this instance.
                Disconnect();
                ClientSocket = new Request();

                ClientSocket.ServerTypeInfo = ServerType.UpdateService;
                // int.Parse throws if the port setting is missing or not a number, so Connect does
                // not return in that case.
                SocketError serverEnd = ClientSocket.Connect(ConfigurationManager.AppSettings["ServerIP"], int.Parse(ConfigurationManager.AppSettings["UpdateServicePort"]));
                // Handlers are attached even when the connect failed; the next Disconnect removes
                // them again.
                ClientSocket.OnReceiveData += new Request.ReceiveData(ON_SocketClient_ReceiveData);
                ClientSocket.OnServerClosed += new Request.ServerClosed(ON_ServerClosed);

                if (serverEnd == SocketError.Success)
                {
                    //开启心跳
                    ClientSocket.StartHeartbeat();
                    //客户端标识
                    ClientIdentification();
                    return true;
                }
                else
                {
                    // A failed connect schedules a retry and reports false at once rather than
                    // waiting for it.
                    ReconnectServer();
                    return false;
                }
            }
            else
            {
                Disconnect();
                ClientSocket = new Request();
                ReconnectServer();
                return false;
            }

            #endregion
        }

        /// <summary>
        /// 停止TCP 客服端服务
        /// </summary>
        internal void Disconnect()
        {
            if (ClientSocket != null)
            {
                ClientSocket.StopHeartbeat();
                // Removing a freshly created delegate works because delegates compare equal by
                // target and method.
                ClientSocket.OnReceiveData -= new Request.ReceiveData(ON_SocketClient_ReceiveData);
                ClientSocket.OnServerClosed -= new Request.ServerClosed(ON_ServerClosed);
                ClientSocket.Disconnect();
            }

        }

        /// <summary>
        /// 判断终端是否连接
        /// </summary>
        /// <returns></returns>
        internal bool IsConnected()
        {
            if (ClientSocket == null)
                return false;
            return ClientSocket.Connected;
        }

        /// <summary>
        /// 发送到服务器
        /// </summary>
        /// <param name="tcpResponse"></param>
        internal bool SendResponse(TcpResponse tcpResponse)
        {
            if (IsConnected())
            {
                return ClientSocket.Send(tcpResponse);
            }
            else
            {
                // Sending while disconnected drops the message and only schedules a reconnect.
                ReconnectServer();
                return false;
            }
        }

        /// <summary>
        /// 客户端标识
        /// </summary>
        void ClientIdentification()
        {
            TcpResponse tcp = new TcpResponse(TcpCode.标识);
            tcp.Type = ServerType.UpdateService;
            tcp.Data.Add("Version", Config.CurrentVersion);
            ClientSocket.Send(tcp);
        }

        /// <summary>
        /// 断开重连客户端
        /// </summary>
        void ON_ServerClosed()
        {
            ReconnectServer();
        }

        #endregion

        #region ON_ReceiveClientData

        /// <summary>
        /// 接受socket数据回调
        /// </summary>
        /// <param name="data"></param>
        void ON_SocketClient_ReceiveData(byte[] data)
        {
            // Bytes are read as UTF-8 text, decoded by Base64Crypt and then parsed as JSON.
            TcpResponse tcpResponse = JsonConvert.DeserializeObject<TcpResponse>(new Base64Crypt().Decode(Encoding.UTF8.GetString(data)));
            switch (tcpResponse.Code)
            {
                // Heartbeat replies only keep the link alive and need no further handling.
                case TcpCode.心跳应答: break;
                case TcpCode.AppConfig:
                    ReceiveAppConfig(tcpResponse);
                    break;
                default:
                    // The null check covers the case where no handler has been added.
                    if (RepClient != null)
                        RepClient(tcpResponse);
                    break;
            }
        }

        /// <summary>
        /// 接受配置数据
        /// </summary>
        /// <param name="tcpResponse"></param>
        void ReceiveAppConfig(TcpResponse tcpResponse)
        {
            // A message without an AppConfig entry is ignored.
            if (tcpResponse.Data.ContainsKey("AppConfig"))
            {
                string BaseDirectory = Config.BaseDirectory + "Config\\App.Config";
                string RootName = "configuration";
                // The received settings replace Config.AppConfigureInfo, are saved as XML under
                // the root element "configuration", and only then is DaemonLogic told to send them
                // on.
                Config.AppConfigureInfo =JsonConvert.DeserializeObject<Dictionary<string, object>>(tcpResponse.Data["AppConfig"].ToString());
                XmlUtil.DicToXml(Config.AppConfigureInfo, BaseDirectory, RootName);
                DaemonLogic.SendAppConfiguration();
            }
        }
        #endregion

        #region 重连服务 

        /// <summary>
        /// 重连服务
        /// </summary>
        void ReconnectServer()
        {
            lock (ReconnectLock)
            {
                // If a loop is already running, this call does nothing, so repeated failures from
                // sends or server-closed events do not pile up threads.
                if (!IsDisConnect)
                {
                    IsDisConnect = true;
                    TaskEx.Run(Reconnect);
                }
            }
        }

        /// <summary>
        /// Waits 60 s, then tries Connect every 60 s until it succeeds. A failed Connect inside
        /// this loop calls ReconnectServer, which returns at once because the flag is still set.
        /// </summary>
        void Reconnect()
        {
            Thread.Sleep(1000 * 60);
            while (!Connect())
            {
                Thread.Sleep(1000 * 60);
            }
            // Clearing the flag only after success lets a later disconnect start a new loop.
            IsDisConnect = false;
        }

        #endregion
    }
}
