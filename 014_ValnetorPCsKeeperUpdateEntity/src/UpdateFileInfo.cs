/*
 * Describes one downloadable file: where it is located, how large it is, a numeric id and one
 * flag. The properties are bare get/set over fields, and the constructor gives only the strings a
 * starting value.
 */
namespace Valnetor.PCsKeeper.Update.Entity
{
    public class UpdateFileInfo
    {
        private string relativePath;
        private string fileName;
        private int fileSize;
        private string httpUrl;
        private int id;
        private string ossPath;
        private bool isUp;

        public string RelativePath

        {
            
            get { return relativePath; }
            
            set { relativePath = value; }
        }

        public string FileName

        {
            
            get { return fileName; }
            
            set { fileName = value; }
        }

        /// <summary>
        /// An int, so the largest size it can hold is 2,147,483,647. Assigning a long beyond that
        /// needs an explicit cast, which silently wraps in an unchecked context.
        /// </summary>
        public int FileSize

        {
            
            get { return fileSize; }
            
            set { fileSize = value; }
        }

        public string HttpUrl

        {
            
            get { return httpUrl; }
            
            set { httpUrl = value; }
        }

        /// <summary>
        /// Starts at 0, so a zero here cannot be told apart from an ID that was never assigned.
        /// </summary>
        public int ID

        {
            
            get { return id; }
            
            set { id = value; }
        }

        public string OssPath

        {
            
            get { return ossPath; }
            
            set { ossPath = value; }
        }

        /// <summary>
        /// Defaults to false on a new instance.
        /// </summary>
        public bool IsUp

        {
            
            get { return isUp; }
            
            set { isUp = value; }
        }

        /// <summary>
        /// The four strings become empty. FileSize and ID keep their default 0, and IsUp keeps
        /// false.
        /// </summary>
        public UpdateFileInfo()
        {
            relativePath = string.Empty;
            fileName = string.Empty;
            httpUrl = string.Empty;
            ossPath = string.Empty;
        }
    }
}
