/*
 * The object store settings, copied from the pushed AppConfigure by Config.SetConfig.
 */
namespace Valnetor.PCsKeeper.Public.Helper
{
    public static class OssConfig
    {
        public static string ACCESS_KEY_ID;
        public static string ACCESS_KEY_SECRET;
        public static string BUCKET_NAME;
        /// <summary>The store's address with its scheme, e.g. http://127.0.0.1:18127.</summary>
        public static string END_POINT;
        public static string FILE_PREFIX;
        public static int PART_SIZE = 153600;
    }
}
