namespace Valnetor.PCsKeeper.Update.Entity
{
    /// <summary>
    /// 端类型
    /// </summary>
    public enum ServerType
    {
        /// <summary>
        /// 升级服务器
        /// </summary>
        UpdateServer = 1,

        /// <summary>
        /// 远程服务器
        /// </summary>
        ClientServer = 2,

        /// <summary>
        /// 客户端升级程序
        /// </summary>
        ClientUpdate = 3,

        /// <summary>
        /// 运维, 桌面程序
        /// </summary>
        ClentPCSkprert = 4,
    }

    /// <summary>
    /// 通信接口码
    /// </summary>
    public enum TcpCode
    {
        /// <summary>
        /// 心跳
        /// </summary>
        Heartbeat = 10001,

        /// <summary>
        /// 获取服务端升级配置信息
        /// </summary>
        GetVersionNo = 10002,

        /// <summary>
        /// 升级通知
        /// </summary>
        UpdateNotice = 1003,

        /// <summary>
        /// 异常上报
        /// </summary>
        ExceptionReporting = 1004,

        /// <summary>
        /// 端类型通知
        /// </summary>
        SeverTypeNotice = 10005,

        /// <summary>
        /// 获取配置信息
        /// </summary>
        GetConfig = 10006,

        /// <summary>
        /// 通知进程显示
        /// </summary>
        NotificationProcessDisplay = 1007,

        /// <summary>
        /// 启动程序
        /// </summary>
        StartApp = 1998
    }
}
