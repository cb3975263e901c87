/*
 * Runs the update connection in the background and turns unhandled errors into exception messages
 * for connected clients. Start reads Update/Update.config under the configured base directory on a
 * worker task, loads it into Config and then starts the shared UpdateManager. Stop closes that
 * same instance. CurrentDomain_UnhandledException packs the exception into a TcpResponse and hands
 * it to that instance; ErrorHelper is the fallback when that fails.
 */
namespace Valnetor.PCsKeeper.UpdateService.Logic
{
    using Valnetor.PCsKeeper.SignalCommunication;
    using Valnetor.PCsKeeper.Update.Entity;
    using Valnetor.PCsKeeper.Update.Public;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UpdateCore;

    public class UpdateServiceHelper
    {
        /// <summary>
        /// Shared by Start, Stop and the exception handler, so one connection serves all three.
        /// </summary>
        internal static UpdateManager Client = new UpdateManager();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ErrorHelper.Application_ThreadException(null, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Casting ExceptionObject throws when a non-Exception object was raised. That case,
            // and any failure to send, is caught and passed to ErrorHelper instead.
            try
            {
                ExceptionInfo info = new ExceptionInfo();
                info.MessageInfo = ((Exception) e.ExceptionObject).Message;
                info.Source = ((Exception) e.ExceptionObject).Source;
                info.StackTrace = ((Exception) e.ExceptionObject).StackTrace;
                info.UserId = "PCSUser";
                TcpResponse response = new TcpResponse(TcpCode.Exception);
                response.Type = ServerType.PCsKeeperService;
                response.Data.Add("Exception", info);
                Client.SendMessageToServer(response);
            }
            catch (Exception exception)
            {
                UnhandledExceptionEventArgs e2 = new UnhandledExceptionEventArgs(exception, false);
                ErrorHelper.CurrentDomain_UnhandledException(null, e2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start()
        {
            // Runs on a worker task so the caller is not blocked. When the config file is missing,
            // nothing is loaded and the client is not started. The config must be loaded and
            // applied before Client.Start.
            TaskEx.Run(delegate {
                string fileName = Config.BaseDirectory + "/Update";
                if (new FileInfo(fileName + "/Update.config").Exists)
                {
                    Config.AppConfigureInfo = XmlUtil.XmlToDictionary(fileName + "/Update.config");
                    Config.GetConfig();
                    Client.Start();
                }
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Stop()
        {
            // Calls Stop on the shared client even when Start found no config.
            Client.Stop();
        }
    }
}
