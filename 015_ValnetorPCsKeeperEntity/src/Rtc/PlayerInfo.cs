/*
 * Codes that a live-video player reports, each tied to readable text through DescriptionAttribute.
 * Errors are negative, events run 2001–2009, and warnings run 2101–2108 and 3001–3004. The text is
 * read by reflection on the member named by the value. A code with no member formats as its bare
 * number, so that lookup finds no field.
 */
using System.ComponentModel;

namespace Valnetor.PCsKeeper.Entity.Rtc
{
    public enum PlayerInfo
    {
        /// <summary>
        /// Playback events: the descriptions trace connection (2001), pulling the stream (2002),
        /// the first frame (2003) and the start of play (2004).
        /// </summary>
        [Description("已经连接服务器")]
        PLAY_EVT_CONNECT_SUCC = 2001,
        [Description("已经连接服务器，开始拉流")]
        PLAY_EVT_RTMP_STREAM_BEGIN = 2002,
        [Description("渲染首个视频数据包(IDR)")]
        PLAY_EVT_RCV_FIRST_I_FRAME = 2003,
        [Description("视频播放开始(IDR)")]
        PLAY_EVT_PLAY_BEGIN = 2004,
        [Description("视频播放进度")]
        PLAY_EVT_PLAY_PROGRESS = 2005,
        [Description("视频播放结束")]
        PLAY_EVT_PLAY_END = 2006,
        [Description("视频播放loading")]
        PLAY_EVT_PLAY_LOADING = 2007,
        [Description("解码器启动")]
        PLAY_EVT_START_VIDEO_DECODER = 2008,
        [Description("视频分辨率改变")]
        PLAY_EVT_CHANGE_RESOLUTION = 2009,


        //错误
        [Description("网络断连，且重试亦不能恢复，将导致播放失败")]
        PLAY_ERR_NET_DISCONNECT = -2301,
        /// <summary>
        /// Only these two error codes are negative, and both descriptions say playback then fails.
        /// </summary>
        [Description("获取加速拉流地址失败，会导致播放失败")]
        PLAY_ERR_GET_RTMP_ACC_URL_FAIL = -2302,

        //告警
        [Description("当前视频帧解码失败")]
        PLAY_WARNING_VIDEO_DECODE_FAIL = 2101,
        [Description("当前音频帧解码失败")]
        PLAY_WARNING_AUDIO_DECODE_FAIL = 2102,
        [Description("网络断连, 已启动自动重连 (自动重连连续失败超过三次会放弃)")]
        PLAY_WARNING_RECONNECT = 2103,
        [Description("网络来包不稳：可能是下行带宽不足，或由于主播端出流不均匀")]
        PLAY_WARNING_RECV_DATA_LAG = 2104,
        [Description("当前视频播放出现卡顿（用户直观感受）")]
        PLAY_WARNING_VIDEO_PLAY_LAG = 2105,
        [Description("硬解启动失败，采用软解（暂不支持）")]
        PLAY_WARNING_HW_ACCELERATION_FAIL = 2106,
        [Description("当前视频帧不连续，可能丢帧")]
        PLAY_WARNING_VIDEO_DISCONTINUITY = 2107,
        [Description("当前流硬解第一个I帧失败，SDK自动切软解")]
        PLAY_WARNING_FIRST_IDR_HW_DECODE_FAIL = 2108,

        /// <summary>
        /// Codes 3001–3004 reuse the numbers of PusherInfo's RTMP warnings, so the enum an integer
        /// is cast to decides which member it names.
        /// </summary>
        [Description("RTMP -DNS解析失败")]
        PLAY_WARNING_DNS_FAIL = 3001,
        [Description("RTMP服务器连接失败")]
        PLAY_WARNING_SEVER_CONN_FAIL = 3002,
        [Description("RTMP服务器握手失败")]
        PLAY_WARNING_SHAKE_FAIL = 3003,
        [Description("RTMP服务器主动断开")]
        PLAY_WARNING_SERVER_DISCONNECT = 3004,
    }
}
