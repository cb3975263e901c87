/*
 * Collects the client's connection settings in one object whose property initialisers supply the
 * defaults: a socket host and port, base addresses for several HTTP services, an object-storage
 * bucket, endpoint and credential pair, an upload key prefix and the part size for large uploads.
 * Every property has a public setter, so a default holds only until some caller overwrites it.
 */
namespace Valnetor.PCsKeeper.Entity
{
    /// <summary>
    /// PartSize is 1024 * 150 = 153,600 bytes. At that size a 1,048,576-byte file needs seven
    /// parts: six full ones and a last of 126,976 bytes.
    /// </summary>
    public class AppConfigure
    {
        /// <summary>
        /// IP
        /// </summary>
        public string IP { get; set; }="203.0.113.10";
        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get; set; } = 8159;

        /// <summary>
        /// 联系人 会话 在线离线 聊天记录、用户建议接口访问地址
        /// </summary>
        public string UNI_APP_URL { get; set; } = "http://203.0.113.11:100/api/valnetor";//预上线Url


        /// <summary>
        /// 登录接口访问地址
        /// </summary>
        public string AUTH_APP_URL { get; set; } = "http://login.example:1031/api/";

        /// <summary>
        /// 文件上传接口访问地址
        /// </summary>
        public string FILE_UPLOAD_APP_URL { get; set; } = "http://192.168.99.29:8020/api/FileUploadOss/";
        /// <summary>
        /// 离线同步接口地址
        /// </summary>
        public string OFF_LINE_URL { get; set; } = "http://203.0.113.10:8126/api/im/";
        /// <summary>
        /// 会话接口访问地址
        /// </summary>
        public string CONVERSATION_APP_URL { get; set; } = "http://203.0.113.12:5859/api/valnetor";
        /// <summary>
        /// 用户信息接口访问地址
        /// </summary>
        public string HR_URL { get; set; } = "http://192.168.99.29:8300/api/hrs/";
        /// <summary>
        /// 阿里Oss存储bucket名称
        /// </summary>
        public string BucketName { get; set; } = "valnetor-im-bucket";
        /// <summary>
        /// 域名
        /// </summary>
        public string Endpoint { get; set; } = "oss-cn-shenzhen.aliyuncs.com";
        /// <summary>
        ///访问Id
        /// </summary>
        public string AccessKeyId { get; set; } = "YOUR_ACCESS_KEY_ID";
        /// <summary>
        /// 访问秘钥
        /// </summary>
        public string AccessKeySecret { get; set; } = "YOUR_ACCESS_KEY_SECRET";
        /// <summary>
        /// 文件上传Oss前缀
        /// </summary>
        public string FilePrefix { get; set; } = "SCC/SkeeperPc/";
        /// <summary>
        /// 上传大文件分块数据块大小
        /// </summary>
        public int PartSize { get; set; } = 1024 * 150;
    }
}
