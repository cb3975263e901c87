/*
 * Process-wide server endpoints held as public static fields: the socket host and port, plus base
 * addresses for the uni, conversation, login, offline message and new platform services. They are
 * writable, so a change anywhere affects every later reader.
 */
namespace Valnetor.PCsKeeper.Entity.Config
{
    public class AppConfig
    {
        public AppConfig()
        {
        }

        public static string IP = "203.0.113.10";//测试
        public static int PORT = 8159;
        public static string UNI_APP_URL = "http://203.0.113.11:100/api/valnetor";
        public static string CONVERSATION_APP_URL = "http://203.0.113.12:5859/api/";//开发环境
        public static string AUTH_APP_URL = "http://login.example:1031/api/";
        public static string OFF_LINE_URL = "http://203.0.113.10:8126/api/im/";
        public static string NewPlatform_API_Address = "http://platform.example/";
    }
}
