/*
 * Loads the updater's settings into a shared dictionary, copies the storage connection values into
 * OssConfig, then removes Update.exe from the parent of the base directory. Get only reads the
 * Settings dictionary that LoadAndCleanUp fills. Any exception from reading, parsing or deleting
 * goes to ErrorHelper instead of propagating.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Valnetor.PCsKeeper.Update.Public;
using Valnetor.PCsKeeper.Update.Public.Oss;

namespace UpdateBootstrap
{
    class UpdateConfigLoader
    {
        #region globalVar

        internal static string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        internal static Dictionary<String, Object> Settings = new Dictionary<string, object>();


        internal static void LoadAndCleanUp()
        {
            try
            {


                string myFile = BaseDirectory + "Settings.xml";
                string myFile2 = myFile + ".enc";

                // Only the .enc file is read; if it is absent, OssConfig keeps its prior values.
                if (new FileInfo(myFile2).Exists)
                {
                    Settings = XmlUtil.XmlToDictionary(myFile2);
                    OssConfig.AccessKeyId = Get("AccessKeyId");
                    OssConfig.BucketName = Get("BucketName");
                    OssConfig.Endpoint = Get("Endpoint");
                    OssConfig.AccessKeySecret = Get("AccessKeySecret");
                    OssConfig.FilePrefix = Get("FilePrefix");
                    // A missing PartSize yields an empty string, which int.Parse rejects, so the
                    // deletion below is skipped and the catch runs.
                    OssConfig.PartSize = int.Parse(Get("PartSize"));
                }

                string oldFile = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName + @"\Update.exe";
                FileInfo fi = new FileInfo(oldFile);
                // Loops until the file is gone, making a new FileInfo each pass because FileInfo
                // caches Exists; a Delete that throws leaves through the catch.
                while (fi.Exists)
                {
                    fi.Delete();
                    Thread.Sleep(10);
                    fi = new FileInfo(oldFile);

                }
                


            }
            catch (Exception ex)
            {
                UnhandledExceptionEventArgs error = new UnhandledExceptionEventArgs(ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(null, error);
            }
        }


        /// <summary>
        /// Trims both the key and the stored text; an absent key gives an empty string, never null.
        /// </summary>
        private static string Get(string key)
        {
            string ret = "";
            if (Settings.ContainsKey(key.Trim()))
            {
                ret = Settings[key.Trim()].ToString().Trim();
            }
            return ret;
        }


        #endregion
    }
}
