/*
 * Framing of the update channel (both ends): each message is a 4-byte little-endian length
 * followed by the payload. A FrameReader receives on one socket with a MySocketEventArgs and
 * hands on each whole message; the end of the connection is reported once.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Valnetor.PCsKeeper.SignalCommunication.Client;

namespace Valnetor.PCsKeeper.SignalCommunication
{
    /// <summary>
    /// Each instance owns one socket's receive loop and one MySocketEventArgs, whose IsUsing marks
    /// whether the end is still to be reported.
    /// </summary>
    internal class FrameReader
    {
        private readonly Socket _socket;
        private readonly Action<byte[]> _onMessage;
        private readonly Action _onClosed;
        private readonly MySocketEventArgs _args = new MySocketEventArgs();
        /// <summary>
        /// Holds received bytes not yet forming a whole frame, so frames split across receives are
        /// joined.
        /// </summary>
        private readonly MemoryStream _pending = new MemoryStream();

        internal FrameReader(Socket socket, int bufferSize, Action<byte[]> onMessage, Action onClosed)
        {
            _socket = socket;
            _onMessage = onMessage;
            _onClosed = onClosed;
            // The buffer limits one receive, not one message: longer messages gather in _pending.
            _args.SetBuffer(new byte[bufferSize], 0, bufferSize);
            // Fires only for receives that finished asynchronously; the loop then resumes unless
            // the connection ended.
            _args.Completed += (s, e) => { if (Take()) Receive(); };
        }

        internal void Start()
        {
            _args.IsUsing = true;
            Receive();
        }

        internal static byte[] Pack(byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 4];
            // Length is stored low byte first: a 300-byte payload gets the header 2C 01 00 00.
            frame[0] = (byte)payload.Length;
            frame[1] = (byte)(payload.Length >> 8);
            frame[2] = (byte)(payload.Length >> 16);
            frame[3] = (byte)(payload.Length >> 24);
            Buffer.BlockCopy(payload, 0, frame, 4, payload.Length);
            return frame;
        }

        private void Receive()
        {
            try
            {
                // ReceiveAsync returns false when data was ready at once; Completed won't fire
                // then, so the chunk is taken here and the loop goes on.
                while (!_socket.ReceiveAsync(_args))
                {
                    if (!Take()) return;
                }
            }
            catch (Exception)
            {
                Close();
            }
        }

        /// <summary>Takes in one received chunk; false once the connection has ended.</summary>
        private bool Take()
        {
            // Zero bytes means the peer shut its side down.
            if (_args.SocketError != SocketError.Success || _args.BytesTransferred == 0)
            {
                Close();
                return false;
            }
            _pending.Write(_args.Buffer, 0, _args.BytesTransferred);
            byte[] data = _pending.GetBuffer();
            int start = 0, end = (int)_pending.Length;
            while (end - start >= 4)
            {
                int length = data[start] | data[start + 1] << 8 | data[start + 2] << 16 | data[start + 3] << 24;
                // A frame whose payload isn't all here waits: with 10 bytes buffered and a header
                // of 8, 4 + 8 > 10, so nothing is taken.
                if (end - start - 4 < length) break;
                byte[] message = new byte[length];
                Buffer.BlockCopy(data, start + 4, message, 0, length);
                start += 4 + length;
                _onMessage(message);
            }
            // Leftover bytes of a partial frame move to the front of _pending for the next chunk.
            byte[] rest = new byte[end - start];
            Buffer.BlockCopy(data, start, rest, 0, rest.Length);
            _pending.SetLength(0);
            _pending.Write(rest, 0, rest.Length);
            return true;
        }

        private void Close()
        {
            lock (_args)
            {
                // Only the first caller passes, so onClosed runs once even when several paths
                // report the end.
                if (!_args.IsUsing) return;
                _args.IsUsing = false;
            }
            _onClosed();
        }
    }
}
