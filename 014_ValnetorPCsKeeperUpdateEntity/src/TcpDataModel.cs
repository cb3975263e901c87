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
        /// 更新服务 (008/010 names of the same end)
        /// </summary>
        UpdateService = 1,
        PCsKeeperService = 1,

        /// <summary>
        /// 远程服务器
        /// </summary>
        ClientServer = 2,

        /// <summary>
        /// 客户端升级程序
        /// </summary>
        ClientUpdate = 3,

        /// <summary>
        /// 客户端升级程序 (008/010 names)
        /// </summary>
        Client = 3,
        ClientProjects = 3,
        UpdateLogicServer = 3,

        /// <summary>
        /// 运维, 桌面程序
        /// </summary>
        ClentPCSkprert = 4,

        /// <summary>
        /// 运维, 桌面程序 (008 names)
        /// </summary>
        Server = 4,
        Daemon = 4,

        /// <summary>
        /// 更新服务发出的应答
        /// </summary>
        DataBaseService = 5,
        DBConnectServer = 5,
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
        心跳应答 = 10001,

        /// <summary>
        /// 获取服务端升级配置信息
        /// </summary>
        GetVersionNo = 10002,
        CSKEET_SRV_101_ACQ_VER_REQ = 10002,
        CheckVersion = 10002,

        /// <summary>
        /// 升级通知
        /// </summary>
        UpdateNotice = 1003,
        CSKEET_SRV_106_UPT_OR_NTUPT = 1003,
        UpdateOk = 1003,

        /// <summary>
        /// 异常上报
        /// </summary>
        ExceptionReporting = 1004,
        CSKEET_SRV_104_ER_LOG_SUBMIT = 1004,
        Exception = 1004,

        /// <summary>
        /// 端类型通知
        /// </summary>
        SeverTypeNotice = 10005,
        登录标识 = 10005,
        标识 = 10005,
        NotifyMainFormOfWakeUpEvent = 10005,

        /// <summary>
        /// 获取配置信息
        /// </summary>
        GetConfig = 10006,
        CSKEET_SRV_006_THIRD_APP_SUBMIT = 10006,
        AppConfig = 10006,

        /// <summary>
        /// 通知进程显示
        /// </summary>
        NotificationProcessDisplay = 1007,
        手动检查升级请求 = 1007,

        /// <summary>
        /// 启动程序
        /// </summary>
        StartApp = 1998,

        /// <summary>
        /// 远程升级服务器: 连接
        /// </summary>
        Connect = 1000,

        /// <summary>
        /// 文件完成
        /// </summary>
        FileCompleted = 1008,

        /// <summary>
        /// 被挤下线
        /// </summary>
        DislodgeLogin = 1009
    }
}
