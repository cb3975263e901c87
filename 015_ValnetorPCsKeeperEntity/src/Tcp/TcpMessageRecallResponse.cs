/*
 * Server packet for a recalled message, with sender uid and receiver to on top of the
 * TcpBaseResponse header; stime is a long, as in the single chat reply.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpMessageRecallResponse : TcpBaseResponse
    {
        public string data { get; set; }

        public int istips { get; set; }

        public string length { get; set; }

        public int members { get; set; }

        public string notice { get; set; }

        public long stime { get; set; }

        public string to { get; set; }

        public string uid { get; set; }
    }
}
