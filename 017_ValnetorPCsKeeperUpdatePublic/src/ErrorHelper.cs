/*
 * Local error log of the update service and the updater: one file a day under {Base}Log/.
 */
using System;
using System.IO;
using System.Threading;

namespace Valnetor.PCsKeeper.Update.Public
{
    public static class ErrorHelper
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// Signature fits AppDomain.UnhandledException; the exception object's string form is
        /// logged.
        /// </summary>
        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            WriteLog("[UnhandledException] " + e.ExceptionObject);
        }

        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            WriteLog("[ThreadException] " + e.Exception);
        }

        public static void WriteLog(string text)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            // The lock keeps lines from different threads of this process from interleaving; the
            // folder is created inside it so the first write after install succeeds.
            lock (_lock)
            {
                Directory.CreateDirectory(dir);
                // A new file starts each day, named in yyyy-MM-dd form, and each line begins with
                // the time of writing.
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), DateTime.Now.ToString("HH:mm:ss ") + text + Environment.NewLine);
            }
        }
    }
}
