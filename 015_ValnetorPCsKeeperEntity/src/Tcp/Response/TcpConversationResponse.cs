/*
 * Conversation packet from the server that adds uid and sid to the TcpBaseResponse header.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp.Response
{
    public class TcpConversationResponse : TcpBaseResponse
    {
        public string uid { get; set; }

        public string sid { get; set; }
    }
}
