/*
 * Server reply for an operation on a group, with group id, name, avatar, member count and notice
 * on top of the TcpBaseResponse header. Unlike TcpGroupChatResponse it has no msg, so any text
 * arrives in data or notice.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpGroupOperateResponse : TcpBaseResponse
    {
        public string data { get; set; }

        public string gavatar { get; set; }
 
        public string gid { get; set; }
 
        public string gname { get; set; }
        /// <summary>
        /// 区分是/否为提示信息
        /// </summary>
        public int istips { get; set; }

        public string length { get; set; }
 
        public int members { get; set; }
 
        public string notice { get; set; }

        public long stime { get; set; }

        public string uid { get; set; }
    }
}
