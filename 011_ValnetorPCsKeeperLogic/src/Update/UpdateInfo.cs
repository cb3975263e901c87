using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Logic.Update
{
    /// <summary>
    /// 更新版本
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string VersionNo { get; set; } = string.Empty;
        /// <summary>
        /// 更新文件列表
        /// </summary>
        public List<UpdateFileInfo> FileList = new List<UpdateFileInfo>();
    }
}
