/*
 * Wraps one TCP connection to the update server: each TcpResponse is serialized to JSON,
 * Base64-encoded and sent as UTF-8 bytes. The connection manager is static, so all instances share
 * one connection, and Connected reflects it. Only a successful Connect routes incoming data and
 * server-stop notices to OnReceiveData and OnServerClosed, and every failed send is also reported
 * through OnServerClosed.
 */
using System;
using System.Net.Sockets;
using System.Text;

using System.Timers;
using Valnetor.PCsKeeper.Update.Entity;

namespace Valnetor.PCsKeeper.SignalCommunication.Client
    {
    /// <summary>
    /// 用于指示向服务器发起的内容请求和应答
    /// </summary>
    public class Request
    {
        /// <summary>
        /// 用于指示服务器是否存在连接。
        /// </summary>
        public bool Connected
        {
            get
            {
                return (smanager != null && smanager.Connected);
            }
        }

        public UserInfoModel UserInfo
        {
            get
            {
                return userInfo;
            }
        }

        public ServerType ServerTypeInfo { get; set; }

        private static SocketManager smanager = null;
        private static UserInfoModel userInfo = null;

        /// <summary>
        /// 用于创建一个向服务器发起请求的Request类
        /// </summary>
        public Request() { }

        /// <summary>
        /// 当Server返回数据时引发此事件。
        /// </summary>
        public event ReceiveData OnReceiveData;

        /// <summary>
        /// Server返回数据时引发此事件的委托
        /// </summary>
        /// <param name="message"></param>
        public delegate void ReceiveData(byte[] message);

        /// <summary>
        /// 当Server出现错误，或退出时，接收到此事件
        /// </summary>
        public event ServerClosed OnServerClosed;

        /// <summary>
        /// Server出现错误，或退出时，引发此事件的委托
        /// </summary>
        public delegate void ServerClosed();


        /// <summary>
        /// 使连接到指定IP的服务器
        /// </summary>
        /// <param name="strIP"></param>
        /// <returns></returns>
        public SocketError Connect(string strIP, int intPort)
        {
            // An existing connection is kept even if a different address or port is passed.
            if (Connected)
                return SocketError.Success;
            // Blank hosts and ports of 1000 or less return Fault before any socket is made: port
            // 1000 fails, 1001 passes.
            if (string.IsNullOrWhiteSpace(strIP) ||
                intPort <= 1000)
                return SocketError.Fault;

            // The shared manager is replaced before connecting, so after a failed attempt it holds
            // the new, unconnected manager.
            if (smanager != null)
                Disconnect();
            smanager = new SocketManager(strIP, intPort);

            SocketError error = smanager.Connect();
            // Handlers are attached only on success, so a manager that failed to connect raises no
            // data or stop events here.
            if (error == SocketError.Success)
            {
                smanager.ServerDataHandler += OnReceivedServerData;
                smanager.ServerStopEvent += OnServerStopEvent;
            }

            return error;
        }

        /// <summary>
        /// 断开服务器的连接
        /// </summary>
        public void Disconnect()
        {
            // Any exception is swallowed, including the one thrown when no manager exists; if
            // Disconnect or Dispose throws, the field keeps its value.
            try
            {
                smanager.Disconnect();
                smanager.Dispose();
                smanager = null;
            }
            catch (Exception)
            { }
        }

        private System.Timers.Timer heartTimer = null;
        private TcpResponse heartRes = new TcpResponse(TcpCode.Heartbeat);

        /// <summary>
        /// 心跳服务 每隔30秒发送一次心跳服务
        /// </summary>
        public void StartHeartbeat()
        {
            if (heartTimer == null)
            {
                heartTimer = new System.Timers.Timer();
            }
            heartTimer.Elapsed -= new ElapsedEventHandler(TimeElapsed);
            heartTimer.Elapsed += new ElapsedEventHandler(TimeElapsed);

            heartTimer.AutoReset = true;
            // Elapsed is raised on a thread-pool thread, so beats and the failure events they
            // trigger run off the caller's thread.
            heartTimer.Interval = 30 * 1000;// 间隔时间（毫秒）30 秒 系统60秒超时
            heartTimer.Enabled = true;
            heartTimer.Start();

            // 添加到 Data 中
            heartRes.Data.Add("beat", string.Empty);
            // The type comes from ServerTypeInfo, so set that before this call; "beat" is inserted
            // with Dictionary.Add, which throws on a duplicate key, so StopHeartbeat must run
            // between two starts.
            heartRes.Type = ServerTypeInfo;
        }

        /// <summary>
        /// 关闭心跳服务
        /// </summary>
        public void StopHeartbeat()
        {
            if (heartTimer != null)
            {
                heartTimer.Elapsed -= new ElapsedEventHandler(TimeElapsed);
                heartTimer.AutoReset = false;
                heartTimer.Interval = 30 * 1000;// 间隔时间（毫秒）30 秒
                heartTimer.Enabled = false;
                heartTimer.Stop();

                heartRes.Data.Remove("beat");
            }
        }

        /// <summary>
        /// 向服务器发送请求并等待应答。
        /// 
        /// </summary>
        public bool Send(TcpResponse request)
        {
            // Starts false so that an exception, a missing connection or any other failure ends in
            // the finally block raising OnServerClosed.
            bool result = false;
            try
            {
                // 转换对象为 Base64 编码
                result = Send(new Valnetor.PCsKeeper.Update.Public.Base64Crypt().Encode(Newtonsoft.Json.JsonConvert.SerializeObject(request)));
            }
            catch
            {
                result = false;
            }
            finally { if (!result) { OnServerStopEvent(); } }
            return result;
        }

        /// <summary>
        /// 向服务器发送请求并等待应答。
        /// </summary>
        private bool Send(string message)
        {
            // A missing connection gives false without sending, and the public Send turns that
            // into a server-closed event.
            if (!Connected)
                return false;

            byte[] data = Encoding.UTF8.GetBytes(message);

            smanager.Send(data);
            return true;
        }

        private bool Send(byte[] buff)
        {
            if (!Connected)
                return false;

            smanager.Send(buff);
            return true;
        }

        /// <summary>
        /// 当服务器返回数据时引发OnReceivedData事件
        /// </summary>
        private void OnReceivedServerData(byte[] buff)
        {
            if (OnReceiveData != null)
            {
                OnReceiveData(buff);
            }
        }

        /// <summary>
        /// 当服务器端停止服务或出错时会接触到它
        /// </summary>
        private void OnServerStopEvent()
        {
            if (OnServerClosed != null)
            {
                OnServerClosed();
            }
        }

        /// <summary>
        /// Each tick stores the current time as HH:mm:ss, for example 14:05:30, under "beat" and
        /// sends the whole message.
        /// </summary>
        private void TimeElapsed(Object source, ElapsedEventArgs e)
        {
            //心跳时间数据

            heartRes.Data["beat"] = DateTime.Now.ToString("HH:mm:ss");

            Send(heartRes);
        }
    }
}
