/*
 * Keeps the update channel alive: Init builds a fresh Request, connects, starts the heartbeat and
 * announces the client type and logged-in user, and Reconnect reruns Init every 60 seconds on a
 * background task until it succeeds. Server-closed events and sends made while disconnected both
 * lead into Reconnect, and one flag allows only a single retry loop. Incoming bytes are turned
 * into TcpResponse objects; heartbeat replies are dropped and the rest go to
 * ClientReceiveDataEvent.
 */
using Valnetor.PCsKeeper.Logic.Win32;

using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.SignalCommunication.Client;
using Valnetor.PCsKeeper.Update.Entity;

using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;



namespace Valnetor.PCsKeeper.Logic.Update
{
    internal class TcpUpdateHelper
    {
        /// <summary>
        /// 获取当前系统得
        /// </summary>
        private Request _Client { get; set; }

        #region EventHandle

        internal delegate void OnConnectionSuccessEventHelper();

        internal delegate void OnServerClosedEventHelper();

        internal delegate void ReceiveDataEventHelper(TcpResponse tcpResponse);

        /// <summary>
        /// 服务连接成功触发
        /// </summary>
        internal event OnConnectionSuccessEventHelper OnConnectionSuccess;

        /// <summary>
        /// 客户端接收到服务器端回传的数据
        /// </summary>
        internal event ReceiveDataEventHelper ClientReceiveDataEvent;

        /// <summary>
        /// 服务器端断开连接时触发
        /// </summary>
        internal event OnServerClosedEventHelper OnServerClose;

        #endregion EventHandle

        #region Helper

        /// <summary>
        /// 初始化服务
        /// </summary>
        internal bool Init()
        {
            bool res = false;
            try
            {
                // Detaches the previous Request and closes the shared connection, so repeated Init
                // calls leave no old subscriber.
                Stop();
                _Client = new Request();
                _Client.ServerTypeInfo = ServerType.ClentPCSkprert;
                // Connects to this machine's first IPv4 address on the port from the
                // UpdateServerProt setting; a missing or non-numeric setting makes int.Parse throw
                // into the catch block.
                SocketError error = _Client.Connect(GetLocalIP(), int.Parse(ConfigurationManager.AppSettings["UpdateServerProt"]));
                // Handlers are attached even when connecting failed; a failure without an
                // exception just returns false, and this method itself starts no retry.
                _Client.OnReceiveData += _Client_OnReceiveData;
                _Client.OnServerClosed += _Client_OnServerClosed;
                if (error == SocketError.Success)
                {
                    _Client.StartHeartbeat();
                    SeverTypeNotice();

                    OnConnectionSuccess?.Invoke();
                    res = true;
                }
            }
            catch
            {
                // A fresh, unconnected Request replaces the client, so ConnectionState reports
                // false while the retry loop runs.
                try { Stop(); } catch { }
                _Client = new Request();
                Reconnect();
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 将客户端数据/"信息/"通过Tcp 协议发送给服务器端
        /// </summary>
        internal bool Send(TcpResponse tcpResponse)
        {
            if (ConnectionState())
            {
                return _Client.Send(tcpResponse);
            }
            else
            {
                // Nothing is queued while disconnected: the message is dropped, a retry loop is
                // started and false is returned.
                Reconnect();
                return false;
            }
        }

        /// <summary>
        /// 停止服务并断开与服务器端的连接
        /// </summary>
        internal void Stop()
        {
            if (_Client != null)
            {
                _Client.StopHeartbeat();
                _Client.OnReceiveData -= _Client_OnReceiveData;
                _Client.OnServerClosed -= _Client_OnServerClosed;
                _Client.Disconnect();
            }
        }

        /// <summary>
        /// 判断当前TScp 服务器是否连接
        /// </summary>
        internal bool ConnectionState()
        {
            if (_Client == null)
            {
                return false;
            }
            else
            {
                return _Client.Connected;
            }
        }

        #endregion Helper

        #region Private Method

        /// <summary>
        /// 和服务器端断开连接
        /// </summary>
        private void _Client_OnServerClosed()
        {
            OnServerClose?.Invoke();

            Reconnect();
        }

        

        /// <summary>
        /// 接收到服务器端返回的数据
        /// </summary>
        private void _Client_OnReceiveData(byte[] buff)
        {
            // Reverses Request.Send: the bytes are read as UTF-8 text, Base64-decoded, then parsed
            // as JSON.
            string tcpResponse = new Base64Crypt().Decode(Encoding.UTF8.GetString(buff));

            //Server 端接收到的是一个Json 格式数据 所以使用 JsonConvert 方法将Json 字符串转换
            TcpResponse tcpResult = Newtonsoft.Json.JsonConvert.DeserializeObject<TcpResponse>(tcpResponse);

            switch (tcpResult.Code)
            {
                // Heartbeat replies only confirm the link and never reach subscribers.
                case TcpCode.Heartbeat:
                    return;
                default:
                    break;
            }
            ClientReceiveDataEvent?.Invoke(tcpResult);
        }

        /// <summary>
        /// 获取本机ip地址
        /// </summary>
        /// <returns></returns>
        private string GetLocalIP()
        {
            try
            {
                // The setting ServerIP, when present, names the service's address (127.0.0.1 here).
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ServerIP"])) return ConfigurationManager.AppSettings["ServerIP"];
                //获取本地的IP地址
                string strHostName = Dns.GetHostName();
                IPHostEntry iphostentry = Dns.GetHostEntry(strHostName);
                for (int i = 0; i < iphostentry.AddressList.Length; i++)
                {
                    if (iphostentry.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork
                        && iphostentry.AddressList[i].ToString() != "127.0.0.1")
                    {
                        return iphostentry.AddressList[i].ToString();
                    }
                }
                return System.Net.IPAddress.Any.ToString();
            }
            catch
            {
                return System.Net.IPAddress.Any.ToString();
            }
        }

        /// <summary>
        /// 通知服务器端客户端类型
        /// </summary>
        private void SeverTypeNotice()
        {
            //通知Tcp 服务器端 当前连接客户端的应用类型
            TcpResponse tcpResponse = new TcpResponse(TcpCode.SeverTypeNotice);

            tcpResponse.Type = ServerType.ClentPCSkprert;

            #region 添加客户端用户名
            // The name and ID are read from Config.ApiLoginInfo again on every successful connect.
            tcpResponse.Data.Add(Valnetor.PCsKeeper.Update.Public.Constant.USER_INFO_KEY, new UserInfoModel()
            {
                Nickname = Config.ApiLoginInfo.UserName,
                UserID = Config.ApiLoginInfo.uid
            });
            #endregion

            // Goes through Request.Send, so a failure raises OnServerClosed and leads to Reconnect
            // instead of throwing.
            _Client.Send(tcpResponse);
        }

        /// <summary>
        /// 自动重连服务器
        /// </summary>
        private bool _IsReconnect { get; set; } = false;

        private readonly object _ReconnectLock = new object();

        /// <summary>
        /// The first call sets the flag, waits 60 s and calls Init, then waits another 60 s after
        /// each false result. Calls that arrive meanwhile, including the one from a failing Init's
        /// catch block, return at once, and the flag clears only after Init succeeds.
        /// </summary>
        private void Reconnect()
        {
            lock (_ReconnectLock)
            {
                if (!_IsReconnect)
                {
                    _IsReconnect = true;
                    TaskEx.Run(() =>
                    {
                        System.Threading.Thread.Sleep(60000);
                        while (!Init())
                        {
                            System.Threading.Thread.Sleep(60000);
                        }
                        lock (_ReconnectLock)
                        {
                            _IsReconnect = false;
                        }
                    });
                }
            }
        }

        #endregion Private Method
    }
}
