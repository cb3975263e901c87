/*
 * Wraps a file given either as an existing FileInfo or as a name plus in-memory bytes, and derives
 * its name, content and an extension-style type on demand. GetContent reads the whole file on its
 * first call and caches it. GetMimeType then inspects the leading bytes of that content to pick
 * ".gif", ".png", ".bmp" or ".jpg", falling back to ".jpg".
 */
using System;
using System.IO;

namespace Valnetor.PCsKeeper.UpdateService.Logic
{
    /// <summary>
    /// 文件信息
    /// </summary>
    public class FileItem
    {
        private string FileName;
        private string MimeType;
        private byte[] Content;
        private FileInfo FileFullName;

        /// <summary>
        /// 已知的文件路径和配置文件内容名称
        /// </summary>
        public FileItem(FileInfo fileInfo)
        {
            // Existence is checked here. The lazy getters check Exists again and return null if
            // the file is gone by then.
            if (fileInfo == null || !fileInfo.Exists)
            {
                throw new ArgumentException("文件不存在！");
            }
            FileFullName = fileInfo;
        }

        /// <summary>
        /// 没有文件路径的配置文件
        /// </summary>
        public FileItem(string fileName, byte[] content)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("参数不能为空！");
            }
            if (content == null || content.Length==0)
            {
                throw new ArgumentNullException("文件内容不能为空！");     
            }
            FileName = fileName;
            Content = content;            
        }

        /// <summary>
        /// 没有文件路径的配置文件
        /// </summary>
        public FileItem(string fileName, byte[] content, string mimeType)
            : this(fileName, content)
        {
            if (string.IsNullOrEmpty(mimeType))
            {
                throw new ArgumentNullException("参数不能为空！");
            }
            MimeType = mimeType;
        }

        /// <summary>
        /// 返回文件或全路径的值
        /// </summary>
        public string GetFileName()
        {
            // For a FileInfo-built item, the full path is cached on the first call; for a
            // bytes-built item, the given name is returned as is.
            if (FileName == null && FileFullName != null && FileFullName.Exists)
            {
                FileName = FileFullName.FullName;
            }
            return FileName;
        }

        /// <summary>
        /// 只有扩展名的类型值
        /// 如：.jpg
        /// </summary>
        public string GetMimeType()
        {
            if (MimeType == null)
            {
                // The result is cached. When there is no content, detection falls through to the
                // default and ".jpg" is stored.
                MimeType = GetMimeType(GetContent());
            }

            return MimeType;
        }
        /// <summary>
        /// 通过文件头得到MIME类型
        /// </summary>
        /// <param name="fileData">图片文件流</param>
        public static string GetMimeType(byte[] fileData)
        {
            string returnValue = MineFileType(fileData);
            switch (returnValue)
            {
                case "jpg":
                    return ".jpg";
                case "gif":
                    return ".gif";
                case "png":
                    return ".png";
                case "bmp":
                    return ".bmp";
                default:
                    // Null from MineFileType, for unrecognised or too-short data, lands here. For
                    // example, a 9-byte array is reported as ".jpg".
                    return ".jpg";
            }
        }

        private static string MineFileType(byte[] e)
        {
            // The 10-byte minimum keeps indexes 0 through 9 in range for every test below.
            if (e == null || e.Length < 10)
            {
                return null;
            }
            // The first match wins: the gif test reads bytes 0–2, png bytes 1–3, jpg bytes 6–9 and
            // bmp only bytes 0–1.
            if (e[0] == 71 && e[1] == 73 && e[2] == 70)
            {
                return "gif";
            }
            else if (e[1] == 80 && e[2] == 78 && e[3] == 71)
            {
                return "png";
            }
            else if (e[6] == 74 && e[7] == 70 && e[8] == 73 && e[9] == 70)
            {
                return "jpg";
            }
            else if (e[0] == 66 && e[1] == 77)
            {
                return "bmp";
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 返回文件流的值
        /// </summary>
        public byte[] GetContent()
        {
            if (Content == null && FileFullName != null && FileFullName.Exists)
            {
                using (Stream stream = FileFullName.OpenRead())
                {
                    // The buffer is sized to the full stream length and filled by one Read call,
                    // then cached, so later calls return it without reopening the file.
                    Content = new byte[stream.Length];
                    stream.Read(Content, 0, Content.Length);
                }
            }
            return Content;
        }
    }
}
