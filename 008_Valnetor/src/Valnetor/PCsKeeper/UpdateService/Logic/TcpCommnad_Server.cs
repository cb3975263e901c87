/*
 * Handles TCP messages at the update service by their code: version queries, update orders,
 * error-log submissions and third-party app data. Codes outside these four are dropped. Several
 * handlers forward to the server only when Config.IsNetworkIsAvailable is set and the client
 * reports IsOpenService. Otherwise they fall back to local work, such as writing a log, reloading
 * AppConfigure.xml or answering from the package folder. Update orders and version queries branch
 * on the sender's AsyncUserToken type. Shared state lives in Config, including
 * IsServerGetsVersion, which a version query sets and then polls until it turns false.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.SignalCommunication.Server;
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.Update.Public;
using Valnetor.PCsKeeper.UpdateService.Logic;

namespace Valnetor.PCsKeeper.UpdateService.Logic
{
    class DaemonLogic
    {
        internal void ReceiveVCData(TcpResponse e, AsyncUserToken o)
        {
            switch (e.Code)
            {
                case TcpCode.CSKEET_SRV_101_ACQ_VER_REQ:
                    RequestLatestVersion(e, o);
                    break;

                case TcpCode.CSKEET_SRV_106_UPT_OR_NTUPT:
                    RespondUpdateToLatestVersion(e, o);
                    break;
                case TcpCode.CSKEET_SRV_104_ER_LOG_SUBMIT:
                    RespondFeedBackInfo(e, o);
                    break;

                case TcpCode.CSKEET_SRV_006_THIRD_APP_SUBMIT:

                    RecordThirdAppData(e, o);
                    break;
            }
        }

        /// <summary>
        /// Reloads Config.AppConfigureInfo from the XML on every call, overwriting the shared
        /// value, then sends it through SendMessageToService rather than SendMessageToServer.
        /// </summary>
        internal static void SendAppConfiguration()
        {
            string directory = Config.BaseDirectory + Config.PackageFolder;
            string fileName = "AppConfigure.xml";
            Config.AppConfigureInfo = XmlUtil.XmlToDictionary(directory + fileName);
            var response = new TcpResponse(TcpCode.CSKEET_SRV_006_THIRD_APP_SUBMIT);
            response.Type = ServerType.DataBaseService;
            response.Data.Add("AppConfigureInfo", Config.AppConfigureInfo);
            UpdateServiceHelper.Client.SendMessageToService(response);
        }

        /// <summary>
        /// If the file exists and the service is online, the data is submitted. If the file exists
        /// but the service is offline, the configuration is sent instead. With no file and online,
        /// the data is submitted. With no file and offline, nothing happens.
        /// </summary>
        private void RecordThirdAppData(TcpResponse e, AsyncUserToken o)
        {
            string directory = Config.BaseDirectory + Config.PackageFolder;
            string fileName = "AppConfigure.xml";
            if (new FileInfo(directory + fileName).Exists)
            {
                if (Config.IsNetworkIsAvailable && UpdateServiceHelper.Client.IsOpenService())
                    SubmitThirdAppData(e, o);
                else
                    SendAppConfiguration();
            }
            else if (Config.IsNetworkIsAvailable && UpdateServiceHelper.Client.IsOpenService())
            {
                SubmitThirdAppData(e, o);
            }
        }

        private void SubmitThirdAppData(TcpResponse e, AsyncUserToken o)
        {
            // e and o are not read here. The message sent carries only its code and the
            // DataBaseService type.
            var response = new TcpResponse(TcpCode.CSKEET_SRV_006_THIRD_APP_SUBMIT);
            response.Type = ServerType.DataBaseService;
            UpdateServiceHelper.Client.SendMessageToServer(response);
        }

        private void RespondFeedBackInfo(TcpResponse e, AsyncUserToken o)
        {
            // When online, e itself is retyped and forwarded, so its Type changes for any caller
            // holding it. A message without Eceo is ignored.
            if (e.Data.ContainsKey("Eceo") && Config.IsNetworkIsAvailable && UpdateServiceHelper.Client.IsOpenService())
            {
                e.Type = ServerType.DataBaseService;
                UpdateServiceHelper.Client.SendMessageToServer(e);
            }
            else if (e.Data.ContainsKey("Eceo"))
            {
                // Eceo is decoded with Base64Crypt and read as JSON. Invalid JSON throws out of
                // this handler.
                var exceptionInfo = JsonConvert.DeserializeObject<ExceptionInfo>(new Base64Crypt().Decode(e.Data["Eceo"].ToString()));
                WriteLocalExceptionLog(exceptionInfo);
            }
        }

        private static void WriteLocalExceptionLog(ExceptionInfo exceptionInfo)
        {
            StringBuilder logBuffer = new StringBuilder();
            logBuffer.AppendLine("\r\n~" + exceptionInfo.MessageInfo + "~\r\n");
            logBuffer.AppendLine("[创建时间]" + exceptionInfo.CreateTime);
            logBuffer.AppendLine("[异常消息]" + exceptionInfo.MessageInfo);
            logBuffer.AppendLine("[异堆栈位置]" + exceptionInfo.StackTrace);
            logBuffer.AppendLine("#################################################\r\n");
            ErrorHelper.WriteLog(logBuffer.ToString());
        }

        private void RespondUpdateToLatestVersion(TcpResponse e, AsyncUserToken o)
        {
            // Client tokens get the finished-update handling, Server tokens start an update, and
            // other types are ignored.
            switch (o.Type)
            {
                case ServerType.Client:
                    ResponseClientAcquiredVersion(e, o);
                    break;
                case ServerType.Server:
                    UpdateToLatestVersion(e, o);
                    break;
            }
        }

        private void UpdateToLatestVersion(TcpResponse e, AsyncUserToken o)
        {
            // Both keys are required, otherwise nothing happens. The update info is written as XML
            // to the package folder before the updater process is stopped and started again.
            if (e.Data.ContainsKey("UpdateInfo") && e.Data.ContainsKey("StartupParameter"))
            {
                Config.AppStartupParameter = JsonConvert.DeserializeObject<StartupParameter>(e.Data["StartupParameter"].ToString());
                ClientUpdateInfo updateInfo = JsonConvert.DeserializeObject<ClientUpdateInfo>(e.Data["UpdateInfo"].ToString());
                string strDirectory = Config.BaseDirectory + Config.PackageFolder;
                string strLastVersionFileName = Config.LastVersionFileName;
                XmlUtil.Serializer(updateInfo, strDirectory, strLastVersionFileName);
                ProcessHelperer.KillUpdateProcess();
                ProcessHelperer.RunUpdaterFromBase();
            }
        }

        private void ResponseClientAcquiredVersion(TcpResponse e, AsyncUserToken o)
        {
            try
            {
                if (e.Data.ContainsKey("UpdateInfo"))
                {
                    var updateInfo = JsonConvert.DeserializeObject<ClientUpdateInfo>(e.Data["UpdateInfo"].ToString());
                    // The same encoded VersionNo is written to three files in the base directory.
                    ReadcOrReadFile.WriteFile(Config.BaseDirectory + "LatestVersion.php", new Base64Crypt().Encode(updateInfo.VersionNo));
                    ReadcOrReadFile.WriteFile(Config.BaseDirectory + "LastVersion", new Base64Crypt().Encode(updateInfo.VersionNo));
                    ReadcOrReadFile.WriteFile(Config.BaseDirectory + "CurrentVersion.php", new Base64Crypt().Encode(updateInfo.VersionNo));
                    var legacyDirectory = new DirectoryInfo(Config.BaseDirectory + Config.Legacy);
                    if (legacyDirectory.Exists)
                        legacyDirectory.Delete(true);
                    new FileInfo(Config.BaseDirectory + "\\" + Config.DownloadFileName).Delete();
                    ReadcOrReadFile.WriteFile(new DirectoryInfo(Config.BaseDirectory).Parent.FullName + @"\\AppConfigureInfo.txt", new Base64Crypt().Encode(JsonConvert.SerializeObject(Config.AppStartupParameter)));
                    // CurrentVersion changes only after the service is stopped and the updater
                    // started. An exception anywhere earlier skips to the catch and leaves it
                    // unchanged.
                    ProcessHelperer.KillServiceProcess();
                    ProcessHelperer.StartUpdater(true);
                    Config.CurrentVersion = updateInfo.VersionNo;
                }
            }
            catch (Exception ex)
            {
                // Errors are handed to ErrorHelper's handler with IsTerminating false and are not
                // rethrown.
                ErrorHelper.CurrentDomain_UnhandledException(this, new UnhandledExceptionEventArgs(ex, false));
            }
        }

        private void RequestLatestVersion(TcpResponse e, AsyncUserToken o)
        {
            // Only Server tokens get an answer.
            switch (o.Type)
            {
                case ServerType.Server:
                    AnsyGetVersion(e, o);
                    break;
            }
        }

        private void AnsyGetVersion(TcpResponse e, AsyncUserToken o)
        {
            if (Config.IsNetworkIsAvailable && UpdateServiceHelper.Client.IsOpenService())
            {
                var response = new TcpResponse(TcpCode.CSKEET_SRV_101_ACQ_VER_REQ);
                response.Type = ServerType.DataBaseService;
                response.Data.Add("Version", Config.CurrentVersion);
                // When the message is sent, a background task polls every 5 ms until
                // IsServerGetsVersion is cleared, then answers. If the flag stays set, the task
                // never ends. When offline, or when the send fails, the answer goes out at once.
                if (UpdateServiceHelper.Client.SendMessageToServer(response))
                {
                    Config.IsServerGetsVersion = true;
                    TaskEx.Run(() =>
                    {
                        while (Config.IsServerGetsVersion)
                        {
                            System.Threading.Thread.Sleep(5);
                        }
                        ProcessLoacalVersion(o, true);
                    });

                }
                else
                    ProcessLoacalVersion(o, false);
            }
            else
                ProcessLoacalVersion(o, false);
        }

        private void ProcessLoacalVersion(AsyncUserToken o, bool serverResponding)
        {
            // The reply starts from CurrentVersion with IsUpdate at its default.
            ClientUpdateInfo updateInfo = new ClientUpdateInfo();
            TcpResponse tcpResponse = new TcpResponse(TcpCode.CSKEET_SRV_101_ACQ_VER_REQ);
            updateInfo.VersionNo = Config.CurrentVersion;


            // The reply is marked as an update only when LatestVersion differs and the file
            // LatestVersion+LastVersionFileName exists in the package folder. For example, with
            // current "1.0", latest "1.1" and the file present, Version becomes "1.1" with
            // IsUpdate true. Without the file, it stays "1.0".
            if (Config.LatestVersion != Config.CurrentVersion)
            {
                string filePath = Config.BaseDirectory + Config.PackageFolder;
                string versionFilePath =Config.LatestVersion+Config.LastVersionFileName;
              if( System.IO.File.Exists(  System.IO.Path.Combine(filePath,versionFilePath)))
              {
                  updateInfo.IsUpdate = true;
                     var latestUpdateInfo = XmlUtil.Deserialize<UpdateInfo>(System.IO.Path.Combine(filePath, versionFilePath));
                    updateInfo.IsCompulsoryEscalation = latestUpdateInfo.IsCompulsoryEscalation;
                    updateInfo.VersionNo = Config.LatestVersion;
                    updateInfo.VersionInfo = latestUpdateInfo.VersionInfo;
              }
                
            }
            tcpResponse.Type = ServerType.DataBaseService;
            tcpResponse.Data.Add("Version", updateInfo.VersionNo);
            tcpResponse.Data.Add("UpdateInfo", updateInfo);

            // The version appears both under "Version" and inside UpdateInfo, and the reply is
            // addressed with o.
            UpdateServiceHelper.Client.SendMessageToServer(tcpResponse, o);
        }
    }
}
