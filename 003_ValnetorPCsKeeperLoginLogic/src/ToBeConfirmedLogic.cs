/*
 * Polls the SSO login status for a QR code that has been scanned and awaits confirmation.
 * StartQueryState stores the code id and starts a one-second timer. Each tick queries the same
 * status endpoint as QRCodeLogic until the login succeeds, times out or is refused, or until 18000
 * ticks pass. Those three statuses stop the timer and raise ConfirmTimeOutEnevt through
 * CloseToBeConfirmed, alongside the matching MainLogic event. Unlike in QRCodeLogic, a 901 status
 * is ignored and polling continues.
 */
using Valnetor.PCsKeeper.Json;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Language.Login.Controls;
using Valnetor.PCsKeeper.Login.Entity;
using Valnetor.PCsKeeper.Login.Entity.Enums;
using Valnetor.PCsKeeper.Login.Entity.Result;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Web;

using System.Collections.Generic;
using System.Diagnostics;
using System.Timers;

namespace Valnetor.PCsKeeper.Login.Logic
{
    public class ToBeConfirmedLogic
    {
        /// <summary>
        /// Shared by every start and stop. Its Elapsed handler runs on thread-pool threads.
        /// </summary>
        private static readonly Timer _SelectStateTimer = new Timer();

        /// <summary>
        /// Guards the tick handler so only one status query runs at a time.
        /// </summary>
        private static readonly object _QueryLock = new object();

        public delegate void LoadLanguage(ToBeConfirmed languageToBeConfirmed);

        public delegate void ConfirmTimeOut();

        public static event LoadLanguage LoadLanguageEvent;

        public static event ConfirmTimeOut ConfirmTimeOutEnevt;

        /// <summary>
        /// 定时器计数
        /// </summary>
        private static int _ForCount { get; set; } = 0;

        /// <summary>
        /// The code id sent on each poll. StartQueryState sets it before starting the timer.
        /// </summary>
        private static string _SsoQrCode { get; set; } = string.Empty;

        public static void Load()
        {
            LoadLanguageEvent?.Invoke(LanguageLogic.GetLanguage<ToBeConfirmed>());
        }

        /// <summary>
        /// 关闭倒计时
        /// </summary>
        public static void CloseToBeConfirmed()
        {
            // Only raises the event and does not stop polling. Callers that also want polling to
            // end use StopQueryState.
            ConfirmTimeOutEnevt?.Invoke();
        }

        public static void StartQueryState(string ssoQrCode)
        {
            // Stored before starting, so the first tick already queries the new id.
            _SsoQrCode = ssoQrCode;
            StartTimer();
        }

        public static void StopQueryState()
        {
            StopTimer();
        }

        #region 定时请求扫描状态

        /// <summary>
        /// 设置定时器
        /// </summary>
        /// <param name="isStart"></param>
        private static void SetTimer(bool isStart)
        {
            // Follows the same pattern as QRCodeLogic.SetQrTimer. A delegate to the same static
            // method removes the matching handler, and the tick count resets on both start and
            // stop.
            if (isStart)
            {
                _SelectStateTimer.Elapsed += new ElapsedEventHandler(TimersElapsedEventHandler);
            }
            else
            {
                _SelectStateTimer.Elapsed -= new ElapsedEventHandler(TimersElapsedEventHandler);
            }
            _SelectStateTimer.Interval = 1000;
            _SelectStateTimer.AutoReset = isStart;
            _SelectStateTimer.Enabled = isStart;

            _ForCount = 0;
        }

        /// <summary>
        /// 开始定时器
        /// </summary>
        private static void StartTimer()
        {
            SetTimer(true);
        }

        /// <summary>
        /// 结束定时器
        /// </summary>
        private static void StopTimer()
        {
            SetTimer(false);
        }

        /// <summary>
        /// 定时器触发的事件
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void TimersElapsedEventHandler(object source, ElapsedEventArgs e)
        {
            // TryEnter with no timeout skips a tick while the previous query still holds the lock,
            // so queries never pile up.
            if (!System.Threading.Monitor.TryEnter(_QueryLock))
            {
                return;
            }
            try
            {
                // Ticks already in flight after StopTimer are dropped here.
                if (!_SelectStateTimer.Enabled)
                {
                    return;
                }
                _ForCount++;
                // 3600 * 5 = 18000 ticks at 1000 ms gives about five hours of polling. Reaching
                // this limit raises CodeOvertime, but not ConfirmTimeOutEnevt.
                if (_ForCount > 3600 * 5)
                {
                    StopTimer();
                    MainLogic.CodeOvertime();
                }
                else
                {
                    QueryScanState();
                }
            }
            finally
            {
                // Exit sits in finally, so the lock is released even if the query throws.
                System.Threading.Monitor.Exit(_QueryLock);
            }
        }

        /// <summary>
        /// 查询扫描状态
        /// </summary>
        private static void QueryScanState()
        {
            Dictionary<string, object> postData = new Dictionary<string, object> {
                    { "qrCode" ,_SsoQrCode }
                };

            string uri = Config.SsoInterfaceAddress + SsoApiAddress.PollingLoginStatus;

            WebUserRequest<SsoUser> dto = new WebUtils().DoGet<SsoUser>(uri, postData, null, "UTF-8");

            SsoUser.Data objBusiness = dto.data.data;

            // A 901 status returns silently and the timer keeps running, so the next tick tries
            // again.
            if (dto.httpStatus == 901)
            {
                return;
            }

            // Calls to Debug.WriteLine, including the serialization in the argument, are compiled
            // only when DEBUG is defined.
            Debug.WriteLine(JsonConvert.SerializeObject(dto));

            // Expired and PendingUnlock have no case here, so those statuses keep the timer
            // polling.
            switch ((QrLoginStatus)objBusiness.qrLogingStatus)
            {
                case QrLoginStatus.Wait:    //二维码未扫描 继续等待
                    break;

                case QrLoginStatus.Overtime:
                    StopTimer();
                    MainLogic.CodeOvertime();
                    CloseToBeConfirmed();
                    break;

                case QrLoginStatus.Unauthorized://未授权登录
                    StopTimer();
                    MainLogic.ReportAuthorizationStatusFun(false);
                    CloseToBeConfirmed();
                    break;

                case QrLoginStatus.LoginSuccessfully://登录成功，进入主界面
                    StopTimer();

                    // Closing is raised before LoginSuccess here. ConfirmTimeOutEnevt subscribers
                    // therefore run before login-success subscribers, whereas in the overtime case
                    // they run after CodeOvertime.
                    CloseToBeConfirmed();
                    AppStart app = new AppStart
                    {
                        OldToken = objBusiness.oldToken,
                        Sig = objBusiness.sig,
                        UserId = objBusiness.userId,
                        UserName = objBusiness.userName,
                        SsoToken = objBusiness.ssoToken,
                        skipUrl = objBusiness.skipUrl
                    };
                    MainLogic.LoginSuccessFun(app);
                    break;
            }
        }

        #endregion 定时请求扫描状态
    }
}
