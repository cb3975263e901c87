/*
 * Instance form of the server settings, each with an initializer so a new object is usable before
 * any value is loaded. It adds a file upload address, a second login address, and object storage
 * settings: bucket, endpoint, access credentials, a key prefix and the part size. Its values are
 * separate from AppConfig's static fields, so changing one does not change the other. PartSize
 * 153600 is 150 × 1024 bytes; split by it, a 1048576-byte file gives 6 full parts and a last part
 * of 126976 bytes.
 */
namespace Valnetor.PCsKeeper.Entity.Config
{
    /// <summary>
    /// Unlike AppConfig these are instance properties, so each object holds its own copy.
    /// </summary>
    public class AppConfigure
    {
        /// <summary>
        /// IP
        /// </summary>
        public string IP { get; set; } = "203.0.113.10";

        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get; set; } = 8159;

        /// <summary>
        /// Uni接口Url
        /// </summary>
        public string UNI_APP_URL { get; set; } = "http://203.0.113.11:100/api/valnetor";

        /// <summary>
        /// 登录用户基础认证API
        /// </summary>
        public string AUTH_APP_URL { get; set; } = "http://login.example:1031/api/";

        /// <summary>
        /// 文件上传API
        /// </summary>
        public string FILE_UPLOAD_APP_URL { get; set; } = "http://192.168.99.29:8020/api/FileUploadOss/";

        /// <summary>
        /// 离线Url
        /// </summary>
        public string OFF_LINE_URL { get; set; } = "http://203.0.113.10:8126/api/im/";

        /// <summary>
        /// 后台管理系统Url
        /// </summary>
        public string CONVERSATION_APP_URL { get; set; } = "http://203.0.113.12:5859/api/valnetor";

        /// <summary>
        /// 新系统API
        /// </summary>
        public string NewPlatform_API_Address { get; set; } = "http://192.168.99.29:8200/";

        /// <summary>
        /// 接口系统Url
        /// </summary>
        public string Old_AUTH_APP_URL { get; set; } = "http://login.example:1031/api/";

        /// <summary>
        /// 出口名
        /// </summary>
        public string BucketName { get; set; } = "valnetor-im-bucket";

        /// <summary>
        /// 内网上行带宽
        /// </summary>
        public string Endpoint { get; set; } = "oss-cn-shenzhen.aliyuncs.com";

        /// <summary>
        /// 访问服务器ID
        /// </summary>
        public string AccessKeyId { get; set; } = "YOUR_ACCESS_KEY_ID";

        /// <summary>
        /// 访问服务器key
        /// </summary>
        public string AccessKeySecret { get; set; } = "YOUR_ACCESS_KEY_SECRET";

        /// <summary>
        /// 文件前缀
        /// </summary>
        public string FilePrefix { get; set; } = "SCC/SkeeperPc/";

        /// <summary>
        /// 分段传输-片段大小 0.15M
        /// </summary>
        public int PartSize { get; set; } = 153600;
    }
}
