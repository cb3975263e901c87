/*
 * Reminder push that carries only type on top of the TcpBaseResponse header.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp.Response
{
    public class TcpRemindResponse : TcpBaseResponse
    {
        public string type { get; set; }
    }
}
