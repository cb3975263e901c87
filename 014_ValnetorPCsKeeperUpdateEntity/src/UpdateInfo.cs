/*
 * Holds one update description as a plain data object with no logic of its own. The constructor
 * sets both version strings to empty and the file list to a new empty list, so a new instance can
 * be read without null checks.
 */
namespace Valnetor.PCsKeeper.Update.Entity
{
    public class UpdateInfo
    {
        /// <summary>
        /// 档案列表
        /// </summary>
        public System.Collections.Generic.List<UpdateFileInfo> FileList
        {
            get;
            set;
        }

        /// <summary>
        /// 版本介绍信息
        /// </summary>
        public string VersionInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 版本编号
        /// </summary>
        public string VersionNo
        {
            get;
            set;
        }

        /// <summary>
        /// Has no default in the constructor, so it starts as false until a caller sets it.
        /// </summary>
        public bool IsCompulsoryEscalation
        {
            get;
            set;
        }

        public UpdateInfo()
        {
            VersionNo = string.Empty;
            VersionInfo = string.Empty;
            FileList = new System.Collections.Generic.List<UpdateFileInfo>();
        }
    }
}
