/*
 * Plain data holder for a version string, its description text and two flags: one saying whether
 * an update applies and one saying whether it is compulsory. Each property just reads or writes
 * its private field.
 */
namespace Valnetor.PCsKeeper.Update.Entity
{
    public class ClientUpdateInfo
    {
        private string versionNo;
        private string versionInfo;
        private bool isCompulsoryEscalation;
        private bool isUpdate;

        public string VersionNo

        {
            
            get { return versionNo; }
            
            set { versionNo = value; }
        }

        public string VersionInfo

        {
            
            get { return versionInfo; }
            
            set { versionInfo = value; }
        }

        public bool IsCompulsoryEscalation

        {
            
            get { return isCompulsoryEscalation; }
            
            set { isCompulsoryEscalation = value; }
        }

        public bool IsUpdate

        {
            
            get { return isUpdate; }
            
            set { isUpdate = value; }
        }

        /// <summary>
        /// Only the two strings are set, to empty, so they read as empty rather than null. Both
        /// flags stay at their default false until a caller sets them.
        /// </summary>
        public ClientUpdateInfo()
        {
            versionNo = string.Empty;
            versionInfo = string.Empty;
        }
    }
}
