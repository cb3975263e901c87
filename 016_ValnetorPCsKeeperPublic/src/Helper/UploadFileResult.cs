namespace Valnetor.PCsKeeper.Public.Helper
{
    /// <summary>Progress of one object transfer: parts done of all parts, the local file and the object's URL.</summary>
    public class UploadFileResult
    {
        public string Id { get; set; }
        public string LocalFilePath { get; set; }
        public string OssFilePath { get; set; }
        public int CompletedParts { get; set; }
        public int TotalParts { get; set; }
        public bool IsCompleted { get; set; }
    }
}
