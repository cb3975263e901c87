/*
 * Conversation request with uid, sid and a string code in the body, plus a fresh id.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp.Request
{
    public class TcpConversationRequest : TcpId
    {
        public string uid { get; set; }

        public string sid { get; set; }

        public string code { get; set; }
    }
}
