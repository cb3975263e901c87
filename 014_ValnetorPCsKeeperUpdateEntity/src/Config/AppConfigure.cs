/*
 * Plain settings object that groups a server address and port, several service URLs, and
 * object-storage settings such as bucket, endpoint, access key pair, path prefix and part size. It
 * has no validation or logic, so whoever loads it must assign every value.
 */
namespace Valnetor.PCsKeeper.Update.Entity.Config
{
    public class AppConfigure
    {
        public string IP
        {
            get;
            set;
        }

        /// <summary>
        /// Not range-checked, so any int, including 0 or a negative number, is accepted.
        /// </summary>
        public int Port
        {
            get;
            set;
        }

        public string UNI_APP_URL
        {
            get;
            set;
        }

        public string CONVERSATION_APP_URL
        {
            get;
            set;
        }

        public string AUTH_APP_URL
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置 [文件]上传到阿里的域名。
        /// </summary>
        public string FILE_UPLOAD_APP_URL
        {
            get;
            set;
        }

        /// <summary>
        /// 抵押合同,将服务端签名的合同 存储到阿里云 URL  ,请求方式POST
        /// </summary>
        public string OFF_LINE_URL
        {
            get;
            set;
        }

        /// <summary>
        /// 容器名称bucketName必填
        /// </summary>
        public string BucketName
        {
            get;
            set;
        }

        /// <summary>
        /// Endpoint（地域节点）必填
        /// </summary>
        public string Endpoint
        {
            get;
            set;
        }

        /// <summary>
        /// accessKeyId
        /// </summary>
        public string AccessKeyId
        {
            get;
            set;
        }

        /// <summary>
        /// accessKeySecret 
        /// </summary>
        public string AccessKeySecret
        {
            get;
            set;
        }

        /// <summary>
        /// 集团文件路径
        /// </summary>
        public string FilePrefix
        {
            get;
            set;
        }

        /// <summary>
        /// 文件上传到阿里云的大小
        /// </summary>
        public int PartSize
        {
            // No unit or lower bound is applied here, so it can be left at 0.
            get;
            set;
        }

        /// <summary>
        /// Sets nothing, so every string stays null and both ints stay 0 until a caller fills them.
        /// </summary>
        public AppConfigure()
        {
        }
    }
}
