/*
 * The hub between the client's logic and its windows. Logic code calls the ...Fun/Tip methods and
 * the windows subscribe to the events they raise; Load starts what runs behind the main window
 * (tray icon, IM connection and the routing of its packets), LoadUpdateTcp opens the link to the
 * local update service and handles what the service sends (version, settings, the show-yourself
 * notice of a second instance), and ThreadHelp keeps the windows' worker threads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.Config;
using Valnetor.PCsKeeper.Entity.IM;
using Valnetor.PCsKeeper.Entity.Tcp;
using Valnetor.PCsKeeper.Logic.Tcp;
using Valnetor.PCsKeeper.Logic.Update;
using ServerType = Valnetor.PCsKeeper.Update.Entity.ServerType;
using TcpCode = Valnetor.PCsKeeper.Update.Entity.TcpCode;
using TcpResponse = Valnetor.PCsKeeper.Update.Entity.TcpResponse;

namespace Valnetor.PCsKeeper.Logic.Mail
{
    public static class Main_Load
    {
        /// <summary>
        /// These delegates let the subscribed window hand a result back to logic code. With no
        /// subscriber, the wrapper methods below return null or DialogResult.None.
        /// </summary>
        public delegate TalkInfo AddMsgImHelper(string strUid, ApiMessage message, TalkType talkType, int intMessageTotal, bool isDisplayBubble);
        public delegate DialogResult ShowFormDialogHelper(Form form, FormType formType);
        public delegate DialogResult ShowUpdateTipHelper(Entity.ClientUpdateInfo clientUpdateInfo);
        public delegate Image OpenScreenshotWindowHelper(bool isHideWindow);

        public static event Action<ErrorEnum> ErrorEvent;
        public static event Action<string> AccountDoesNotExist;
        public static event Action<int, bool, int, int> OnStartFormLoadProgress;
        public static event ShowUpdateTipHelper ShowUpdateTipEvent;
        public static event ShowFormDialogHelper ShowFormDialogEvent;
        public static event OpenScreenshotWindowHelper OnOpenScreenshotWindow;
        public static event Action<string, WindowOperationType> OperationUserMsgWindow;
        public static event Action<EventType, TalkInfo> ShowRightWindow;
        public static event Action ShowMainWindow, GetForegroundWindow, ShowOneUser, OnCloseMainWindow, SetLeftSoftConversation;
        public static event Action<string> RemoveUserConversation;
        public static event AddMsgImHelper AddMsgIm;
        public static event Action<string, string> OnUpdateGropName;

        /// <summary>会话列表数据(启动窗体加载)</summary>
        public static List<TalkInfo> _ListData = new List<TalkInfo>();
        /// <summary>与本机更新服务的连接</summary>
        internal static TcpUpdateHelper _TcpUpdateHelper;
        /// <summary>
        /// Created in Load and closed in Close. NotifyStar and NotifyStop do nothing before Load.
        /// </summary>
        private static NotifyIconHelper _NotifyIcon;

        /// <summary>主窗体加载:托盘图标,IM长连接(服务器断开后重连)</summary>
        public static void Load()
        {
            _NotifyIcon = new NotifyIconHelper();
            _NotifyIcon.Init();
            // Its handle is made here, on the UI thread, so the blinking's icon swaps are invoked on it (StarNotify).
            _ = _NotifyIcon.Handle;
            // Each call of Load adds these handlers again.
            TcpHelper.OnReceiveData += TcpHelper_OnReceiveData;
            TcpHelper.OnServerClosed += () => TcpHelper.SetHeartbeat(false);
            // Start runs off the UI thread. A failed start turns the heartbeat off, as a server
            // close does.
            TaskEx.Run(() => { if (!TcpHelper.Start()) TcpHelper.SetHeartbeat(false); });
        }

        public static void Close()
        {
            // Null-conditional because LoadUpdateTcp may never have run.
            _TcpUpdateHelper?.Stop();
            // Closing runs the helper's FormClosing, which takes the icon out of the tray (Mono's NotifyIcon does not
            // join the helper's container, so disposing the helper left it to a finalizer that hangs the exit).
            _NotifyIcon?.Close();
        }

        private static void TcpHelper_OnReceiveData(byte[] message)
        {
            TcpUtils<object> tcpUtils;
            try
            {
                // Each packet is UTF-8 JSON.
                tcpUtils = JsonConvert.DeserializeObject<TcpUtils<object>>(Encoding.UTF8.GetString(message));
            }
            catch (JsonException)
            {
                // Only JsonException is caught: a malformed packet raises TcpJsonError and is
                // dropped without routing.
                ErrorTip(ErrorEnum.TcpJsonError);
                return;
            }
            TcpHelper.ReceiveMsgData(tcpUtils);
        }

        /// <summary>连接本机更新服务;isCheckVersion 时请求版本和程序配置</summary>
        public static void LoadUpdateTcp(bool isCheckVersion)
        {
            // The old link is stopped before it is replaced, so only the newest helper's events
            // reach UpdateService_ReceiveData. The handler is attached before Init.
            _TcpUpdateHelper?.Stop();
            _TcpUpdateHelper = new TcpUpdateHelper();
            _TcpUpdateHelper.ClientReceiveDataEvent += UpdateService_ReceiveData;
            _TcpUpdateHelper.Init();
            if (isCheckVersion)
            {
                // GetConfig is sent before GetVersionNo. Both replies come back through
                // UpdateService_ReceiveData.
                _TcpUpdateHelper.Send(new TcpResponse(TcpCode.GetConfig) { Type = ServerType.ClentPCSkprert });
                _TcpUpdateHelper.Send(new TcpResponse(TcpCode.GetVersionNo) { Type = ServerType.ClentPCSkprert });
            }
        }

        private static void UpdateService_ReceiveData(TcpResponse response)
        {
            switch (response.Code)
            {
                case TcpCode.GetConfig:
                    // The "AppConfigureInfo" value is turned back into text and parsed into
                    // AppConfigure, which then replaces the client's settings.
                    Config.SetConfig(JsonConvert.DeserializeObject<AppConfigure>(response.Data["AppConfigureInfo"].ToString()));
                    break;
                case TcpCode.GetVersionNo:
                    var info = JsonConvert.DeserializeObject<Entity.ClientUpdateInfo>(response.Data["UpdateInfo"].ToString());
                    // When no update is due, only the latest version is recorded. When one is due,
                    // the window is asked.
                    if (!info.IsUpdate)
                    {
                        Config.LatestVersion = response.Data["Version"].ToString();
                    }
                    else if (ShowUpdateTipEvent?.Invoke(info) == DialogResult.OK)
                    {
                        var request = new TcpResponse(TcpCode.UpdateNotice) { Type = ServerType.ClentPCSkprert };
                        request.Data.Add("UpdateInfo", info);
                        request.Data.Add("StartupParameter", Config.AppStartupParameter);
                        _TcpUpdateHelper.Send(request);
                    }
                    break;
                case TcpCode.NotificationProcessDisplay:
                    // The flag is set before ShowMainWindow is raised. Codes not matched by any
                    // case are ignored.
                    Config.IsNotificationProcessDisplay = true;
                    ShowMainWindowFun();
                    break;
            }
        }

        public static void ErrorTip(ErrorEnum errorEnum) { ErrorEvent?.Invoke(errorEnum); }
        public static void AccountDoesNotExistFun(string strText) { AccountDoesNotExist?.Invoke(strText); }
        public static void StartFormLoadProgressFun(int stage, bool isDataBase, int currentItem, int totalItem) { OnStartFormLoadProgress?.Invoke(stage, isDataBase, currentItem, totalItem); }

        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Public.ErrorHelper.CurrentDomain_UnhandledException(sender, e);
        }

        /// <summary>加载服务器上的最近会话的聊天记录到本地; then, as TalkInfo.FillMessage says, messages count as unread again.</summary>
        public static void LoadChcheDataOnLocal() { new IM.MessageBiz().SysnMessageFromApi(); GlobaVariable.IsOneLoad = false; }

        public static void NotifyStar() { _NotifyIcon?.Play(); }
        public static void NotifyStop() { _NotifyIcon?.Stop(); }

        public static DialogResult ShowFormDialog(Form form, FormType formType = FormType.FORMTIP)
        {
            // Gives DialogResult.None when no window subscribed.
            return ShowFormDialogEvent?.Invoke(form, formType) ?? DialogResult.None;
        }

        /// <summary>
        /// Null when no window subscribed.
        /// </summary>
        public static Image OpenScreenshotWindow(bool isHideWindow) { return OnOpenScreenshotWindow?.Invoke(isHideWindow); }
        /// <summary>
        /// Always sends Add for the user's chat window.
        /// </summary>
        public static void ShowUserMsgWindowFun(string userId) { OperationUserMsgWindow?.Invoke(userId, WindowOperationType.Add); }
        public static void ShowRightWindowFun(EventType type, TalkInfo talkInfo) { ShowRightWindow?.Invoke(type, talkInfo); }
        public static void ShowMainWindowFun() { ShowMainWindow?.Invoke(); }
        public static void GetForegroundWindowFun() { GetForegroundWindow?.Invoke(); }
        public static void ShowOneUserFun() { ShowOneUser?.Invoke(); }
        public static void CloseMainWindow() { OnCloseMainWindow?.Invoke(); }
        public static void SetLeftSoftConversationFun() { SetLeftSoftConversation?.Invoke(); }
        public static void RemoveUserConversationFun(string userId) { RemoveUserConversation?.Invoke(userId); }
        public static void UpdateGropNameFun(string groupId, string groupName) { OnUpdateGropName?.Invoke(groupId, groupName); }

        public static TalkInfo AddMsgImFunction(string strUid, ApiMessage message, TalkType talkType, int intMessageTotal, bool isDisplayBubble = true)
        {
            // Null when no window subscribed.
            return AddMsgIm?.Invoke(strUid, message, talkType, intMessageTotal, isDisplayBubble);
        }

        /// <summary>窗体的后台线程:启动时把线程自己作为参数传入,线程结束时以它调用StopThred</summary>
        public static class ThreadHelp
        {
            private static readonly List<Thread> _Threads = new List<Thread>();

            public static void StartThread(Thread thread)
            {
                // The thread is registered before Start, so one that ends at once still finds
                // itself in the list when it calls StopThred.
                lock (_Threads) _Threads.Add(thread);
                // Start(object) requires a thread built with ParameterizedThreadStart; a
                // ThreadStart thread throws InvalidOperationException here.
                thread.Start(thread);
            }

            public static void StopThred(object objID)
            {
                // An object that is not a registered Thread removes nothing.
                lock (_Threads) _Threads.Remove(objID as Thread);
            }

            public static void Dispose()
            {
                lock (_Threads)
                {
                    // Every registered thread is aborted under the lock, and the list is then
                    // emptied.
                    _Threads.ForEach(x => x.Abort());
                    _Threads.Clear();
                }
            }
        }
    }
}
