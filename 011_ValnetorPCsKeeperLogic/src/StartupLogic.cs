/*
 * Runs the client's startup checks in order: first clear the user cache if asked to, then load the
 * login and app settings from files under Startup, then deal with other processes. If the
 * parameter file is missing, StartUp returns false before any process is touched. Otherwise it
 * kills the login and updater processes and counts running client processes. If it counts three or
 * more, it asks the existing client over the update TCP channel to show itself, waits for the
 * reply, and returns false; it returns true only when the files loaded and no running instance was
 * detected.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Public;
using Json = Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Logic
{
    /// <summary>
    /// 启动逻辑
    /// </summary>
    public class StartUpLogic
    {
        /// <summary>
        /// 聊天进程名称
        /// </summary>
        private const string _PCsKeeperName = "Valnetor.PCsKeeper.exe";
        /// <summary>
        /// 聊天更新进程名称
        /// </summary>
        private const string _PCsKeeperUpdateName = "Valnetor.PCsKeeper.Update.exe";
        /// <summary>
        /// 登录进程名称
        /// </summary>
        private const string _PcskeeperLogin = "KClient.exe";
        /// <summary>
        /// 启动应用程序
        /// </summary>
        /// <returns>如果启动多个进程返回true，反之返回false</returns>
        public static bool StartUp(string[] args)
        {
            bool returnValue = false;
            IsDeleteUserCache();
            returnValue = GlobaParameterConfiguration(args);

            if (!returnValue)
            {
                return returnValue;
            }
            returnValue = ProcessCheck();
            // The user's local database opens once the login parameters are known.
            if (returnValue) DataBase.DataBase.Init();
            return returnValue;
        }

        /// <summary>
        /// 是否检查用户缓存资源 程序开机时调用
        /// </summary>
        private static void IsDeleteUserCache()
        {
            // DeleteUserCache.txt is a marker file: if it exists, the whole Users cache folder is
            // deleted recursively and the marker is then removed, so the wipe happens once per
            // marker.
            string strFilePath = AppDomain.CurrentDomain.BaseDirectory + "DeleteUserCache.txt";
            if (File.Exists(strFilePath))
            {
                if (Directory.Exists(Config.UserCachePath))
                {
                    Directory.Delete(Config.UserCachePath, true);
                }
            }
            if (new FileInfo(strFilePath).Exists)
            {
                new FileInfo(strFilePath).Delete();
            }
        }

        /// <summary>
        /// 进程检查
        /// </summary>
        /// <returns>如果启动多个进程返回true，反之返回false</returns>
        private static bool ProcessCheck()
        {
            // The login and updater processes are killed before the client instances are counted;
            // Process.Kill throws if a process cannot be ended, and nothing here catches that.
            ProcessKill(_PcskeeperLogin);
            ProcessKill(_PCsKeeperUpdateName);
            bool isClientRun = ProcessCheck(_PCsKeeperName);
            if (isClientRun)
            {
                NotificationProcessDisplay();
            }
            // Inverted, so true means this process may go on starting up.
            return !isClientRun;
        }

        /// <summary>
        /// 当要启动的客户端已经上线，通知已经上线的客户端展示
        /// </summary>
        private static void NotificationProcessDisplay()
        {
            // The update channel is opened only to send a single notification, and it is stopped
            // again once the reply has been received.
            Main_Load.LoadUpdateTcp(false);
            Valnetor.PCsKeeper.Update.Entity.TcpResponse response = new Valnetor.PCsKeeper.Update.Entity.TcpResponse(Valnetor.PCsKeeper.Update.Entity.TcpCode.NotificationProcessDisplay) { Type = Valnetor.PCsKeeper.Update.Entity.ServerType.ClentPCSkprert };
            // The request carries a single entry keyed by the code's own name with an empty value.
            response.Data.Add(nameof(Valnetor.PCsKeeper.Update.Entity.TcpCode.NotificationProcessDisplay), "");
            Main_Load._TcpUpdateHelper.Send(response);
            // Polls every 10 ms until Config.IsNotificationProcessDisplay becomes true, for ten
            // seconds at most: a client or update service that never answers does not keep this
            // process waiting.
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!Config.IsNotificationProcessDisplay && DateTime.Now < deadline)
            {
                Thread.Sleep(10);
            }
            Main_Load._TcpUpdateHelper.Stop();
        }

        /// <summary>
        /// 查看当前是否已有应用程序启动
        /// </summary>
        /// <returns>返回true,已有应用程序启动，反之则没有</returns>
        private static bool ProcessCheck(string strProcessName)
        {
            bool bln = false;
            Process[] process = Process.GetProcesses();
            // ProcessName has no extension and keeps its letter case, so the target is trimmed of
            // ".exe" and both sides are compared in lower case.
            strProcessName = GetProcessName(strProcessName);
            int intCont = 0;
            for (int i = 0; i < process.Length; i++)
            {
                // A process that exits after the listing has no name any more: it is skipped.
                try { if (process[i].ProcessName.ToLower() != strProcessName) continue; } catch (InvalidOperationException) { continue; }
                intCont++;
                bln = true;
            }
            // A name counts as running only with three or more matches: two matching processes
            // give false, three give true.
            if(bln && intCont < 3)
            {
                bln = false;
            }
            return bln;
        }

        /// <summary>
        /// 关闭进程
        /// </summary>
        private static void ProcessKill(string strProcessName)
        {
            Process[] process = Process.GetProcesses();
            strProcessName = GetProcessName(strProcessName);
            for (int i = 0; i < process.Length; i++)
            {
                try { if (process[i].ProcessName.ToLower() != strProcessName) continue; } catch (InvalidOperationException) { continue; }
                process[i].Kill();
            }
        }

        /// <summary>
        /// 截断字符串中的.exe
        /// </summary>
        private static string GetProcessName(string strProcessName)
        {
            // Drops the last four characters and lower-cases the rest, so "KClient.exe" becomes
            // "kclient"; a name shorter than four characters throws.
            return strProcessName.Substring(0, strProcessName.Length - 4).ToLower();
        }

        /// <summary>
        /// 全局参数配置
        /// </summary>
        private static bool GlobaParameterConfiguration(string[] args)
        {
            bool bln = false;

            // BaseDirectory already ends in a backslash, so the path holds a doubled separator,
            // which Windows file APIs accept.
            string strUserPath = Config.BaseDirectory + "\\Startup\\StartupParameter.txt";
            var userInfo = new FileInfo(strUserPath);
            if (userInfo.Exists)
            {
                // The file holds Base64Crypt-encoded JSON; it is decoded, then deserialized into
                // StartupParameter.
                Config.AppStartupParameter = Json.JsonConvert.DeserializeObject<StartupParameter>(new Public.Base64Crypt().Decode(ReadcOrReadFile.ReadFile(strUserPath)));
                // ApiLoginInfo is built from the loaded parameters before SetCommunicationConfig
                // runs, because that call reads ApiLoginInfo.uid.
                Config.ApiLoginInfo = new Entity.API.ApiLogin()
                {
                    token = Config.AppStartupParameter.Token,
                    uid = Config.AppStartupParameter.UserId,
                    UserName = Config.AppStartupParameter.UserName
                };
                Config.SetCommunicationConfig();

                strUserPath = Config.BaseDirectory + "\\Startup\\AppStart.txt";
                string content = new Public.Base64Crypt().Decode(ReadcOrReadFile.ReadFile(strUserPath));
                // If the decoded text does not end with "}", trailing double quotes are stripped
                // first, so {…}" becomes {…}.
                if (!content.EndsWith("}"))
                {
                    content = content.TrimEnd('"');
                }
                Config.AppStartInfo = Json.JsonConvert.DeserializeObject<Entity.Config.AppStart>(content);
                // True is returned only when the parameter file exists; the AppStart file is read
                // without its own existence check.
                bln = true;
            }

            return bln;
        }
    }
}
