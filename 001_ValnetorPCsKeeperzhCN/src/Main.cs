/*
 * Top-level texts: error kinds whose Description attributes carry Chinese messages, and the window
 * title and connection-failure messages that Main's constructor sets.
 */
using System.ComponentModel;

namespace Valnetor.PCsKeeper.zh_CN
{
    /// <summary>
    /// Values take ordinals 0 to 7 in declaration order, so inserting a member shifts every later
    /// one; each message is read from DescriptionAttribute by reflection.
    /// </summary>
    public enum ErrorEnum
    {
        [Description("TCP通讯消息错误")]
        TcpError,

        [Description("远程服务器断开")]
        ServerClosed,

        [Description("获取组织结构错误,或未完成初始化")]
        GetOrgError,

        [Description("Tcp接收数据Json转换错误")]
        TcpJsonError,

        [Description("执行远程数据出错")]
        ApiConversationsError,

        [Description("当前没有网络")]
        Nonetwork,

        [Description("提醒声音文件不存在,不能正常声音提醒")]
        NotSoundFileExists,

        [Description("客户端后台通信服务断开,一分钟后重新连接")]
        ServiceExit,
    }

    /// <summary>
    /// 主程序语言
    /// </summary>
    public class Main
    {
        public string Text { get; set; }
        public string TCPLoadError { get; set; }
        public string TcpServerClosed { get; set; }

        public Main()
        {
            Text = "K信客户端";
            TCPLoadError = "连接远程通信服务器错误，或者身份认证失败";
            TcpServerClosed = "远程通信服务器断开连接";
        }
    }
}
