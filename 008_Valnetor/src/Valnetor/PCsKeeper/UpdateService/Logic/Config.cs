/*
 * Holds process-wide update state in static members. The static constructor sets the version
 * strings to empty and the flags to false. GetConfig then fills in the local and latest version
 * numbers by decoding two files under the application directory with Base64Crypt, and records
 * whether the network is available. Callers should read the version and network values only after
 * GetConfig has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.Update.Public;
using StringTable;

namespace Valnetor.PCsKeeper.UpdateService.Logic
{
    public class Config
    {
        /// <summary>
        /// 是否正在启动
        /// </summary>
        public static bool IsStart { get; set; }

        /// <summary>
        /// 启动参数
        /// </summary>
        public static StartupParameter AppStartupParameter = new StartupParameter();

        /// <summary>
        /// App config 配置信息
        /// </summary>
        public static Dictionary<string, object> AppConfigureInfo = new Dictionary<string, object>();

        /// <summary>
        /// 从本地读取的
        /// </summary>
        public static string CurrentVersion { get; set; }

        /// <summary>
        /// 远程服务器的新版本号
        /// </summary>
        public static string LatestVersion { get; set; }

        /// <summary>
        /// File paths are built by appending file names directly to this value, so it must end in a
        /// directory separator (mono-service gives the base without one).
        /// </summary>
        public static string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;

        /// <summary>
        /// 更新包目录: the folder UpdateManager writes each version's UpdateInfo to (the same hidden
        /// name), ending in a separator. AppConfigure.xml and the update hand-off file sit there too.
        /// </summary>
        public static string PackageFolder = LocalizedStrings.GetString(1744) + "/";

        /// <summary>
        /// 版本文件名: "{version}" + this is a version's UpdateInfo; alone it names the hand-off file.
        /// </summary>
        public static string LastVersionFileName = LocalizedStrings.GetString(1756);

        /// <summary>
        /// The updater's download folder beside the service, removed once an update is finished.
        /// </summary>
        public static string Legacy = "InstallTem";

        /// <summary>
        /// The update hand-off file, removed once an update is finished.
        /// </summary>
        public static string DownloadFileName = PackageFolder + LastVersionFileName;

        public static bool IsNetworkIsAvailable { get; set; }

        /// <summary>
        /// 服务器端是否已经获取到了版本更新信息
        /// </summary>
        public static bool IsServerGetsVersion { get; set; }

        static Config()
        {
            IsStart = false;
            CurrentVersion = string.Empty;
            LatestVersion = string.Empty;
            IsNetworkIsAvailable = false;
            IsServerGetsVersion = false;
        }

        /// <summary>
        /// 读取本地版本号及网络状态
        /// </summary>
        public static void GetConfig()
        {
            CurrentVersion = new Base64Crypt().Decode(ReadcOrReadFile.ReadFile(BaseDirectory + "CurrentVersion.php"));
            // LatestVersion is overwritten only when its file exists. Otherwise it keeps its
            // earlier value, which stays the empty string from the static constructor until a read
            // succeeds.
            if (File.Exists(BaseDirectory + "LatestVersion.php"))
            {
                LatestVersion = new Base64Crypt().Decode(ReadcOrReadFile.ReadFile(BaseDirectory + "LatestVersion.php"));
            }
            IsNetworkIsAvailable = ComputerInfo.GetNetworkIsAvailable();
        }
    }
}
