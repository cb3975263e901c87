/*
 * One-to-one message sent by the client: sender uid, nick and avatar, receiver to, tnick and
 * tavatar, and msg, whose meaning depends on type. shareurl is filled for share messages, and
 * length is the voice duration in milliseconds kept as text. data carries extra JSON whose ext
 * object has addBuddy, deleteBuddy and blockBuddy flags, acted on for message types 1014 to 1016.
 * proxyid is set only when sending for another account. The id from TcpId is the local message key
 * and the confirmation id.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpSingleChatRequest: TcpId
    {
        /// <summary>
        /// 代理人(在代理发送时使用)
        /// </summary>
        public string proxyid { get; set; }  
        /// <summary>
        /// 发送者账号 uid
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 发送者名称 nick
        /// </summary>
        public string nick { get; set; }
        /// <summary>
        /// 发送者头像 avatar
        /// </summary>
        public string avatar { get; set; }
        /// <summary>
        /// 接收者账号 to
        /// </summary>
        public string to { get; set; }
        /// <summary>
        /// 接收者名称 tnick
        /// </summary>
        public string tnick { get; set; }
        /// <summary>
        /// 接收者头像 tavatar
        /// </summary>
        public string tavatar { get; set; }
        /// <summary>
        /// 消息类型 type 如:image = 1
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 分享内容URL shareurl 值 如 type = 8 分享类型 则 shareurl = {url}
        /// </summary>
        public string shareurl { get; set; }
        /// <summary>
        /// 语音时长 length 单位:毫秒
        /// </summary>
        public string length { get; set; }
        /// <summary>
        /// 消息内容 msg 值 依据type 有区别 如 type = 1 则有
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 备用字段 data 发送接收伙伴动态 JSON格式
        /// ""ext"":{""addBuddy"":true,""deleteBuddy"":true,""blockBuddy"":true}}
        /// MsgType = 1014 MsgType = 1015 MsgType = 1016 时 执行 Ext 中定义的操作
        /// </summary>
        public string data { get; set; }
    }
}
