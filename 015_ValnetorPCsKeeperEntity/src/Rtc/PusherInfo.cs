/*
 * Codes that a live-video pusher reports while capturing, encoding and sending, each with readable
 * text in DescriptionAttribute. Fatal errors run from -1301 to -1308, warnings are 1101–1106 and
 * 3001–3005, and events are 1001–1011. Within the positive codes the hundreds part picks the
 * group: 1006 / 100 = 10 is an event, 1106 / 100 = 11 a warning, and 3001 / 100 = 30 a connection
 * warning.
 */
using System.ComponentModel;

namespace Valnetor.PCsKeeper.Entity.Rtc
{
    public enum PusherInfo
    {
        /// <summary>
        /// The errors cover failures to open or encode camera and microphone input, unsupported
        /// formats, a lost network and a busy camera.
        /// </summary>
        [Description("打开摄像头失败")]
        PUSH_ERR_OPEN_CAMERA_FAIL = -1301,
        [Description("打开麦克风失败")]
        PUSH_ERR_OPEN_MIC_FAIL = -1302,
        [Description("视频编码失败")]
        PUSH_ERR_VIDEO_ENCODE_FAIL = -1303,
        [Description("音频编码失败")]
        PUSH_ERR_AUDIO_ENCODE_FAIL = -1304,
        [Description("不支持的视频分辨率")]
        PUSH_ERR_UNSUPPORTED_RESOLUTION = -1305,
        [Description("不支持的音频采样率")]
        PUSH_ERR_UNSUPPORTED_SAMPLERATE = -1306,
        [Description("网络断连,且经多次重连抢救无效,可以放弃治疗,更多重试请自行重启推流")]
        PUSH_ERR_NET_DISCONNECT = -1307,
        [Description("摄像头正在被占用中，可尝试打开其他摄像头")]
        PUSH_ERR_CAMERA_OCCUPY = -1308,
        ////////////////////////////////////////////////////////////////////////////////
        //
        //                      warning 错误码
        //
        ////////////////////////////////////////////////////////////////////////////////
        //MTA:推流优化* 网络状况
        [Description("网络状况不佳：上行带宽太小，上传数据受阻")]
        PUSH_WARNING_NET_BUSY = 1101,             // 网络状况不佳：上行带宽太小，上传数据受阻
        /// <summary>
        /// Same text as the player's reconnect warning: automatic reconnection is dropped after
        /// more than three failures in a row.
        /// </summary>
        [Description("网络断连, 已启动自动重连 (自动重连连续失败超过三次会放弃)")]
        PUSH_WARNING_RECONNECT = 1102,            // 网络断连, 已启动自动重连 (自动重连连续失败超过三次会放弃)
        //MTA:推流优化* U2800M2系列手机硬编码启动失败问题
        [Description("硬编码启动失败，采用软编码")]
        PUSH_WARNING_HW_ACCELERATION_FAIL = 1103, // 硬编码启动失败，采用软编码
        [Description("视频编码失败,非致命错,内部会重启编码器")]
        PUSH_WARNING_VIDEO_ENCODE_FAIL = 1104,    // 视频编码失败,非致命错,内部会重启编码器
        [Description("推流关键参数的设定值无效")]
        PUSH_WARNING_BEAUTYSURFACE_VIEW_INIT_FAIL = 1105, //推流关键参数的设定值无效
        [Description("视频编码码率异常，警告")]
        PUSH_WARNING_VIDEO_ENCODE_BITRATE_OVERFLOW = 1106, // 视频编码码率异常，警告
        /// <summary>
        /// Codes 3001–3003 start a retry; 3004 asks instead for a check of the push address.
        /// </summary>
        [Description("RTMP -DNS解析失败 （会触发重试流程）")]
        PUSH_WARNING_DNS_FAIL = 3001,           // DNS解析失败 （会触发重试流程）
        [Description("RTMP服务器连接失败 （会触发重试流程）")]
        PUSH_WARNING_SEVER_CONN_FAIL = 3002,    // 服务器连接失败 （会触发重试流程）
        [Description("RTMP服务器握手失败 （会触发重试流程）")]
        PUSH_WARNING_SHAKE_FAIL = 3003,         // 与服务器握手失败 （会触发重试流程）
        [Description("RTMP服务器主动断开，请检查推流地址的合法性或防盗链有效期")]
        PUSH_WARNING_SERVER_DISCONNECT = 3004,  // 服务器主动断开，请检查推流地址的合法性或防盗链有效期
        /// <summary>
        /// Per its text, 30 seconds without sending data make the connection close.
        /// </summary>
        [Description("超过30s没有数据发送，主动断开连接")]
        PUSH_WARNING_SERVER_NO_DATA = 3005,     // 超过30s没有数据发送，主动断开连接

        //事件
        [Description("已经连接推流服务器")]
        PUSH_EVT_CONNECT_SUCC = 1001,             // 已经连接推流服务器
        /// <summary>
        /// Per the texts, 1001 reports the server connection and 1002 the completed handshake, when
        /// pushing starts.
        /// </summary>
        [Description("已经与服务器握手完毕,开始推流")]
        PUSH_EVT_PUSH_BEGIN = 1002,               // 已经与服务器握手完毕,开始推流
        [Description("打开摄像头成功")]
        PUSH_EVT_OPEN_CAMERA_SUCC = 1003,         // 打开摄像头成功
        [Description("推流动态调整分辨率")]
        PUSH_EVT_CHANGE_RESOLUTION = 1005,        // 推流动态调整分辨率
        [Description("推流动态调整码率")]
        PUSH_EVT_CHANGE_BITRATE = 1006,           // 推流动态调整码率
        [Description("首帧画面采集完成")]
        PUSH_EVT_FIRST_FRAME_AVAILABLE = 1007,    // 首帧画面采集完成
        [Description("编码器启动")]
        PUSH_EVT_START_VIDEO_ENCODER = 1008,      // 编码器启动
        /// <summary>
        /// Codes 1009 and 1010 track an external camera leaving and coming back.
        /// </summary>
        [Description("摄像头设备已被移出")]
        PUSH_EVT_CAMERA_REMOVED = 1009,              //外置摄像头设备已被移出
        [Description("摄像头设备重新可用")]
        PUSH_EVT_CAMERA_AVAILABLE = 1010,              //外置摄像头设备重新可用
        [Description("关闭摄像头完成")]
        PUSH_EVT_CAMERA_CLOSED = 1011,                  //关闭摄像头完成
    }
}
