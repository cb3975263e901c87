/*
 * Plain description of one file in an update: its path relative to the install, name, size,
 * download address and whether it has been updated. The string properties default to empty rather
 * than null.
 */
namespace Valnetor.PCsKeeper.Logic.Update
{
    /// <summary>
    /// 更新文件
    /// </summary>
    public class UpdateFileInfo
    {
        /// <summary>
        /// ID has no initializer and stays 0 until set.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 相对路径
        /// </summary>
        public string RelativePath { get; set; } = string.Empty;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// 文件大小
        /// </summary>
        public int FileSize { get; set; } = 0;
        /// <summary>
        /// 下载地址
        /// </summary>
        public string HttpUrl { get; set; } = string.Empty;
        /// <summary>
        /// 文件真实路径
        /// </summary>
        public string OssPath { get; set; } = string.Empty;
        
        /// <summary>
        /// 文件是否更新
        /// </summary>
        public bool IsUp { get; set; } = false;
    }
}
