/*
 * Drives QR-code login. Load requests a code id for this machine from the SSO service, wraps it in
 * a JSON ScanQrCode payload, renders that as a bitmap and hands it to SetQrCodeEventHelper. A
 * successful request also starts a one-second timer. The timer polls the login status of the same
 * id, kept in SsoQrCode, until a result arrives or 30 ticks pass. Each result goes out through
 * MainLogic: expiry as CodeOvertime, a scan as ScanningSuccess with the user's name and picture,
 * refusal as an authorization failure, and a finished login as LoginSuccess. Stop ends the
 * polling.
 */
using Valnetor.PCsKeeper.Json;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Language.Login.Controls;
using Valnetor.PCsKeeper.Login.Entity;
using Valnetor.PCsKeeper.Login.Entity.Enums;
using Valnetor.PCsKeeper.Login.Entity.Request;
using Valnetor.PCsKeeper.Login.Entity.Result;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Extentions;
using Valnetor.PCsKeeper.Public.Photo;
using Valnetor.PCsKeeper.Public.Web;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Timers;

namespace Valnetor.PCsKeeper.Login.Logic
{
    public class QRCodeLogic
    {
        public delegate void LoadLanguage(QRCode languageQRCode);

        public static event LoadLanguage LoadLanguageEvent;

        #region 自定义方法名

        /// <summary>
        /// 获取到二维码的方法
        /// </summary>
        /// <param name="qrImage"></param>
        public delegate void GetQrCodeHelper(Image qrImage);

        #endregion 自定义方法名

        #region 回调函数

        /// <summary>
        /// 获取二维码后的方法
        /// </summary>
        public static GetQrCodeHelper SetQrCodeEventHelper { get; set; }

        #endregion 回调函数

        /// <summary>
        /// 二维码编号
        /// </summary>
        private static string SsoQrCode { get; set; }

        /// <summary>
        /// One timer is shared by every start and stop. Elapsed runs on thread-pool threads, so the
        /// handler guards against overlapping ticks itself.
        /// </summary>
        private static readonly Timer _QrStateTimer = new Timer();

        /// <summary>
        /// 定时器计数
        /// </summary>
        private static int _ForCount = 0;

        /// <summary>
        /// 是否正在查询扫描状态
        /// </summary>
        private static int _Polling = 0;

        /// <summary>
        /// Order matters here. GetQRCodeData fetches the id and already starts polling before the
        /// image is built and handed to the UI.
        /// </summary>
        public static void Load()
        {
            LoadLanguageEvent?.Invoke(LanguageLogic.GetLanguage<QRCode>());

            string strCode = GetQRCodeData();

            GetQRCode(strCode);
        }

        public static void Stop()
        {
            // Only stops the timer and resets the tick count. The last code id stays in SsoQrCode.
            SetQrTimer(false);
        }

        #region 生成登录码

        /// <summary>
        /// 得到二维码:二维码内容是字符串，显示完二维码只是显示二维码图片，还会获取域名和令牌
        /// </summary>
        private static void GetQRCode(string strQrCode)
        {
            Image objImage = GetQRCodeImage(strQrCode);

            // SetQrCodeEventHelper is a single callback property, not an event. Without one, the
            // image is built and dropped.
            SetQrCodeEventHelper?.Invoke(objImage);
        }

        /// <summary>
        /// 获取二维码图片
        /// </summary>
        /// <param name="strQrCode"></param>
        /// <returns></returns>
        private static Image GetQRCodeImage(string strQrCode)
        {
            Bitmap qrCodeImage = QrCodeHelper.GetLoginQrCode(strQrCode);
            return qrCodeImage;
        }

        #endregion 生成登录码

        #region 获取登录码

        #region 业务方法

        /// <summary>
        /// 二维码数据
        /// </summary>
        /// <returns></returns>
        private static string GetQRCodeData()
        {
            // Fetches the id from the server and wraps it as qrCode with scanType 1. The image
            // therefore encodes this JSON rather than the bare id.
            string json = GetQRCodeData(GetMachineCode());

            ScanQrCode dto = new ScanQrCode
            {
                scanType = 1,
                qrCode = json
            };

            string data = JsonConvert.SerializeObject(dto);

            return data;
        }

        /// <summary>
        /// 二维码登录接口
        /// </summary>
        /// <param name="machineCode"></param>
        /// <returns></returns>
        private static string GetQRCodeData(string machineCode)
        {
            CreateQrCode qrCode = new CreateQrCode
            {
                loginType = 1,
                macCode = machineCode
            };

            string uri = Config.SsoInterfaceAddress + SsoApiAddress.GetQrCode;

            // A fresh client per call with its own 10-second timeout, separate from the shared one
            // in AccountLogic.
            WebUtils http = new WebUtils();
            http.SetTimeOut(10000);

            // The request object is turned into a dictionary because that is the form DoPost
            // takes.
            WebUserRequest<SsoQrCode> objWebUser = http.DoPost<SsoQrCode>(uri, (Dictionary<string, object>)DictionaryOrEntityHelper.ObjectToMap(qrCode, false), "UTF-8");
            // Polling starts only on status 200. The other branches report the problem instead,
            // and a timeout message also stops any running timer before announcing overtime.
            if (objWebUser.httpStatus == 200)
            {
                StartTimer();
            }
            else if (!string.IsNullOrEmpty(objWebUser.Msg))
            {
                switch (objWebUser.Msg)
                {
                    case "请求被中止: 操作超时。":
                        StopTimer();
                        MainLogic.CodeOvertime();
                        break;

                    default:
                        MainLogic.ErrorFun(0, objWebUser.Msg);
                        break;
                }
            }
            else
            {
                //获取二维码失败，回调显示需要刷新
                MainLogic.ReportAuthorizationStatusFun(false);
            }

            // The id is stored for QueryScanState, which sends it on every poll. It is also
            // returned so it can be wrapped into the image payload.
            SsoQrCode = objWebUser.data.data;

            ErrorHelper.WriteLog("获取到二维码：" + SsoQrCode);

            return SsoQrCode;
        }

        /// <summary>
        /// 获取设备码
        /// </summary>
        /// <returns></returns>
        private static string GetMachineCode()
        {
            // Records the raw address in Config.MachineCode and the formatted result in
            // Config.InstallationNumber, so other users of Config can read both.
            Config.MachineCode = ComputerInfo.GetLoginMacAddress().Trim();

            // Expects at least six colon-separated groups. For example, 'AA:BB:CC:DD:EE:FF' gives
            // 'AABB-CCDD-EEFF', which is sent as macCode.
            string[] strMac = Config.MachineCode.Split(':');
            //处理mac地址前12位
            Config.InstallationNumber = strMac[0] + strMac[1] + "-" + strMac[2] + strMac[3] + "-" + strMac[4] + strMac[5];
            return Config.InstallationNumber;
        }

        #endregion 业务方法

        #region 定时请求扫描状态

        /// <summary>
        /// 设置定时器
        /// </summary>
        /// <param name="isStart"></param>
        private static void SetQrTimer(bool isStart)
        {
            // Unsubscribing with a new delegate works because delegates to the same static method
            // compare equal. Each stop removes one matching handler.
            if (isStart)
            {
                _QrStateTimer.Elapsed += new ElapsedEventHandler(TimersElapsedEventHandler);
            }
            else
            {
                _QrStateTimer.Elapsed -= new ElapsedEventHandler(TimersElapsedEventHandler);
            }
            _QrStateTimer.Interval = 1000;
            // Stopping sets both AutoReset and Enabled to false. Starting and stopping both reset
            // the tick count to zero.
            _QrStateTimer.AutoReset = isStart;
            _QrStateTimer.Enabled = isStart;

            _ForCount = 0;
        }

        /// <summary>
        /// 开始定时器
        /// </summary>
        private static void StartTimer()
        {
            SetQrTimer(true);
        }

        /// <summary>
        /// 结束定时器
        /// </summary>
        private static void StopTimer()
        {
            SetQrTimer(false);
        }

        /// <summary>
        /// 定时器触发的事件
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void TimersElapsedEventHandler(object source, ElapsedEventArgs e)
        {
            // Lets only one tick query at a time. A tick that arrives while an earlier poll is
            // still waiting on the network is dropped, not queued.
            if (System.Threading.Interlocked.CompareExchange(ref _Polling, 1, 0) != 0)
            {
                return;
            }
            try
            {
                // Drops ticks already in flight when StopTimer disabled the timer.
                if (!_QrStateTimer.Enabled)
                {
                    return;
                }
                _ForCount++;
                // With a 1000 ms interval, ticks 1 to 30 each query the status. The 31st tick,
                // about 31 seconds after start, declares the code timed out without querying.
                if (_ForCount > 30)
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
                // Released in finally, so an exception in the query cannot leave the guard set and
                // block all later ticks.
                System.Threading.Interlocked.Exchange(ref _Polling, 0);
            }
        }

        /// <summary>
        /// 查询扫描状态
        /// </summary>
        private static void QueryScanState()
        {
            // Sent through DoGet as request parameters. The id is the one GetQRCodeData stored.
            Dictionary<string, object> postData = new Dictionary<string, object> {
                    { "qrCode" ,SsoQrCode }
                };

            string uri = Config.SsoInterfaceAddress + SsoApiAddress.PollingLoginStatus;

            WebUserRequest<SsoUser> dto = new WebUtils().DoGet<SsoUser>(uri, postData, null, "UTF-8");

            SsoUser.Data objBusiness = dto.data.data;

            // Status 901 marks a server-side business error. It is shown as a type 1 error and
            // polling stops.
            if (dto.httpStatus == 901)
            {
                MainLogic.ErrorFun(1, dto.Msg);
                StopTimer();
                return;
            }

            // Any status not listed here leaves the timer running, so the next tick asks again.
            switch ((QrLoginStatus)objBusiness.qrLogingStatus)
            {
                case QrLoginStatus.Wait:    //二维码未扫描 继续等待
                    break;

                case QrLoginStatus.Expired:     //二维码已过期
                case QrLoginStatus.Overtime:
                    StopTimer();
                    MainLogic.CodeOvertime();
                    break;

                case QrLoginStatus.PendingUnlock://待解锁

                    // The timer stops once the code is scanned. Any further waiting is up to the
                    // ScanningSuccess subscribers.
                    StopTimer();
                    ErrorHelper.WriteLog("扫描成功，SSO返回数据：" + objBusiness.userName);

                    // LoginUser carries the code id along with the name, so the same code can be
                    // polled further. ToBeConfirmedLogic.StartQueryState takes such an id.
                    LoginUser loginUser = new LoginUser
                    {
                        UserName = objBusiness.userName,
                        SsoQrCode = SsoQrCode
                    };

                    try
                    {
                        // The picture is downloaded synchronously on the timer thread, while the
                        // polling guard is still held.
                        using (WebResponse response = WebRequest.Create(objBusiness.userHeadPic).GetResponse())
                        using (Stream stream = response.GetResponseStream())
                        using (Image image = Image.FromStream(stream))
                        {
                            // Copying into a new Bitmap detaches the image from the stream that
                            // the using blocks close. An image loaded with FromStream needs its
                            // source stream kept open.
                            loginUser.UserImage = new Bitmap(image);
                        }
                    }
                    catch (System.Exception e)
                    {
                        // A failed download is only logged. The scan is still reported, with
                        // UserImage left unset.
                        ErrorHelper.WriteLog("头像下载失败:" + objBusiness.userHeadPic);
                        ErrorHelper.LogErr(e, "");
                    }

                    MainLogic.ScanningSuccessFun(loginUser);

                    break;

                case QrLoginStatus.Unauthorized://未授权登录
                    StopTimer();
                    MainLogic.ReportAuthorizationStatusFun(false);
                    break;

                case QrLoginStatus.LoginSuccessfully://登录成功，进入主界面
                    StopTimer();
                    // Built from the poll data. This QR path fills OldToken and leaves Watermark
                    // unset, unlike password login.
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
        #endregion 获取登录码
    }


}
