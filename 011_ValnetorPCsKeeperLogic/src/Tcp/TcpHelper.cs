/*
 * Keeps one process-wide chat connection alive. Start builds a fresh socket client, connects and
 * sends the login packet. It then starts two timers: one moves the server clock forward every
 * second, the other sends a heartbeat every 15 seconds. Raw incoming bytes are forwarded through
 * OnReceiveData, and ReceiveMsgData routes decoded packets by code to the chat, group, message,
 * reminder and conversation handlers. A failed heartbeat, a failed login or SetHeartbeat(false)
 * all lead to TcpReconnect, which retries Start every 5 seconds in the background. IsConnect and
 * ISReConn are the state these paths share, read and written from timer threads as well as from
 * callers.
 */
using System;
using Valnetor.PCsKeeper.Communication.TCP;

namespace Valnetor.PCsKeeper.Logic.Tcp
{
    /// <summary>
    /// TCP长连接操作静态操作类
    /// </summary>
    class TcpHelper
    {
        //TCP操作宿主
        private static TCPSocketClientHelper _TCP = new TCPSocketClientHelper();
        /// <summary>
        /// Returns the same string literal on every call, so every Start locks the same object and
        /// connection attempts run one at a time.
        /// </summary>
        private static object TcpLockName
        {
            get
            {
                return "TCPSTART";
            }
        }
        /// <summary>
        /// Heartbeat timer. StartTimer attaches its Elapsed handler and StopTimer detaches it, so
        /// starts and stops must alternate or the handler runs more than once per tick.
        /// </summary>
        private static System.Timers.Timer aTimer = new System.Timers.Timer();
        /// <summary>
        /// Clock timer that moves Common.CommonBiz.ServerStampTime forward once a second after a
        /// socket connect.
        /// </summary>
        private static System.Timers.Timer getTimer = new System.Timers.Timer();
        /// <summary>
        /// Guards the check and set of ISReConn so only one reconnect loop starts.
        /// </summary>
        private static readonly object ReConnLock = new object();

        /// <summary>
        /// Set true after a successful connect and login, and refreshed by every heartbeat. It
        /// becomes false when a heartbeat or login fails, the network check fails or the server
        /// closes the link.
        /// </summary>
        internal static bool IsConnect { get; set; }
        /// <summary>
        /// True while a reconnect task owns the retry loop. It stops TcpReconnect from starting a
        /// second loop and stops Disconnect from scheduling another reconnect from inside that
        /// loop.
        /// </summary>
        internal static bool ISReConn = false;
        /// <summary>
        /// 声明委托:收到客户端数据的定义
        /// </summary>
        /// <param name="message"></param>
        /// 
        internal delegate void ReceiveData(byte[] message);
        /// <summary>
        /// 收到客户端数据的事件
        /// </summary>
        internal static event ReceiveData OnReceiveData;
        /// <summary>
        /// 声明委托:客户端接收到服务器断开的事件
        /// </summary>
        internal delegate void ServerClosed();
        /// <summary>
        /// 客户端接收到服务器断开的事件
        /// </summary>
        internal static event ServerClosed OnServerClosed;
        /// <summary>
        /// 启动TCP长连接
        /// </summary>
        /// <returns></returns>
        internal static bool Start()
        {
            // Each attempt builds a new client and subscribes to it, replacing the client used
            // before.
            lock (TcpLockName)
            {
                //新生成一个TCP操作对象
                _TCP = new TCPSocketClientHelper();
                //绑定收到数据事件
                _TCP.OnReceiveData += new TCPSocketClientHelper.ReceiveData(_TCP_OnReceiveData);
                //绑定服务器断开事件
                _TCP.OnServerClosed += new TCPSocketClientHelper.ServerClosed(_TCP_OnServerClosed);
                //启动TCP操作
                IsConnect = _TCP.Start();
                // The timers start only after the socket connects; if the connect fails, the
                // method returns false at once.
                if (IsConnect)
                {
                    //TCP登录
                    IsConnect = SocketLogin();
                    //启动心跳
                    var bl = IsConnect;//临时值
                    StartgetTimer();
                    StartTimer();
                    // bl holds the login result. On failure the heartbeat is stopped, Disconnect stops
                    // the clock timer and clears IsConnect, and it starts a reconnect unless one is
                    // already running.
                    if (!bl)
                    {
                        StopTimer();
                        Disconnect();
                    }
                    else
                    {
                        // Clearing ISReConn after a successful start lets a later failure begin a
                        // new reconnect. The main window's error tip is then reset to
                        // ErrorEnum.Nothing.
                        ISReConn = false;
                        Config.IsNetworkIsAvailable = Public.ComputerInfo.GetNetworkIsAvailable();
                        Mail.Main_Load.ErrorTip(ErrorEnum.Nothing);
                    }
                    return bl;
                }
                else
                {
                    return IsConnect;
                }
            }
        }
        /// <summary>
        /// 断开服务器
        /// </summary>
        internal static void Disconnect()
        {            
            // The steps run in order: stop the clock timer, stop the heartbeat only if marked
            // connected, clear the flag, unhook and close the client, then reconnect unless a loop
            // is already running. The reconnect task calls this without recursing because ISReConn
            // is already true there.
            StopgetTimer();
            if (IsConnect)
            {
                StopTimer();
            }
            IsConnect = false;
            // A new delegate instance still removes the earlier subscription, because delegates
            // compare equal by method and target.
            _TCP.OnReceiveData -= new TCPSocketClientHelper.ReceiveData(_TCP_OnReceiveData);
            _TCP.OnServerClosed -= new TCPSocketClientHelper.ServerClosed(_TCP_OnServerClosed);
            _TCP.Disconnect();
            if (!ISReConn)
            {
                TcpReconnect();
            }
        }

        /// <summary>
        /// Lets outside code report a heartbeat outcome. True only marks the link up; false marks
        /// it down and calls TcpReconnect, which does nothing if a loop is already running.
        /// </summary>
        internal static void SetHeartbeat(bool ISHeartbeat)
        {
            if (ISHeartbeat)
            {
                IsConnect = true;
            }
            else
            {
                IsConnect = false;
                TcpReconnect();
            }
        }
        #region 客户端格式
        /// <summary>
        /// 收到服务器断开
        /// </summary>
        private static void _TCP_OnServerClosed()
        {
            //停止心跳
            StopTimer();
            // A server close stops only the heartbeat and marks the link down. No reconnect is
            // started here; the OnServerClosed subscribers are notified instead.
            IsConnect = false;
            if (OnServerClosed != null)
            {
                OnServerClosed();
            }
        }
        /// <summary>
        /// 处理tcp连接中消息
        /// </summary>
        /// <param name="tcpUtils"></param>
        internal static void ReceiveMsgData(Entity.Tcp.TcpUtils<Object> tcpUtils)
        {
            // Dispatches on the packet code, and each handler receives the whole wrapper on a
            // newly created business object. The four group-change codes share one handler, while
            // Sn6018_18 and unknown codes lead to no action.
            switch (tcpUtils.code)
            {
                case Entity.Tcp.CodeEnum.Sn6003_72://收到一对一消息
                    new Logic.IM.SingleBiz().AddSingleChatFromSocket(tcpUtils);
                    break;
                case Entity.Tcp.CodeEnum.Sn6005_75://收到网关发送的群聊消息
                    new Logic.IM.GroupBiz().AddGroupChatFromSocket(tcpUtils);
                    break;
                case Entity.Tcp.CodeEnum.Sn6081_151://收到消息已读未读的状态改变
                    new Logic.IM.MessageBiz().UpdateSingleChatStatusFromSocket(tcpUtils);
                    break;
                // A batch of one-to-one messages goes to the offline-chat path, not the live
                // single-chat path used for Sn6003_72.
                case Entity.Tcp.CodeEnum.Sn6013_18://收到服务器多条发送的一对一消息
                    new Logic.IM.MessageBiz().AddOfflineChatFromSocket(tcpUtils);
                    break;
                case Entity.Tcp.CodeEnum.Sn6008_71://创建群
                case Entity.Tcp.CodeEnum.Sn6009_73://更新群组
                case Entity.Tcp.CodeEnum.Sn6010_76://添加群成员
                case Entity.Tcp.CodeEnum.Sn6019_77://群员重命名
                    new Logic.IM.GroupBiz().ReceiveGroupNoticeFromSocket(tcpUtils);
                    break;
                case Entity.Tcp.CodeEnum.Sn6006_70://新建群相关
                    new Logic.IM.GroupBiz().BuildGroupNoticeFromSocket(tcpUtils);
                    break;
                case Entity.Tcp.CodeEnum.Sn6080_159://解散群消息
                    new Logic.IM.GroupBiz().DissolveGroupFromSocket(tcpUtils);
                    break;
                case Entity.Tcp.CodeEnum.Sn6028_77://撤销消息
                    new Logic.IM.MessageBiz().RecallMessageNoticeFromSocket(tcpUtils);
                    break;
                case Entity.Tcp.CodeEnum.Sn6018_18:
                    break;
                case Entity.Tcp.CodeEnum.Sn_6100://系统提醒
                    new Logic.IM.RemindBiz().RemindFromSocket(tcpUtils);
                    break;
                case Entity.Tcp.CodeEnum.Sn_6034://通知会话未读数置为0
                    new Logic.IM.ConversationBiz().ClearUnReadNumberFromSocket(tcpUtils);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 收到客户端数据
        /// </summary>
        /// <param name="message"></param>
        private static void _TCP_OnReceiveData(byte[] message)
        {
            // With no subscriber, the received bytes are dropped.
            if (OnReceiveData != null)
            {
                OnReceiveData(message);
            }
        }
        /// <summary>
        /// 发送对象
        /// </summary>
        /// <param name="t"></param>
        internal static bool Send<T>(T t)
        {
            // Only this overload reacts to a failed send: it re-checks the network and shows the
            // no-network tip when there is none. The other Send overloads just return the result.
            var bool_send= _TCP.Send<T>(t);
            if (!bool_send)
            {
                Config.IsNetworkIsAvailable = Public.ComputerInfo.GetNetworkIsAvailable();
                if (Config.IsNetworkIsAvailable==false)
                {
                    Mail.Main_Load.ErrorTip(ErrorEnum.Nonetwork);
                }                
            }
            return bool_send;
        }
        /// <summary>
        /// 将tcp类封装下，发送网络操作类型参数
        /// </summary>
        public static bool Send<T>(T model, Entity.Tcp.CodeEnum codeEnum)
        {
            // Wraps the model in the same TcpUtils envelope that the login and heartbeat use. For
            // example, Send(beat, CodeEnum.Sn6001_71) builds what TcpHeartbeat sends.
            Entity.Tcp.TcpUtils<T> t = new Entity.Tcp.TcpUtils<T>(model);
            t.code = codeEnum;
            return _TCP.Send<Entity.Tcp.TcpUtils<T>>(t);
        }
        /// <summary>
        /// 发送字符串
        /// </summary>
        /// <param name="message"></param>
        internal static bool Send(string message)
        {
            return _TCP.Send(message);
        }
        /// <summary>
        /// 发送字节数组
        /// </summary>
        /// <param name="buff"></param>
        internal static bool Send(byte[] buff)
        {
            return _TCP.Send(buff);
        }
        #endregion
        #region 获取服务器时间 
        //开始一个获取服务器时间的timer
        private static void StartgetTimer()
        {
            // Every start attaches one more handler and every stop removes one. Two starts in a
            // row would therefore advance the clock twice per tick.
            getTimer.Elapsed += new System.Timers.ElapsedEventHandler(TimersgetTimerElapsedEventHandler);
            getTimer.Interval = 1000;//1秒钟执行一次
            getTimer.AutoReset = true;
            getTimer.Enabled = true;
        }
        //关闭一个获取时间的timer
        private static void StopgetTimer()
        {
            getTimer.Elapsed -= new System.Timers.ElapsedEventHandler(TimersgetTimerElapsedEventHandler);
            getTimer.Interval = 1000;//1秒钟执行一次
            getTimer.AutoReset = false;
            getTimer.Enabled = false;
        }
        //执行
        /// <summary>
        /// 1秒增加1秒
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void TimersgetTimerElapsedEventHandler(object source, System.Timers.ElapsedEventArgs e)
        {
            // Each tick adds 1000, matching the 1000 ms interval. After 90 ticks the stamp has
            // moved forward by 90000.
            Common.CommonBiz.ServerStampTime = Common.CommonBiz.ServerStampTime + 1000;
        }
        #endregion
        #region 心跳
        //开始一个心跳Timer
        private static void StartTimer()
        {
            // The heartbeat ticks every 15000 ms, on a thread-pool thread as System.Timers.Timer
            // does.
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(TimersElapsedEventHandler);
            aTimer.Interval = 15000;//15秒钟执行一次
            aTimer.AutoReset = true;
            aTimer.Enabled = true;
        }
        //关闭一个心跳
        private static void StopTimer()
        {
            aTimer.Elapsed -= new System.Timers.ElapsedEventHandler(TimersElapsedEventHandler);
            aTimer.Interval = 15000;//15秒钟执行一次
            aTimer.AutoReset = false;
            aTimer.Enabled = false;
        }
        /// <summary>
        /// 执行一次心跳检测
        /// </summary>
        private static void TimersElapsedEventHandler(object source, System.Timers.ElapsedEventArgs e)
        {
            // A heartbeat is sent only when the client still reports a connection and the machine
            // has network; failing either check marks the link down. Any false IsConnect,
            // including a failed heartbeat send, starts a reconnect.
            if (_TCP.GetConnect())
            {
                Config.IsNetworkIsAvailable = Public.ComputerInfo.GetNetworkIsAvailable();
                if (Config.IsNetworkIsAvailable)
                {
                    IsConnect = TcpHeartbeat();
                    Mail.Main_Load.ErrorTip(ErrorEnum.Nothing);
                }
                else
                {
                    IsConnect = false;
                    Mail.Main_Load.ErrorTip(ErrorEnum.Nonetwork);
                }
            }
            else
            {
                IsConnect = false;
            }
            if (!IsConnect)
            {
                TcpReconnect();
            }
        }
        /// <summary>
        /// 重连
        /// </summary>
        private static void TcpReconnect()
        {
            // The flag is set before the task starts, so calls that arrive while it runs return at
            // once.
            lock (ReConnLock)
            {
                if (!ISReConn)
                {
                    ISReConn = true;
                    // The task stops the heartbeat, tears down the old client, then retries Start
                    // every 5 seconds. For example, a server that comes back after 12 seconds is
                    // reached on the fourth attempt, about 15 seconds in plus connect time. The
                    // loop also quits if something else clears ISReConn.
                    System.Threading.Tasks.TaskEx.Run(() =>
                    {
                        //停止心跳
                        StopTimer();
                        Disconnect();
                        while (!Start())
                        {
                            System.Threading.Thread.Sleep(5000);
                            if (!ISReConn)
                            {
                                break;
                            }
                        }
                        // Cleared on exit so that later failures can start a new loop.
                        ISReConn = false;
                    });
                }
            }
        }
        private static bool TcpHeartbeat()
        {
            Entity.Tcp.Request.TcpHeartBeat heartBeat = new Entity.Tcp.Request.TcpHeartBeat();
            // The heartbeat carries only the uid cached by the last SocketLogin. Its result says
            // whether the packet was written, not whether the server replied.
            heartBeat.uid = UserID;
            Entity.Tcp.TcpUtils<Entity.Tcp.Request.TcpHeartBeat> tcpUtils = new Entity.Tcp.TcpUtils<Entity.Tcp.Request.TcpHeartBeat>(heartBeat);
            tcpUtils.code = Entity.Tcp.CodeEnum.Sn6001_71;
            return _TCP.Send<Entity.Tcp.TcpUtils<Entity.Tcp.Request.TcpHeartBeat>>(tcpUtils);
        }
        private static string UserToken { get; set; }
        private static string UserID { get; set; }
        #endregion
        #region TCP登录
        //帐号登录
        private static bool SocketLogin()
        {
            // Credentials come from Config.LoginInfo. Its token and uid are cached before sending,
            // so the heartbeat can reuse the uid.
            Entity.Tcp.TcpLogin tcpLogin = Config.LoginInfo;
            Entity.Tcp.TcpUtils<Entity.Tcp.TcpLogin> tcpUtils = new Entity.Tcp.TcpUtils<Entity.Tcp.TcpLogin>(tcpLogin);
            tcpUtils.code = Entity.Tcp.CodeEnum.Sn6002_71;
            //服务器端存储后不再存储。更新token,并保存token
            UserToken = tcpLogin.token;
            UserID = tcpLogin.uid;
            var bl = _TCP.Send<Entity.Tcp.TcpUtils<Entity.Tcp.TcpLogin>>(tcpUtils);
            // Success means the packet was sent. No server answer is awaited before Start reports
            // the connection as up.
            if (bl)
            {
                Config.LoginInfo = tcpLogin;
            }
            return bl;
        }
        #endregion
    }
}
