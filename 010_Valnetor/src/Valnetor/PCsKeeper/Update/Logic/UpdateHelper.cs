/*
 * Drives a client self-update from start to finish through shared static state. Init clears
 * leftovers of an earlier run, connects to the server and loads this version's file list from XML
 * under UpdateFiles. DownFile then fetches the files one at a time on a background task. Each
 * download reports progress through a FileHelper event, and on completion that handler starts an
 * extraction task and sets the flag that lets the download loop move on. Once the installed,
 * downloaded and listed counts agree, UpdateOkEveent fires; any failure sets the break flag and
 * raises ReInstallationEvent.
 */
using System;
using System.Linq;
using System.Threading;
using Valnetor.PCsKeeper.Update.Entity;
using System.IO;
using Valnetor.PCsKeeper.Update.Public;
using Valnetor.PCsKeeper.Update.Public.Zip;
using Valnetor.PCsKeeper.Update.Public.Oss;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Update.Public.Eventarg;
using ServerLink;
using UpdateBootstrap;

namespace Valnetor.PCsKeeper.Update.Logic
{
    public class UpdateHelper
    {
        /// <summary>
        /// Read from ClientUpdateInfo.xml; its VersionNo names the second XML file and builds the
        /// URL marker in _strConnPath.
        /// </summary>
        public static ClientUpdateInfo _ClientUpdateInfo { get; set; }
        /// <summary>
        /// The file list for that version; DownFile snapshots this reference and stops when a
        /// restart replaces it.
        /// </summary>
        public static UpdateInfo _UpdateInfo { get; set; }

        private static ServerConnector _client = new ServerConnector();
        private static string _strBeginPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Archives are downloaded under this folder, which ReadUpdateData creates when it is
        /// missing.
        /// </summary>
        private static string _strDownloadFolder = _strBeginPath + "InstallTem";
        /// <summary>
        /// Holds "UpdateFiles/&lt;VersionNo&gt;", set by ReadUpdateData; ClassifyUrl cuts each URL
        /// just after it, so it must be set before any download or extraction.
        /// </summary>
        private static string _strConnPath = string.Empty;
        /// <summary>
        /// Counts files handed to DownloadFile, while _intInstallationFileCount counts successful
        /// extractions; UpdateSureOk compares both with the list size.
        /// </summary>
        private static int _intDownFileCount;
        private static int _intInstallationFileCount;
        /// <summary>
        /// Stop flag that any failure sets; the download loop and each extraction task check it,
        /// and only Init clears it.
        /// </summary>
        private static bool _blIsBreak;
        /// <summary>
        /// Set by the progress handler when the current file has fully arrived; the download loop
        /// polls it before moving on to the next file.
        /// </summary>
        private static bool _blIsOk;
        public delegate void UpdateProgressStateEventHelper(double progressState);
        public static event UpdateProgressStateEventHelper UpdateProgressState;

        public delegate void DownFileInfoEventHelper(string strFileName, int intCountFile, int intCurrentExecutionNumber);
        public static event DownFileInfoEventHelper DownFileInfo;

        public delegate void UpdateOkEveentHelper();
        public static event UpdateOkEveentHelper UpdateOkEveent;

        public delegate void InstallationProgressEventHelper(string strFileName, int intCountFile, int intCurrentExecutionNumber, bool isOk);
        public static event InstallationProgressEventHelper InstallationProgressEvent;

        public delegate void ReInstallationEventHelper();
        public static event ReInstallationEventHelper ReInstallationEvent;

        /// <summary>
        /// 初始化
        /// </summary>
        public static void Init()
        {
            // This happens only when an Update.exe exists in the parent directory; its InstallTem
            // folder is removed along with it.
            DeleteInstFolder();//先删除一次安装目录
            UpdateConfigLoader.LoadAndCleanUp();
            // The flag and counters are reset before the lists are read, so a restart raised
            // through ReInstallationEvent starts counting from zero.
            _blIsBreak = false;
            _intDownFileCount = 0;
            _intInstallationFileCount = 0;
            _strConnPath = string.Empty;
            StartClient();
            ReadUpdateData();
        }



        //指定下载
        public static void DownFile()
        {
            TaskEx.Run(() =>
            {
                try
                {
                    // A failure or a restart (Init, which the ReInstallationEvent handler runs on
                    // this thread, reads new lists) ends this run instead of leaving it waiting.
                    var updateInfo = _UpdateInfo;
                    for (int i = 0; i < _UpdateInfo.FileList.Count; i++)
                    {
                        if (_blIsBreak == true || updateInfo != _UpdateInfo)
                        {
                            return;
                        }
                        if (DownFileInfo != null)
                        {
                            // The flag is cleared before DownloadFile so that the previous file's
                            // completion cannot end this file's wait early.
                            _blIsOk = false;
                            var fileInfo = _UpdateInfo.FileList[i];
                            DownFileInfo(fileInfo.FileName, _UpdateInfo.FileList.Count, i + 1); //抛出信息
                            DownloadFile(fileInfo);
                            // UpdateSureOk needs this to equal the list size before it reports
                            // completion, and it is set only after DownloadFile returns.
                            _intDownFileCount = i + 1;
                            // Polls every 500–1499 ms (Random.Next's upper bound is exclusive)
                            // until the file completes, a failure sets the break flag, or a
                            // restart replaces the list.
                            while (_blIsOk != true && _blIsBreak != true && updateInfo == _UpdateInfo)
                            {
                                Thread.Sleep(new Random().Next(500, 1500));
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and passed to ErrorHelper only; this path neither sets
                    // _blIsBreak nor raises ReInstallationEvent.
                    ErrorHelper.WriteLog("对象引用未设置到对象的实例" + ex.Message);
                    UnhandledExceptionEventArgs exits = new UnhandledExceptionEventArgs(ex, false);
                    ErrorHelper.CurrentDomain_UnhandledException(null, exits);
                }
            });

        }


        //读取服务器传来的数据
        public static void ReadUpdateData()
        {
            // Both XML files sit in UpdateFiles beside the program, and the first one's VersionNo
            // picks the second. For example, VersionNo "2.1" loads "2.1.xml".
            var strPath = _strBeginPath + "/UpdateFiles";
            var strName = "ClientUpdateInfo.xml";
            _intDownFileCount = 0;
            _ClientUpdateInfo = XmlUtil.Deserialize<ClientUpdateInfo>(Path.Combine(strPath, strName));

            strName = _ClientUpdateInfo.VersionNo + ".xml";
            _UpdateInfo = XmlUtil.Deserialize<UpdateInfo>(Path.Combine(strPath, strName));


            // This marker must appear in every file URL. With VersionNo "2.1", a URL ending
            // ".../UpdateFiles/2.1/bin/a.zip" is later cut to "bin/a.zip".
            _strConnPath = "UpdateFiles" + "/" + _ClientUpdateInfo.VersionNo;//保存到哪目录里
            DirectoryInfo downdir = new DirectoryInfo(_strDownloadFolder);
            if (!downdir.Exists)
            {
                downdir.Create();
            }
        }

        //通知服务器，下载完成了
        public static void SendUpdateOk()
        {
            TaskEx.Run(() =>
            {
                TcpResponse resp = new TcpResponse(TcpCode.UpdateOk);
                resp.Type = ServerType.UpdateLogicServer;
                // The whole ClientUpdateInfo goes to the server under the key "UpdateInfo".
                resp.Data.Add("UpdateInfo", _ClientUpdateInfo);

                // The version number is written Base64-encoded to three files in
                // UpdateConfigLoader.BaseDirectory, and this happens before the server is told.
                ReadcOrReadFile.WriteFile(UpdateConfigLoader.BaseDirectory + "VERSION_FILE_1", new Base64Crypt().Encode(_ClientUpdateInfo.VersionNo));
                ReadcOrReadFile.WriteFile(UpdateConfigLoader.BaseDirectory + "VERSION_FILE_2", new Base64Crypt().Encode(_ClientUpdateInfo.VersionNo));
                ReadcOrReadFile.WriteFile(UpdateConfigLoader.BaseDirectory + "VERSION_FILE_3", new Base64Crypt().Encode(_ClientUpdateInfo.VersionNo));

                // Retries every 500 ms with no limit until SendResponse reports success, so this
                // task keeps running while the server cannot be reached.
                while (!_client.SendResponse(resp))
                {
                    Thread.Sleep(500);
                }
            });


        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public static void Close()
        {
            // A new delegate for the same static method compares equal to the one added in
            // StartClient, so this removes that registration.
            _client.RemoveResponseHandler(new ServerConnector.ResponseHandler(ClientCS_EventHelper));
            _client.CloseConnection();
        }

        private static void DeleteInstFolder()
        {
            // Looks one level above the program folder, which is also where extraction installs
            // files.
            FileInfo update = new FileInfo(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName + "/Update.exe");
            if (update.Exists)
            {
                DirectoryInfo instFolder = new DirectoryInfo(update.DirectoryName + "/InstallTem");
                if (instFolder.Exists)
                {
                    instFolder.Delete(true);
                }

                update.Delete();
            }
        }
        /// <summary>
        /// 启动连接
        /// </summary>
        private static void StartClient()
        {
            // The handler is registered before connecting, and Close removes this same handler.
            _client.AddResponseHandler(new ServerConnector.ResponseHandler(ClientCS_EventHelper));
            _client.TryConnect();

        }

        /// <summary>
        /// 客户端收到信息 要执行的方法
        /// </summary>
        /// <param name="tcpResponse"></param>
        private static void ClientCS_EventHelper(TcpResponse tcpResponse)
        {
        }

        /// <summary>
        /// 指定下载
        /// </summary>
        /// <param name="updateFileInfo"></param>
        private static void DownloadFile(UpdateFileInfo updateFileInfo)
        {
            try
            {
                FileHelper oss = new FileHelper();
                oss.Id = updateFileInfo.ID.ToString();
                // The local path is InstallTem plus the part of the URL after _strConnPath, using
                // forward slashes; for example "<base>InstallTem/bin/a.zip".
                oss.FilePath = _strDownloadFolder.Replace(@"\", "/") + "/" +
                       ClassifyUrl(updateFileInfo.HttpUrl);
                // A relative part containing ".." could resolve above the program folder. Such a
                // URL throws here, and the catch below stops the run and raises a restart before
                // anything is written.
                if (!IsUnderFolder(oss.FilePath, _strBeginPath))
                {
                    throw new InvalidOperationException("下载路径超出程序目录: " + updateFileInfo.HttpUrl);
                }
                // From here the handler does the rest: progress reporting, extraction and
                // releasing the download loop.
                oss.UpdateProgressStateEvent += new FileHelper.UpdateProgressStateDelegate(file_UpdateProgressStateEvent);
                oss.GetObjectProgress(updateFileInfo.HttpUrl);//长传获取服务器的文件
            }
            catch (Exception ex)
            {
                ErrorHelper.WriteLog("对象引用未设置到对象的实例" + ex.Message);
                UnhandledExceptionEventArgs exits = new UnhandledExceptionEventArgs(ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(null, exits);
                // The stop flag is set before ReInstallationEvent is raised, so the waiting
                // download loop and any queued extraction give up.
                _blIsBreak = true;
                if (ReInstallationEvent != null)
                {
                    ReInstallationEvent();  //重新下载
                }

            }




        }

        /// <summary>
        /// 处理Url获取中间字段
        /// </summary>
        /// <param name="strurl"></param>
        /// <returns></returns>
        private static string ClassifyUrl(string strurl)
        {
            int intInitialPoint = strurl.IndexOf(_strConnPath);//截取起始点
            var info = strurl.Substring(intInitialPoint + _strConnPath.Length + 1, strurl.Length - intInitialPoint - _strConnPath.Length - 1);

            return info; //截取出的中间值
        }

        /// <summary>
        /// 判断路径是否位于指定目录之内
        /// </summary>
        private static bool IsUnderFolder(string strPath, string strFolder)
        {
            string strFull = Path.GetFullPath(strPath);
            // The trailing separator stops "C:\App" from matching "C:\AppData\x". The comparison
            // ignores case.
            string strBase = Path.GetFullPath(strFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            return strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// 下载进度更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="result"></param>
        private static void file_UpdateProgressStateEvent(Object sender, UploadFileResult result)
        {
            try
            {
                // For example, 3 of 4 parts gives 75. Because this is double division, zero
                // TotalParts yields NaN instead of throwing.
                double progressPercent = (double)result.CompletedParts / (double)result.TotalParts * 100;
                if (UpdateProgressState != null)
                {
                    UpdateProgressState(progressPercent);
                }
                // On completion the helper is unsubscribed and disposed, then extraction is
                // queued. _blIsOk is set last, so the loop moves on only after this file's
                // extraction task exists.
                if (result.CompletedParts >= result.TotalParts)
                {
                    FileHelper oss = (FileHelper)sender;
                    oss.UpdateProgressStateEvent -= file_UpdateProgressStateEvent;
                    oss.Dispose();
                    PalstDecomparessFile(result);
                    _blIsOk = true;

                }
            }
            catch (Exception ex)
            {
                ErrorHelper.WriteLog("对象引用未设置到对象的实例" + ex.Message);
                UnhandledExceptionEventArgs exits = new UnhandledExceptionEventArgs(ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(null, exits);
                // A failure here stops the run the same way a failed download does.
                _blIsBreak = true;
                if (ReInstallationEvent != null)
                {
                    ReInstallationEvent();  //重新下载
                }
            }


        }
        /// <summary>
        /// 解压
        /// </summary>
        /// <param name="uploadFileResult"></param>
        private static void PalstDecomparessFile(UploadFileResult uploadFileResult) //解压文件
        {
            TaskEx.Run(() =>
             {
                 try
                 {
                     // If a failure elsewhere set the stop flag before this task ran, extraction
                     // is skipped.
                     if (_blIsBreak == true)
                     {
                         return;
                     }
                     Thread.Sleep(new Random().Next(500, 1000));
                     // Matches the finished download back to its list entry by ID. With no match
                     // nothing is installed, the counters stay short, and UpdateOkEveent does not
                     // fire.
                     var downFile = _UpdateInfo.FileList.Where(r => r.ID == int.Parse(uploadFileResult.Id)).ToList();
                     if (downFile.Count > 0)
                     {
                         // Files install into the parent of the program folder, not into the
                         // program folder itself.
                         DirectoryInfo dirInfo = new DirectoryInfo(_strBeginPath).Parent;
                         //保存到shuj目标目录
                         var filepath = ClassifyUrl(downFile[0].HttpUrl).Replace("/", @"\"); //文件存储的相对路径
                         var fileName = downFile[0].FileName;//文件名称

                         // For example, "bin/a.zip" becomes "<parent>\bin\a.zip", and the archive
                         // is extracted into "<parent>\bin".
                         FileInfo fileInfo = new FileInfo(dirInfo.FullName + @"\" + filepath);

                         // A path that escapes the parent folder stops the whole update and
                         // requests a restart instead of writing anything.
                         if (!IsUnderFolder(fileInfo.FullName, dirInfo.FullName))
                         {
                             _blIsBreak = true;
                             if (ReInstallationEvent != null)
                             {
                                 ReInstallationEvent();  //重新下载
                             }
                             return;
                         }

                         //删除文件
                         if (fileInfo.Exists)
                         {
                             fileInfo.Delete();
                         }

                         if (InstallationProgressEvent != null)
                         {
                             InstallationProgressEvent(downFile[0].FileName, _intInstallationFileCount + 1, _UpdateInfo.FileList.Count, false);
                         }

                         // Extracts the downloaded archive into the target's directory. A false
                         // result stops the run, as an exception would.
                         if (SharpZip.DecomparessFile(uploadFileResult.LocalFilePath, fileInfo.DirectoryName, "")//解压
                             == true)
                         {
                             // Interlocked is used because extraction tasks can overlap: the
                             // download loop starts the next file as soon as this one is queued.
                             Interlocked.Increment(ref _intInstallationFileCount);
                             if (InstallationProgressEvent != null)
                             {
                                 InstallationProgressEvent(downFile[0].FileName, _intInstallationFileCount, _UpdateInfo.FileList.Count, true);
                             }

                             // Reports overall completion only if this extraction was the last one
                             // needed.
                             UpdateSureOk();
                             //解压完成以后抛出进度条信息

                         }
                         else
                         {
                             _blIsBreak = true;
                             if (ReInstallationEvent != null)
                             {
                                 ReInstallationEvent();  //重新下载
                             }
                         }
                     }
                 }
                 catch (Exception ex)
                 {
                     ErrorHelper.WriteLog("对象引用未设置到对象的实例" + ex.Message);
                     UnhandledExceptionEventArgs exits = new UnhandledExceptionEventArgs(ex, false);
                     ErrorHelper.CurrentDomain_UnhandledException(null, exits);
                     //如果出现错误通知客户端重启
                     _blIsBreak = true;
                     if (ReInstallationEvent != null)
                     {
                         ReInstallationEvent();  //重新下载
                     }

                 }
             });
        }


        /// <summary>
        /// 所有的文件下载完成以后，处理接下来的事情
        /// </summary>
        private static void UpdateSureOk()
        {
            // For example, with three listed files this fires only after the third extraction,
            // when both counters are 3.
            if (_intInstallationFileCount == _intDownFileCount && _intDownFileCount == _UpdateInfo.FileList.Count)
            {
                if (UpdateOkEveent != null)
                {
                    UpdateOkEveent();
                }

            }

        }

        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                // Packs the exception's message, source and stack trace and sends them to the
                // DBConnectServer.
                ExceptionInfo ex = new ExceptionInfo();
                ex.MessageInfo = e.Exception.Message;
                ex.Source = e.Exception.Source;
                ex.StackTrace = e.Exception.StackTrace;
                ex.UserId = "Updata";

                TcpResponse exInfo = new TcpResponse(TcpCode.DislodgeLogin);
                exInfo.Type = ServerType.DBConnectServer;
                exInfo.Data.Add("ExceptionInfo", ex);
                // The return value is ignored; only an exception falls back to ErrorHelper.
                _client.SendResponse(exInfo);
            }
            catch
            {
                ErrorHelper.Application_ThreadException(null, e);
            }

        }

        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                ExceptionInfo ex = new ExceptionInfo();
                // If ExceptionObject is not an Exception, this cast throws, and the catch passes
                // that cast error to ErrorHelper instead.
                ex.MessageInfo = ((Exception)e.ExceptionObject).Message;
                ex.Source = ((Exception)e.ExceptionObject).Source;
                ex.StackTrace = ((Exception)e.ExceptionObject).StackTrace;
                ex.UserId = "Updata";

                TcpResponse exInfo = new TcpResponse(TcpCode.DislodgeLogin);
                exInfo.Type = ServerType.DBConnectServer;
                exInfo.Data.Add("ExceptionInfo", ex);
                _client.SendResponse(exInfo);
            }
            catch (Exception ex)
            {
                UnhandledExceptionEventArgs exEx = new UnhandledExceptionEventArgs(ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(null, exEx);

            }
        }
    }


}
