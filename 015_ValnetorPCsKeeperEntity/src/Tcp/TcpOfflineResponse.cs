/*
 * Offline reply carrying only id, pubkey and token; it does not extend TcpBaseResponse.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpOfflineResponse
    {
        public string id { get; set; }

        public string pubkey { get; set; }

        public string token { get; set; }
    }
}
