/*
 * Acts as the hub of the login module. It holds the static events the UI subscribes to, and the
 * internal methods other logic classes call to raise them. Load has to run before the other
 * classes send requests, because Config.GetConfig inside it fills the SSO addresses they use. Load
 * then publishes localized Main text and reads the locally stored version. That version comes from
 * a Base64-encoded text file, is cut to start at its first V, and is stored in
 * Config.CurrentVersion and announced. Each raise uses a null check, so an event with no
 * subscribers is skipped.
 */
using System;
using System.IO;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Language.Login;
using Valnetor.PCsKeeper.Login.Entity;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Crypto;
using Valnetor.PCsKeeper.Public.Files;

namespace Valnetor.PCsKeeper.Login.Logic
{
    public class MainLogic
    {
        #region 自定义方法名

        /// <summary>
        /// 语言
        /// </summary>
        /// <param name="languageMain"></param>
        public delegate void LoadLanguage(Valnetor.PCsKeeper.Language.Login.Main languageMain);

        /// <summary>
        /// 检查可用版本
        /// </summary>
        /// <param name="strVersion"></param>
        public delegate void GetVersionHelper(string strVersion);

        /// <summary>
        /// 报告授权状态(提示信息，具体看业务)
        /// </summary>
        /// <param name="authorizationState">总的授权状态(是否更新、是否可用),只要有一个授权不成功时才调用</param>
        public delegate void ReportAuthorizationStatus(bool authorizationState);

        /// <summary>
        /// 二维码活动结束
        /// </summary>
        public delegate void QrRCodeOvertime();

        /// <summary>
        /// 二维码刷新
        /// </summary>
        public delegate void QrCodeRefresh();

        /// <summary>
        /// 扫描成功后登录服务接口返回数据
        /// </summary>
        /// <param name="loginUser"></param>
        public delegate void ScanningSuccess(LoginUser loginUser);

        /// <summary>
        /// 密码或其他登录成功后返回
        /// </summary>
        /// <param name="appStart"></param>
        public delegate void LoginSuccess(AppStart appStart);

        /// <summary>
        /// PublicErrorHelper错误信息
        /// </summary>
        /// <param name="type">类型:0登录,1二维码,2诊所</param>
        /// <param name="msg">信息</param>
        public delegate void Error(int type, string msg);

        /// <summary>
        /// ShowFormDialog
        /// </summary>
        /// <param name="DialogForm"></param>
        /// <returns></returns>
        public delegate System.Windows.Forms.DialogResult ShowFormDialogEventHelper(System.Windows.Forms.Form DialogForm, FormType formType);

        /// <summary>
        /// 登陆成功后打开主界面
        /// </summary>
        public delegate void ShowMainForm();

        #endregion 自定义方法名

        public static event LoadLanguage LoadLanguageEvent;

        public static event GetVersionHelper GetVersionEvevtHelper;

        public static event ReportAuthorizationStatus ReportAuthorizationStatusEventHelper;

        public static event QrRCodeOvertime QrCodeOvertimeEventHelper;

        public static event QrCodeRefresh QrCodeRefreshEventHelper;

        public static event ScanningSuccess ScanningSuccessEventHelper;

        public static event LoginSuccess LoginSuccessEventHelper;

        public static event Error ErrorEventHelper;

        public static event ShowFormDialogEventHelper ShowFormDialogEvent;

        public static event ShowMainForm ShowMainFormEvent;

        public static void Load()
        {
            // Runs first because GetVersion reads Config.CurrentParentDirectory, which GetConfig
            // sets.
            Config.GetConfig();

            LoadLanguageEvent?.Invoke(LanguageLogic.GetLanguage<Main>());

            GetVersion();
        }

        #region AcceptEvent

        /// <summary>
        /// Called by AccountLogic after a password login, and by QRCodeLogic and ToBeConfirmedLogic
        /// after a QR login.
        /// </summary>
        internal static void LoginSuccessFun(AppStart appStart)
        {
            LoginSuccessEventHelper?.Invoke(appStart);
        }

        /// <summary>
        /// The QR classes raise this with false when a code fetch fails without a message, or when
        /// polling reports the login as unauthorized.
        /// </summary>
        internal static void ReportAuthorizationStatusFun(bool authorizationState)
        {
            ReportAuthorizationStatusEventHelper?.Invoke(authorizationState);
        }

        /// <summary>
        /// Raised when a QR code runs out: on a fetch timeout, after the polling tick limit, or on
        /// an expired or overtime status.
        /// </summary>
        internal static void CodeOvertime()
        {
            QrCodeOvertimeEventHelper?.Invoke();
        }

        public static void QrCodeRefreshFun()
        {
            QrCodeRefreshEventHelper?.Invoke();
        }

        internal static void ScanningSuccessFun(LoginUser loginUser)
        {
            ScanningSuccessEventHelper?.Invoke(loginUser);
        }

        /// <summary>
        /// Type 0 comes from password login and from QR-code fetching. Type 1 comes from a 901
        /// status while QRCodeLogic polls a scan.
        /// </summary>
        internal static void ErrorFun(int type, string msg)
        {
            ErrorEventHelper?.Invoke(type, msg);
        }

        #endregion AcceptEvent

        #region 弹窗

        /// <summary>
        /// 弹窗
        /// </summary>
        /// <param name="DialogForm"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DialogResult ShowFormDialog(System.Windows.Forms.Form DialogForm, FormType formType)
        {
            // With no handler the dialog counts as cancelled. With several handlers, the multicast
            // call returns the last handler's result.
            if (ShowFormDialogEvent != null)
            {
                return ShowFormDialogEvent(DialogForm, formType);
            }
            else
            {
                return System.Windows.Forms.DialogResult.Cancel;
            }
        }

        public static void ShowMainFormFun()
        {
            ShowMainFormEvent?.Invoke();
        }

        #endregion 弹窗

        /// <summary>
        /// 获取当前服务器的可用版本
        /// </summary>
        private static void GetVersion()
        {
            // Uppercasing lets the search match a lowercase v too. For example, decoded text
            // 'build v2.3' becomes 'BUILD V2.3'. The V is found at index 6, and CurrentVersion
            // becomes 'V2.3'.
            string strVersion = GetCurrentVersion().ToUpper();
            int intVersion = strVersion.IndexOf("V", StringComparison.Ordinal);

            // With no V, including the empty result when the file is missing, CurrentVersion keeps
            // its previous value. That value is still logged and announced.
            if (intVersion >= 0)
            {
                Config.CurrentVersion = strVersion.Substring(intVersion, (strVersion.Length - intVersion));
            }
            ErrorHelper.WriteLog(strVersion);
            GetVersionEvevtHelper?.Invoke(Config.CurrentVersion);
        }

        /// <summary>
        /// 获取当前服务器可用版本
        /// </summary>
        /// <returns></returns>
        private static string GetCurrentVersion()
        {
            // Relies on Config.GetConfig having run, since the path is built under the parent of
            // the application directory.
            string strLocalVersionPath = Config.CurrentParentDirectory + @"\Update\Version\Version.txt";

            // A missing file gives an empty string, which GetVersion treats as no version found.
            if (!File.Exists(strLocalVersionPath)) return string.Empty;

            string strVersion = ReadcOrReadFile.ReadFile(strLocalVersionPath);

            var encode = new Base64Crypt();

            // The file stores the version Base64-encoded, so it is decoded before GetVersion
            // searches it for the V.
            string strDecodeVersion = encode.Decode(strVersion);

            return strDecodeVersion;
        }
    }
}
