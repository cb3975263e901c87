/*
 * Helpers the chat logic and windows share: message ids and timestamps, the server clock that
 * TcpHelper moves on, local file paths under Config.UserCachePath (stored relative to it), file
 * downloads into the user's cache, voice conversion with ffmpeg, preview texts and name swaps in
 * notices.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DataBase;

namespace Valnetor.PCsKeeper.Logic.Common
{
    public class CommonBiz
    {
        /// <summary>审批状态文字</summary>
        public const string WAIT_MSG = "审批中", RECALL_MSG = "已撤回", OVER_MSG = "已完成";

        /// <summary>服务器时间(毫秒),TcpHelper每秒加1000</summary>
        public static long ServerStampTime = GetTimestamp(DateTime.UtcNow);

        /// <summary>用户头像缓存(用户ID→头像地址)</summary>
        public static Dictionary<string, string> dicAvatar = new Dictionary<string, string>();

        /// <summary>
        /// Types 1 to 4 map to a bracketed label; any other type (such as plain text) is missing
        /// here, so GetTipsText falls back to the content itself.
        /// </summary>
        private static readonly Dictionary<int, string> _Tips = new Dictionary<int, string> { { 1, "[语音]" }, { 2, "[图片]" }, { 3, "[视频]" }, { 4, "[文件]" } };

        public static long GetTimestamp(DateTime d)
        {
            // ToUniversalTime runs first, so a local or Unspecified time is shifted to UTC before
            // the epoch is subtracted. Example: 1970-01-01 00:00:01 UTC gives 1000.
            return (long)(d.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        public static string GetMessageId()
        {
            // The "N" format gives 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>会话列表的提示文字:文本原样,其他类型显示类型</summary>
        public static string GetTipsText(object content, int type)
        {
            // A type found in _Tips wins even when content is given. Otherwise the content's text
            // is used, and null content gives "". Example: type 2 gives "[图片]"; type 0 with "hi"
            // gives "hi".
            return _Tips.TryGetValue(type, out string tips) ? tips : content?.ToString() ?? string.Empty;
        }

        /// <summary>文件类型:-2 系统文件(不能发送),2 图片,4 文件</summary>
        public static int GetFileType(string path)
        {
            // GetAttributes throws for a path that does not exist. The System check comes first,
            // so a system-flagged .png still gives -2.
            if ((File.GetAttributes(path) & FileAttributes.System) == FileAttributes.System) return -2;
            // Lower-casing lets ".PNG" match. A path with no extension gives "", which falls to 4.
            string ext = Path.GetExtension(path).ToLower();
            return new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" }.Contains(ext) ? 2 : 4;
        }

        public static string GetAbsolutePath(string relativePath)
        {
            // Null becomes "", which yields the cache root itself. A rooted argument is returned
            // by Path.Combine as it stands, so absolute paths pass through.
            return Path.Combine(Config.UserCachePath, relativePath ?? string.Empty);
        }

        public static string GetRelativePath(string absolutePath)
        {
            if (absolutePath == null) return null;
            // Both sides go through GetFullPath, so relative forms and "." segments compare alike.
            // Example: root /cache and file /cache/u1/a.png give "u1/a.png". A path outside the
            // root comes back unchanged and still absolute.
            string root = Path.GetFullPath(Config.UserCachePath), full = Path.GetFullPath(absolutePath);
            return full.StartsWith(root) ? full.Substring(root.Length).TrimStart('/', '\\') : absolutePath;
        }

        /// <summary>在用户缓存下生成新文件路径(目录已建)</summary>
        public static string GenerateFilePath(string root, string folder, string extension, bool isRelative)
        {
            // Needs Config.ApiLoginInfo set, since its uid is a folder level.
            string dir = Path.Combine(Config.UserCachePath, Config.ApiLoginInfo.uid, root, folder);
            Directory.CreateDirectory(dir);
            // The extension is passed without its dot, which is added here.
            string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + "." + extension);
            return isRelative ? GetRelativePath(path) : path;
        }

        /// <summary>下载文件到 用户缓存/uid/Files/folder/,返回相对用户缓存的路径;失败返回空</summary>
        public static string DownloadUrlFile(string userId, string url, string folder, bool isCache = true)
        {
            // An empty url returns "", the same as a failure.
            if (string.IsNullOrEmpty(url)) return string.Empty;
            try
            {
                string relative = Path.Combine(userId, "Files", folder, Path.GetFileName(new Uri(url).LocalPath));
                string path = GetAbsolutePath(relative);
                // With isCache, an existing file of that name is reused; otherwise it is
                // downloaded again over it.
                if (!isCache || !File.Exists(path))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (var client = new WebClient()) client.DownloadFile(url, path);
                }
                // Forward slashes are returned so that stored paths have one form; GetAbsolutePath
                // turns them back into full paths.
                return relative.Replace("\\", "/");
            }
            catch (Exception ex)
            {
                Public.ErrorHelper.WriteLog(Public.ErrorHelper.GetExceptionMsg(ex, "下载文件出错:" + url));
                return string.Empty;
            }
        }

        public static void ConvertBase64ToFile(string path, string base64)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Invalid Base64 throws FormatException here; nothing catches it.
            File.WriteAllBytes(path, Convert.FromBase64String(base64));
        }

        /// <summary>amr语音转wav(ffmpeg)</summary>
        public static void ConvertVoiceFile(string amrPath, string wavPath)
        {
            // FfmpegPath is joined by plain concatenation, so it must end with a separator. When
            // the file is missing, "ffmpeg" is looked up on the PATH.
            string exe = Config.FfmpegPath + "ffmpeg.exe";
            // "-y" overwrites an existing wav. The quotes keep paths with spaces whole.
            var info = new ProcessStartInfo(File.Exists(exe) ? exe : "ffmpeg", "-y -i \"" + amrPath + "\" \"" + wavPath + "\"") { UseShellExecute = false, CreateNoWindow = true };
            // Blocks until ffmpeg exits; its exit code is not checked.
            using (var process = Process.Start(info)) process.WaitForExit();
        }

        /// <summary>最后同步时间,没有返回0</summary>
        public static long GetUtcFromSync(string cvsaId, SyncType type)
        {
            return new SynchronizeLogic().Query(type, cvsaId)?.UpdateDate ?? 0;
        }

        public static string GetDefaultAvatar(string avatar)
        {
            string path = GetAbsolutePath(avatar).Replace("\\", "/");
            // Returns the absolute cached path when the file exists, otherwise the bundled default
            // image.
            return File.Exists(path) ? path : Path.Combine(Config.BaseDirectory, "photo\\default.png");
        }

        /// <summary>"{用户ID}"→用户名</summary>
        public Dictionary<string, string> GetUsersDictionary(List<ApiContact> users)
        {
            // Null entries and null ids are skipped. Duplicate ids keep the first name. Keys are
            // wrapped in braces to match notice placeholders: id "7" named "Li" gives "{7}"→"Li".
            return users.Where(x => x?.UserId != null).GroupBy(x => x.UserId).ToDictionary(x => "{" + x.Key + "}", x => x.First().UserName);
        }

        public static string ReplaceUserNameByUserId(string text, Dictionary<string, string> names)
        {
            // Placeholders are replaced in dictionary order. Null text stays null through ?.
            foreach (var name in names) text = text?.Replace(name.Key, name.Value);
            return text;
        }
    }
}
