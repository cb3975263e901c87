/*
 * Holds the client's process-wide settings as statics: paths, login identity, startup parameters,
 * server and storage addresses, and limits read from the app config file. Startup code fills
 * AppStartupParameter and ApiLoginInfo first, because SetCommunicationConfig and GetConfig both
 * read ApiLoginInfo and throw if it is still null. SetConfig copies server and storage values out
 * of an AppConfigure and subscribes to the API's token and account events. When a new token
 * arrives, the handler writes it into all three login holders and re-runs SetCommunicationConfig,
 * which keeps them in step.
 */
using System;
using Valnetor.PCsKeeper.Communication;
using Valnetor.PCsKeeper.Communication.WebApi;
using Valnetor.PCsKeeper.Entity.API;
using Valnetor.PCsKeeper.Entity.Config;
using Valnetor.PCsKeeper.Entity.Tcp;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Helper;
using System.Text;

namespace Valnetor.PCsKeeper.Logic {
    /// <summary>
    /// 应用程序配置信息
    /// </summary>
    public class Config {
        /// <summary>应用程序基础目录(获取包含应用程序的目录)</summary>
        public static string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>项目文本框限制长度</summary>
        public static int MsgTextLength { get; private set; }
        /// <summary>
        /// 提示更新的版本号
        /// </summary>
        public static string TipUpdateVersionNumber { get; set; } = string.Empty;

        /// <summary>接口登录信息</summary>
        public static ApiLogin ApiLoginInfo { get; set; }
        /// <summary>Tcp登录信息</summary>
        public static TcpLogin LoginInfo { get; set; } = new TcpLogin();

        /// <summary>
        /// The startup loader replaces this whole instance with the one read from the startup file,
        /// so this default object with all-empty strings only lasts until that load.
        /// </summary>
        public static StartupParameter AppStartupParameter = new StartupParameter();
        /// <summary>软件配置信息</summary>
        public static AppStart AppStartInfo { get; set; }

        /// <summary>用户缓存目录</summary>
        // The system's separator: native calls (GDI+ Image.Save) take no backslash under Mono.
        public static string UserCachePath = BaseDirectory + @"Users" + System.IO.Path.DirectorySeparatorChar;
        /// <summary>文件解压缩临时路径</summary>
        public static string ZipCachePath { get; set; } = Environment.GetEnvironmentVariable("TEMP") + @"\" + Guid.NewGuid().ToString("B").Replace("{", "").Replace("}", "").Replace("-", "");
        /// <summary>消息提醒声音</summary>
        public static string RemindSound = BaseDirectory + @"Msg\Sound.wav";
        
        /// <summary> 
        /// 将字符转换为UTF8字符编码
        /// 
        /// 说明：
        /// <p>解决中文字符串Socket转换发送时乱码问题</p>
        /// </summary>
        public static Encoding ProgramEncoding { get; set; }

        /// <summary>
        /// Set once in GetConfig from ComputerInfo and not refreshed anywhere in this class.
        /// </summary>
        public static bool IsNetworkIsAvailable { get; set; }

        /// <summary>用户名长度</summary>
        public static int UserNameLength { get; private set; } = 6;

        /// <summary>程序ffmpeg地址</summary>
        public static string FfmpegPath = BaseDirectory + @"Msg\";

        /// <summary>使软件一直处于顶设层</summary>
        public static bool IsFormTopMost { get; set; } = true;
        /// <summary>软件最高版本</summary>
        public static string LatestVersion { get; set; } = string.Empty;

        /// <summary>
        /// StartUpLogic polls this flag every 10 ms while it waits for a running instance to
        /// answer, and it keeps waiting until something sets the flag to true.
        /// </summary>
        public static bool IsNotificationProcessDisplay { get; set; }= false;

        public static bool IsStartUp { get; set; } = false;

        public static bool IsOrgError { get; set; } = false;

        public static bool ISCombinatorialKeyHide { get; set; } = false;
        /// <summary>
        /// Receives appConfigure.AUTH_APP_URL untrimmed, while AppConfig.AUTH_APP_URL takes
        /// Old_AUTH_APP_URL instead.
        /// </summary>
        public static string GetAcsContacts { get; set; }

        /// <summary>
        /// 设置主要交互配置
        /// </summary>
        public static void SetCommunicationConfig() {
            // Reads ApiLoginInfo.uid, so ApiLoginInfo must be assigned before this runs.
            CommunicationConfig.Uid = ApiLoginInfo.uid;
            CommunicationConfig.Token = AppStartupParameter.Token;
            CommunicationConfig.PassWord = AppStartupParameter.PassWord;
        }

        /// <summary>
        /// 设置程序配置
        /// </summary>
        public static void SetConfig(AppConfigure appConfigure) {
            // Every string copied here except AUTH_APP_URL is trimmed, so those properties must
            // not be null or Trim throws.
            Entity.Config.AppConfig.IP = appConfigure.IP.Trim();
            Entity.Config.AppConfig.PORT = appConfigure.Port;
            Entity.Config.AppConfig.AUTH_APP_URL = appConfigure.Old_AUTH_APP_URL.Trim();
            Entity.Config.AppConfig.OFF_LINE_URL = appConfigure.OFF_LINE_URL.Trim();
            Entity.Config.AppConfig.UNI_APP_URL = appConfigure.UNI_APP_URL.Trim();
            Entity.Config.AppConfig.CONVERSATION_APP_URL = appConfigure.CONVERSATION_APP_URL.Trim();
            Entity.Config.AppConfig.NewPlatform_API_Address = appConfigure.NewPlatform_API_Address.Trim();

            OssConfig.ACCESS_KEY_ID = appConfigure.AccessKeyId.Trim();
            OssConfig.ACCESS_KEY_SECRET = appConfigure.AccessKeySecret.Trim();
            OssConfig.BUCKET_NAME = appConfigure.BucketName.Trim();
            OssConfig.END_POINT = appConfigure.Endpoint.Trim();
            OssConfig.FILE_PREFIX = appConfigure.FilePrefix.Trim();
            OssConfig.PART_SIZE = appConfigure.PartSize;
            GetAcsContacts = appConfigure.AUTH_APP_URL;
            // Each call adds the handlers again, so calling SetConfig twice makes each event run
            // its handler twice.
            ApiEvent.SetTokenEvent += ApiEvent_SetTokenEvent;
            ApiEvent.AccountDoesNotExist += ApiEvent_AccountDoesNotExist;
        }
        /// <summary>
        /// 获取程序配置
        /// </summary>
        public static void GetConfig() {
            LoginInfo.uid = ApiLoginInfo.uid;
            LoginInfo.token = ApiLoginInfo.token;
            // Sets UTF-8 as the socket text encoding, which carries Chinese text without garbling.
            ProgramEncoding = Encoding.UTF8;
            IsNetworkIsAvailable = ComputerInfo.GetNetworkIsAvailable();
            // Throws if the UserNameLength or MsgTextLength key is missing (Trim on null) or not
            // an integer; until this runs, UserNameLength stays 6 and MsgTextLength stays 0.
            UserNameLength = int.Parse(System.Configuration.ConfigurationManager.AppSettings["UserNameLength"].Trim());
            MsgTextLength = int.Parse(System.Configuration.ConfigurationManager.AppSettings["MsgTextLength"].Trim());
            new IM.ContactsBiz().GetCurrentUserInfo(ApiLoginInfo);
        }

        /// <summary>
        /// Token返回事件
        /// </summary>
        private static void ApiEvent_SetTokenEvent(string strToken) {
            // The token is written to ApiLoginInfo first and copied outward;
            // AppStartupParameter.Token must be updated before SetCommunicationConfig, because
            // that method reads the token from there.
            Config.ApiLoginInfo.token = strToken;
            Config.LoginInfo.token = Config.ApiLoginInfo.token;
            Config.AppStartupParameter.Token = Config.ApiLoginInfo.token;
            SetCommunicationConfig();
            // Clears any error shown in the main window now that a fresh token exists.
            Main_Load.ErrorTip(ErrorEnum.Nothing);
        }

        private static void ApiEvent_AccountDoesNotExist(string strText) {
            // Passes the API's message on so the main window can handle an account that no longer
            // exists.
            Main_Load.AccountDoesNotExistFun(strText);
        }
    }
}
