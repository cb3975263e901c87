/*
 * TCP client of the update channel, used by Request: connects, sends framed messages and raises
 * ServerDataHandler per received message and ServerStopEvent when the server ends the link.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Valnetor.PCsKeeper.SignalCommunication.Client
{
    public class SocketManager : IDisposable
    {
        public delegate void OnServerDataReceived(byte[] buff);

        public delegate void OnServerStop();

        public event OnServerDataReceived ServerDataHandler;

        public event OnServerStop ServerStopEvent;

        private readonly string _ip;
        private readonly int _port;
        private Socket _socket;
        /// <summary>
        /// Volatile because the receive callback reads it on another thread; true after our own
        /// Disconnect or a failed Connect.
        /// </summary>
        private volatile bool _closed;

        public SocketManager(string ip, int port)
        {
            _ip = ip;
            _port = port;
        }

        public bool Connected
        {
            get { return _socket != null && _socket.Connected && !_closed; }
        }

        public SocketError Connect()
        {
            try
            {
                // Only the first resolved address is tried; a literal IP string resolves to
                // itself.
                IPAddress address = Dns.GetHostAddresses(_ip)[0];
                _socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                _socket.Connect(new IPEndPoint(address, _port));
            }
            catch (SocketException ex)
            {
                // Socket errors come back as the return value, not as an exception.
                _closed = true;
                return ex.SocketErrorCode;
            }
            // Receiving starts only after a successful connect, with a 102400-byte buffer; each
            // whole message goes to ServerDataHandler on a socket I/O thread.
            new FrameReader(_socket, 1024 * 100, data => ServerDataHandler?.Invoke(data), () =>
            {
                // The flag is read before it is set, so ServerStopEvent fires only when the server
                // or network ended the link, not after Disconnect.
                bool ownClose = _closed;
                _closed = true;
                if (!ownClose) ServerStopEvent?.Invoke();
            }).Start();
            return SocketError.Success;
        }

        public void Send(byte[] buff)
        {
            // The lock keeps frames from two sending threads from interleaving on the socket.
            lock (this)
            {
                _socket.Send(FrameReader.Pack(buff));
            }
        }

        public void Disconnect()
        {
            _closed = true;
            try { _socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
        }

        public void Dispose()
        {
            if (_socket != null) _socket.Close();
        }
    }
}
