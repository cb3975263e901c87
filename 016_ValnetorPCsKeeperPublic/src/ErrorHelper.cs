/*
 * The chat client's local error log: one file a day under {Base}Log/.
 */
using System;
using System.IO;

namespace Valnetor.PCsKeeper.Public
{
    public static class ErrorHelper
    {
        /// <summary>
        /// Serializes writers inside the process, so lines from concurrent threads do not collide
        /// on the day's file.
        /// </summary>
        private static readonly object _lock = new object();

        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            WriteLog("[UnhandledException] " + e.ExceptionObject);
        }

        public static string GetExceptionMsg(Exception ex, string text)
        {
            return text + ": " + ex;
        }

        public static void WriteLog(string text)
        {
            // The folder sits under the application base directory and is recreated on each write
            // if missing.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            lock (_lock)
            {
                Directory.CreateDirectory(dir);
                // The file is named by local date, and each line starts with local time. IO errors
                // are not caught and reach the caller.
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), DateTime.Now.ToString("HH:mm:ss ") + text + Environment.NewLine);
            }
        }
    }
}
