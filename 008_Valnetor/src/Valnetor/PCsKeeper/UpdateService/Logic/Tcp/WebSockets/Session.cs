/*
 * Holds one connected socket with its receive buffer, remote address and a web flag.
 */
using System.Net.Sockets;

namespace Valnetor.PCsKeeper.UpdateService.Logic.Tcp.WebSockets
{
    public class Session
    {
        public Socket SockeClient { get; set; }

        public byte[] buffer { get; set; }

        public string IP { get; set; }

        public bool isWeb { get; set; }
    }
}
