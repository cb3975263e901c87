/*
 * TCP server of the update channel: accepts up to the given number of clients, keeps one
 * AsyncUserToken each in m_clients, raises ReceiveClientData per framed message and
 * ClientNumberChange(+1 / -1) when a client comes or goes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Valnetor.PCsKeeper.SignalCommunication.Server
{
    /// <summary>
    /// Init must run before Start: it creates m_clients, which the accept loop, Stop and both
    /// SendMessage methods use.
    /// </summary>
    public class SocketManager
    {
        public delegate void OnClientNumberChange(int num, AsyncUserToken token);

        public delegate void OnReceiveData(AsyncUserToken token, byte[] buff);

        public event OnClientNumberChange ClientNumberChange;

        public event OnReceiveData ReceiveClientData;

        /// <summary>
        /// Adds, removes and broadcast snapshots lock on the list itself.
        /// </summary>
        public List<AsyncUserToken> m_clients;

        /// <summary>
        /// Serves as both the listen backlog and the cap on connected clients.
        /// </summary>
        private readonly int m_maxConnectNum;
        private readonly int m_receiveBufferSize;
        private Socket listenSocket;

        public SocketManager(int numConnections, int receiveBufferSize)
        {
            m_maxConnectNum = numConnections;
            m_receiveBufferSize = receiveBufferSize;
        }

        public void Init()
        {
            m_clients = new List<AsyncUserToken>(m_maxConnectNum);
        }

        public void Start(IPEndPoint localEndPoint)
        {
            listenSocket = new Socket(localEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            listenSocket.Bind(localEndPoint);
            listenSocket.Listen(m_maxConnectNum);
            // The loop keeps the socket it was started with even if listenSocket later changes.
            Socket listener = listenSocket;
            new Thread(() => AcceptLoop(listener)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            // Closing the listener makes Accept throw, which ends the accept loop.
            if (listenSocket != null) listenSocket.Close();
            // A copy is walked because each closed client's reader removes it from the list.
            foreach (AsyncUserToken token in m_clients.ToArray())
            {
                CloseClient(token);
            }
        }

        /// <summary>
        /// Shutdown errors are ignored; the token leaves m_clients and ClientNumberChange(-1) fires
        /// later, from the reader's close callback.
        /// </summary>
        public void CloseClient(AsyncUserToken token)
        {
            try { token.Socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
            token.Socket.Close();
        }

        public bool SendMessage(AsyncUserToken token, byte[] message)
        {
            try
            {
                // Locking on the token keeps frames sent to one client by several threads from
                // interleaving.
                lock (token)
                {
                    token.Socket.Send(FrameReader.Pack(message));
                }
                return true;
            }
            catch (Exception)
            {
                // A send failure only returns false; the client stays in the list until its reader
                // ends.
                return false;
            }
        }

        public void SendMessage(byte[] message)
        {
            AsyncUserToken[] clients;
            // The copy is taken under the lock and sent outside it, so a slow client doesn't hold
            // up adds and removes; each send's result is ignored.
            lock (m_clients) clients = m_clients.ToArray();
            foreach (AsyncUserToken token in clients)
            {
                SendMessage(token, message);
            }
        }

        private void AcceptLoop(Socket listener)
        {
            while (true)
            {
                Socket socket;
                try { socket = listener.Accept(); }
                catch (Exception) { return; }
                // Past the cap the new connection is closed at once, with no token and no event.
                if (m_clients.Count >= m_maxConnectNum)
                {
                    socket.Close();
                    continue;
                }
                var token = new AsyncUserToken { Socket = socket, Remote = socket.RemoteEndPoint };
                lock (m_clients) m_clients.Add(token);
                // Raised before reading starts, so handlers know the client before its first
                // message arrives.
                ClientNumberChange?.Invoke(1, token);
                new FrameReader(socket, m_receiveBufferSize, data => ReceiveClientData?.Invoke(token, data), () =>
                {
                    lock (m_clients) m_clients.Remove(token);
                    socket.Close();
                    ClientNumberChange?.Invoke(-1, token);
                }).Start();
            }
        }
    }
}
