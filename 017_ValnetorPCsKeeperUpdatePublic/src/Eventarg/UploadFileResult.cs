namespace Valnetor.PCsKeeper.Update.Public.Eventarg
{
    /// <summary>Progress of one object transfer: parts done of all parts, and the local file.</summary>
    public class UploadFileResult
    {
        public string Id { get; set; }
        public int CompletedParts { get; set; }
        public int TotalParts { get; set; }
        public string LocalFilePath { get; set; }
    }
}
