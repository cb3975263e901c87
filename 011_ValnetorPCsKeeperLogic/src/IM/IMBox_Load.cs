/*
 * Unpacks the front-end into a new TEMP folder, retrying until its start page appears, then
 * applies pending updates and raises the ready flag; Close deletes the folder whose path Load last
 * stored.
 */
using System;
using System.IO;
using Valnetor.PCsKeeper.Logic.Zip;
using System.Threading;

namespace Valnetor.PCsKeeper.Logic.IM
{
    /// <summary>
    /// IMBox数据加载
    /// </summary>
    public static class IMBox_Load
    {
        /// <summary>
        /// 数据加载
        /// </summary>
        public static void Load()
        {
            // 解载前端代码到缓存目录
            while (!ZipCache())
            {
                // Each retry unpacks into a different folder, because ZipCache assigns a fresh
                // path on every call.
                Close();
                Thread.Sleep(1500);
            }
            // 升级
            DirectoryInfo updateDir = new DirectoryInfo(Config.BaseDirectory + "UpdateInfo");
            if (updateDir.Exists)
            {
                foreach (FileInfo file in updateDir.GetFiles())
                {
                    // Only top-level files are copied, overwriting any with the same name; the
                    // Update folder must already exist or Copy throws.
                    File.Copy(file.FullName, Config.BaseDirectory + "Update\\" + file.Name, true);
                }
                updateDir.Delete(true);
            }
            // Set only after the unpack succeeded and the updates were applied.
            GlobaVariable.IsSharpZipOk = true;
        }

        /// <summary>
        /// 解载前端代码
        /// </summary>
        /// <returns></returns>
        private static bool ZipCache()
        {
            // The GUID with braces and hyphens removed leaves 32 hex digits.
            Config.ZipCachePath = Environment.GetEnvironmentVariable("TEMP") + "\\"
                + Guid.NewGuid().ToString("B").Replace("{", "").Replace("}", "").Replace("-", "");
            SharpZip.DecomparessFile(Config.BaseDirectory + "Valnetor.PCsKeeper.UI.dll", Config.ZipCachePath, "<ZIP_PASSWORD>");
            Thread.Sleep(1500);
            // Success is judged solely by whether UI\index.html exists.
            FileInfo file = new FileInfo(Config.ZipCachePath + "\\UI\\index.html");
            return file.Exists;
        }

        /// <summary>
        /// 关闭主窗体
        /// </summary>
        public static void Close()
        {
            // 清除临时文件
            DirectoryInfo cache = new DirectoryInfo(Config.ZipCachePath);
            if (cache.Exists)
            {
                cache.Delete(true);
            }
        }
    }
}
