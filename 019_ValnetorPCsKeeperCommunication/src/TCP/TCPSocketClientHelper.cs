/*
 * The chat connection to the IM server at Entity.Config.AppConfig.IP:PORT. Each message, both
 * ways, is a 4-byte little-endian length followed by that many bytes of UTF-8 JSON. A background
 * thread reads the frames and hands each payload to OnReceiveData (a handler's exception is logged); when the server ends the link
 * OnServerClosed is raised (not after our own Disconnect).
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Entity.Config;
using Valnetor.PCsKeeper.Public;

namespace Valnetor.PCsKeeper.Communication.TCP
{
    public class TCPSocketClientHelper
    {
        public delegate void ReceiveData(byte[] message);

        public delegate void ServerClosed();

        public event ReceiveData OnReceiveData;

        public event ServerClosed OnServerClosed;

        private TcpClient _client;
        private NetworkStream _stream;
        private volatile bool _closing;
        private readonly object _sendLock = new object();

        /// <summary>Connects and starts reading; false if the server can't be reached.</summary>
        public bool Start()
        {
            try
            {
                _client = new TcpClient(AppConfig.IP, AppConfig.PORT);
                _stream = _client.GetStream();
            }
            catch (SocketException)
            {
                return false;
            }
            new Thread(ReadLoop) { IsBackground = true, Name = "IM TCP" }.Start();
            return true;
        }

        public bool GetConnect()
        {
            return _client != null && _client.Connected && !_closing;
        }

        public bool Send<T>(T t)
        {
            return Send(JsonConvert.SerializeObject(t));
        }

        public bool Send(string message)
        {
            return Send(Encoding.UTF8.GetBytes(message));
        }

        /// <summary>Sends one message (framed); false if the link is down.</summary>
        public bool Send(byte[] buff)
        {
            if (!GetConnect()) return false;
            var frame = new byte[4 + buff.Length];
            BitConverter.GetBytes(buff.Length).CopyTo(frame, 0);
            buff.CopyTo(frame, 4);
            try
            {
                lock (_sendLock) _stream.Write(frame, 0, frame.Length);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                return false;
            }
        }

        public void Disconnect()
        {
            _closing = true;
            _client?.Close();
        }

        private void ReadLoop()
        {
            try
            {
                while (true)
                {
                    byte[] message = ReadExactly(BitConverter.ToInt32(ReadExactly(4), 0));
                    try { OnReceiveData?.Invoke(message); }
                    catch (Exception ex) { ErrorHelper.WriteLog(ErrorHelper.GetExceptionMsg(ex, "处理TCP消息出错")); }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is EndOfStreamException)
            {
            }
            if (!_closing)
            {
                _closing = true;
                _client.Close();
                OnServerClosed?.Invoke();
            }
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int done = 0, read; done < count; done += read)
                if ((read = _stream.Read(buffer, done, count - done)) == 0) throw new EndOfStreamException();
            return buffer;
        }
    }
}
