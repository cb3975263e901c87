namespace Valnetor.PCsKeeper.Update.Public.Oss
{
    /// <summary>
    /// Object-store settings of the updater, loaded from Settings.xml.enc by UpdateConfigLoader.
    /// PartSize is the size in bytes of one reported download part.
    /// </summary>
    public static class OssConfig
    {
        public static string AccessKeyId;
        public static string AccessKeySecret;
        public static string BucketName;
        public static string Endpoint;
        public static string FilePrefix;
        public static int PartSize = 153600;
    }
}
