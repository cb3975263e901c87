/*
 * Runs a TCP listener that accepts clients one at a time, records each as a Session keyed by its
 * remote endpoint text, and reads each client's data into that session's own 4 KB buffer. Each
 * received chunk is checked first as an opening handshake, which gets a computed accept reply and
 * marks the session as web. Once a session is marked, its chunks are decoded as masked client
 * frames and raised through MessageReceived with the endpoint text. Broadcast frames one text
 * message and writes it to every stored session. Start always calls Stop first, so a restart drops
 * the old listener and the old sessions.
 */
using Valnetor.PCsKeeper.UpdateService.Logic.Tcp.WebSockets;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Net;
using System;
namespace TcpWebSocketServer
{
    /// <summary>
    /// WebSockets服务端
    /// </summary>
    internal class WebSocketHost
    {
        #region 主要方法

        /// <summary>
        /// 开启Socket服务
        /// </summary>
        /// <param name="port">端口号</param>
        internal void Start(int port)
        {
            // Stop runs first so that calling Start again closes the previous listener and forgets
            // old sessions before the port is bound again.
            Stop();
            serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);//创建Socket
            serverSocket.Bind(new IPEndPoint(IPAddress.Any, port));//绑定端口
            // Up to 20 connection requests can queue before they are accepted.
            serverSocket.Listen(20);//启动端口监听
            // Only one accept is pending at a time; AcceptConnection starts the next one after it
            // registers each client.
            serverSocket.BeginAccept(new AsyncCallback(AcceptConnection), serverSocket);//在后台开始监听客户端接入
        }

        /// <summary>
        /// 清理Socket服务所有资源
        /// </summary>
        internal void Stop()
        {
            if (serverSocket != null)
            {
                serverSocket.Close();
                serverSocket.Dispose();//关闭socket
            }
            // Only the listener socket is closed above; the sessions are just dropped from the
            // map, so Broadcast and DisconnectClient no longer reach those clients.
            _sessions.Clear();//清除列表
            dictIp.Clear();//清除列表
        }

        /// <summary>
        /// 删除Socket
        /// </summary>
        /// <param name="IP"></param>
        internal void DisconnectClient(string IP)
        {
            // The keys are copied into a list first because removing entries while enumerating the
            // dictionary itself would throw. Keys are the same endpoint text as Session.IP, so at
            // most one session matches. The map is locked, as the receive callbacks change it.
            lock (_sessions)
            {
                List<string> keys = new List<string>(_sessions.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    if (_sessions[keys[i]].IP == IP)
                    {
                        //关闭socket
                        _sessions[keys[i]].SockeClient.Close();
                        _sessions[keys[i]].SockeClient.Dispose();
                        //从连接列表中移除该会话
                        _sessions.Remove(keys[i]);
                    }
                }
            }
        }



        /// <summary>
        /// 向所有客户端发送消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        internal void Broadcast(string msg)
        {
            // The frame is built once, and the same bytes are written to each session in turn with
            // a blocking Send on the caller's thread. A client that has gone is skipped, so the
            // others still get the message.
            byte[] data = pkg(msg);
            lock (_sessions)
            {
                foreach (Session s in _sessions.Values)
                {
                    try
                    {
                        s.SockeClient.Send(data, data.Length, SocketFlags.None);
                    }
                    catch (SocketException)
                    {
                    }
                }
            }
        }

        #endregion

        #region MyRegion

        /// <summary>
        /// 接收其他端的链接操作
        /// </summary>
        /// <param name="ar">异步操作结果</param>
        private void AcceptConnection(IAsyncResult ar)
        {
            Socket socketListen = (Socket)ar.AsyncState;//获取监听Socket

            // This buffer is stored in the Session for the first receive; each later receive gets
            // a new one of the same size, so a handshake or frame longer than 4096 bytes arrives
            // over several callbacks.
            byte[] arrClientRecBuffer = new byte[1024 * 4];//4K缓存
            try
            {
                // EndAccept completes the pending accept and returns the connected client socket;
                // once Stop has closed the listener it throws, and the catch below reports it.
                Socket socketClient = socketListen.EndAccept(ar);//创建一个客户端套接字
                // ReceiveHandShark ignores callbacks whose endpoint text is not in _sessions, so
                // the session must be stored under exactly that text before the receive starts.
                Session session = new Session();
                session.SockeClient = socketClient;
                session.IP = socketClient.RemoteEndPoint.ToString();
                session.buffer = arrClientRecBuffer;
                lock (_sessions)
                {
                    // A stale entry under the same endpoint text is replaced, so Add never meets a
                    // duplicate key.
                    if (_sessions.ContainsKey(session.IP))
                    {
                        _sessions.Remove(session.IP);
                    }
                    _sessions.Add(session.IP, session);//将IP地址加入链接列表
                }
                //异步获得数据，数据到来的时候回调，前面我们传来的什么， 这里则获取什么  这里是socket
                socketClient.BeginReceive(arrClientRecBuffer, 0, arrClientRecBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveHandShark), socketClient);
                // The next accept is started inside the try, so an exception earlier in this block
                // goes to the catch before this line runs.
                socketListen.BeginAccept(new AsyncCallback(AcceptConnection), socketListen);//等待其他客户端的链接
                Console.WriteLine(string.Format(GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.AcceptConnection1"), socketClient.RemoteEndPoint));
            }
            catch (Exception ex)
            {
                Console.WriteLine(GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.AcceptConnection2") + ex.ToString());
            }
        }

        /// <summary>
        /// 客户端发来数据
        /// </summary>
        /// <param name="ar">异步操作结果</param>
        void ReceiveHandShark(IAsyncResult ar)
        {
            Socket recSocket = (Socket)ar.AsyncState;
            if (recSocket.Connected == false) return;
            //通过客户端发来的数据解析出IP和Port以标记客户端
            string clientIP = recSocket.RemoteEndPoint.ToString();
            //检查是否是已链接的客户端发出的请求
            if (recSocket == null || !_sessions.ContainsKey(clientIP)) return;
            try
            {
                // EndReceive gives the byte count placed in the session buffer. No bytes means the
                // client has closed the link: the socket is closed and the session dropped.
                int length = recSocket.EndReceive(ar);//获取数据长度
                if (length == 0)
                {
                    lock (_sessions)
                    {
                        _sessions.Remove(clientIP);
                    }
                    recSocket.Close();
                    return;
                }
                // The next receive is started on a new buffer of the session before this chunk is
                // handled, so it cannot overwrite the chunk.
                byte[] buffer = _sessions[clientIP].buffer;
                _sessions[clientIP].buffer = new byte[buffer.Length];
                //建立新的缓冲区继续接收数据
                recSocket.BeginReceive(_sessions[clientIP].buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveHandShark), recSocket);
                // The raw text is used only to detect the handshake request.
                string msg = Encoding.UTF8.GetString(buffer, 0, length);

                //处理读取到的数据
                if (msg.Contains(GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark1")))
                {
                    // From here on, this client's chunks are decoded as frames; before the flag is
                    // set, any chunk that is not a handshake is ignored, so it is set before the
                    // reply lets the client send its first frame.
                    _sessions[clientIP].isWeb = true;
                    //Sec-WebSocket-Accept
                    recSocket.Send(GetReplayHandShark(buffer, length));
                }
                else if (_sessions[clientIP].isWeb)
                {
                    // GetMsg returns an empty string for data it rejects, and that empty string is
                    // still passed to subscribers.
                    msg = GetMsg(buffer, length);
                    if (MessageReceived != null)
                    {
                        MessageReceived(clientIP, msg);
                    }

                }
            }
            catch
            {
                // Any failure while receiving, replying or handling removes the session, so later
                // broadcasts skip this client.
                recSocket.Disconnect(true);
                Console.WriteLine(GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark4"), clientIP);
                lock (_sessions)
                {
                    _sessions.Remove(clientIP);
                }
            }
        }

        /// <summary>
        /// 服务器回复浏览器的连接请求
        /// </summary>
        /// <param name="recBytes">客户端向服务端发来的请求信息</param>
        /// <param name="recByteLength">上一个参数的字节长度</param>
        /// <returns>服务器回复的字节流</returns>
        private byte[] GetReplayHandShark(byte[] recBytes, int recByteLength)
        {
            string hisData = Encoding.UTF8.GetString(recBytes, 0, recByteLength);
            //根据WebSocket协议标准，要在返回的Socket中写入Sec-WebSocket-Key返回，则在客户端发送的请求数据中能找到对应的Sec-WebSocket-Key

            string swk = "";
            //正则表达式查找Sec-WebSocket-Key: 后跟数字或者小写字母、大写字母按照以下表达式
            Regex re = new Regex(GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark5"));

            // Matching and stripping use the same pattern, so the key is whatever remains after
            // the replacement and the Trim.
            var v = re.Match(hisData);
            //若匹配到数据，则去除Sec-WebSocket-Key:和换行符\r
            if (v.Value != "")
            {
                swk = Regex.Replace(v.Value, GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark5"), GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark6")).Trim();
            }

            //接受的key拼接上神秘字符串
            string keys = swk + GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark7");
            //对拼接后的字符串进行哈希计算再进行Base64编码返回字符串
            string SecWebSocketAccept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(keys)));
            //拼接要返回给客户端的报文头
            StringBuilder result = new StringBuilder();
            // The header lines are appended in a fixed order, and the computed accept value goes
            // inside the last append.
            result.Append(GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark8"));
            result.Append(GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark9"));
            result.Append(GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark10"));
            result.Append(GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark11") + SecWebSocketAccept + GS.Q("Valnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark12"));
            return Encoding.UTF8.GetBytes(result.ToString());//返回报文头字节
        }

        /// <summary>
        /// 解析受到的浏览器发来信息的Payload Data——来源于WebSocket协议标准
        /// </summary>
        /// <param name="recBytes">浏览器发报来的字节</param>
        /// <param name="recByteLength">报文长度</param>
        /// <returns>解读得到的字符(string)</returns>
        private string GetMsg(byte[] recBytes, int recByteLength)
        {
            int payLoadLength = 0;//保存Payload Data长度
            int stfByteIndex = 0;//记录字节的索引

            // A frame header needs at least two bytes.
            if (recByteLength < 2) { return ""; }//长度小于2肯定不是浏览器报文

            // The top bit of the first byte is the FIN flag; only final frames are accepted, and
            // the opcode bits are not examined.
            if ((recBytes[stfByteIndex] >> 7) <= 0) { return ""; }//第1个字节第一位不为1，则不是浏览器报文
            stfByteIndex++;//删除第1个字节，字节索引右移一位

            // Client frames must carry the mask bit, so unmasked data yields an empty string.
            if ((recBytes[stfByteIndex] >> 7) <= 0) { return ""; }//第2个字节第1位不为1，则不是浏览器发来的数据

            //从第1个字节到15位代表长度使用掩码取出Payload Data的长度
            UInt64 messageLength = (UInt64)(recBytes[stfByteIndex] & 0x7F);
            stfByteIndex++;
            byte[] maskingKey = new byte[4];//创建掩码

            //根据长度判断采用左移或右移，从而确定Payload Data的长度
            if (messageLength == 126) //Payload Data的长度左移8位或上一个字节
            {
                if (recByteLength < stfByteIndex + 2) { return ""; }//报文不完整
                // With a length field of 126 followed by bytes 0x01 0x2C, messageLength becomes
                // (1<<8)|44 = 300, and the index moves from 2 to 4.
                messageLength = (UInt64)(recBytes[stfByteIndex] << 8 // << 代表左移
                    | recBytes[stfByteIndex + 1]);
                stfByteIndex += 2;
            }
            if (messageLength == 127)  //Payload Data的长度左移64位
            {
                // The 127 form needs eight length bytes after the second header byte.
                if (recByteLength < stfByteIndex + 8) { return ""; }//报文不完整
                messageLength = (UInt64)(recBytes[stfByteIndex] << 56  // << 代表左移
                    | recBytes[stfByteIndex] << 48
                    | recBytes[stfByteIndex] << 40
                    | recBytes[stfByteIndex] << 32
                                | recBytes[stfByteIndex] << 24
                                | recBytes[stfByteIndex] << 16
                                | recBytes[stfByteIndex] << 8
                                | recBytes[stfByteIndex + 1]);
                stfByteIndex += 8;
            }


            //掩码和Payload Data必须完整包含在已接收的数据中
            if ((UInt64)recByteLength < (UInt64)stfByteIndex + 4
                || messageLength > (UInt64)recByteLength - (UInt64)stfByteIndex - 4)
            {
                // The first test ensures the unsigned subtraction below cannot wrap. For example,
                // with 10 bytes received, the index at 2 and a length of 5: 10-2-4 = 4, which is
                // less than 5, so the frame is rejected.
                return "";
            }

            byte[] payloadData = new byte[messageLength];//创建存储Payload Data的字节数组
            for (UInt64 i = 0; i < messageLength; i++)
            {
                // The payload starts after the four mask bytes, at stfByteIndex+4.
                payloadData[i] = recBytes[(UInt64)stfByteIndex + 4 + i];//获取Payload Data
            }

            Buffer.BlockCopy(recBytes, stfByteIndex, maskingKey, 0, 4);//将掩码复制到maskingKey里

            //解码Payload Data字节——第j个字节与maskingKey[j%4]进行异或运算，从而解码得到Payload Data
            for (UInt64 j = 0; j < messageLength; j++)
            {
                // Mask bytes repeat every four positions; for example, payload byte 5 is XORed
                // with maskingKey[1].
                payloadData[j] = (byte)(payloadData[j] ^ maskingKey[j % 4]);
            }

            return Encoding.UTF8.GetString(payloadData);//返回解码得到的Payload Data数据
        }

        /// <summary>
        /// 服务器向浏览器发送信息——来源于WebSocket协议标准
        /// </summary>
        /// <param name="sendString">发送的字符</param>
        /// <returns>服务器向客户端返回报文的字节</returns>
        private byte[] pkg(string sendString)
        {
            byte[] retunBytes = null;//定义返回给浏览器的数据
            byte[] sendBytes = Encoding.UTF8.GetBytes(sendString);//字符串转字节
            //判断sendBytes的字节长度，以此创建合适的retunBytes字节数组存放给浏览器的返回数据。
            if (sendBytes.Length < 126)
            {
                retunBytes = new byte[sendBytes.Length + 2];
                // 0x81 sets FIN and the text opcode; server frames carry no mask, so the second
                // byte is the length itself. For example, "hi" becomes 81 02 68 69.
                retunBytes[0] = (byte)0x81;
                retunBytes[1] = (byte)sendBytes.Length;
                Buffer.BlockCopy(sendBytes, 0, retunBytes, 2, sendBytes.Length);
            }
            else if (sendBytes.Length < UInt16.MaxValue)
            {
                retunBytes = new byte[sendBytes.Length + 4];
                retunBytes[0] = (byte)0x81;
                // Lengths from 126 to 65534 use the 126 marker followed by a two-byte length. For
                // example, 300 bytes gives the header 81 7E 01 2C.
                retunBytes[1] = 126;
                //长度按网络字节序（高位在前）写入
                retunBytes[2] = (byte)(sendBytes.Length >> 8 & 0xFF);
                retunBytes[3] = (byte)(sendBytes.Length & 0xFF);
                Buffer.BlockCopy(sendBytes, 0, retunBytes, 4, sendBytes.Length);
            }
            else
            {
                retunBytes = new byte[sendBytes.Length + 10];
                retunBytes[0] = (byte)0x81;
                // Longer messages use the 127 marker followed by an eight-byte length, high
                // byte first.
                retunBytes[1] = 127;
                for (int i = 0; i < 8; i++)
                {
                    retunBytes[9 - i] = (byte)((long)sendBytes.Length >> (8 * i) & 0xFF);
                }
                Buffer.BlockCopy(sendBytes, 0, retunBytes, 10, sendBytes.Length);
            }
            return retunBytes;//返回给浏览器
        }

        #endregion 

        #region 私有变量
        /// <summary>
        /// Keyed by remote endpoint text (address and port). It is read and written from accept and
        /// receive callbacks, which run on thread-pool threads.
        /// </summary>
        Dictionary<string, Session> _sessions = new Dictionary<string, Session>();//保存会话
        private Dictionary<string, string> dictIp = new Dictionary<string, string>();//保存IP和Socket
        private Socket serverSocket;//服务器
        #endregion

        #region 通知的事件
        /// <summary>
        /// Subscribers receive the sender's endpoint text and the decoded message, which may be
        /// empty.
        /// </summary>
        internal delegate void MessageReceivedHandler(string IP, string strmsg);
        /// <summary>
        /// 通知：收到浏览器发送的数据时触发
        /// </summary>
        internal event MessageReceivedHandler MessageReceived;

        internal void AddMessageReceived(MessageReceivedHandler handler) { MessageReceived += handler; }

        internal void RemoveMessageReceived(MessageReceivedHandler handler) { MessageReceived -= handler; }
        #endregion
    }
}
