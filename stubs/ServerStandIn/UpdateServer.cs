/*
 * Server stand-in: the remote update server the update service links to (stands in for the
 * company's update server). Loopback only: [::1]:18100, the service's ServerIP:UpdateServicePort.
 * Wire: each message is a 4-byte little-endian length, then the UTF-8 of Base64(JSON TcpResponse
 * {Data, Code, Type}). It echoes heartbeats (10001); answers the version request (10002) with the
 * newest version of UpdateFiles/{version}.xml beside the program and that version's UpdateInfo;
 * pushes the app config of UpdateServer.json when a service identifies itself (10005) or asks for
 * it (10006); and keeps the error logs it is sent (1004). The service names its keys by hidden
 * strings: S1684 (version) and S1706 (UpdateInfo) are their placeholders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServerStandIn
{
    public static class UpdateServer
    {
        public const int Port = 18100;

        /// <summary>Error logs received (the Data of each 1004 message as JSON), oldest first.</summary>
        public static readonly List<string> ErrorLogs = new List<string>();

        internal static UpdateData Data;

        internal class UpdateData
        {
            public Dictionary<string, string> AppConfig;
            public List<Account> Accounts;
            public List<Session> Sessions;
        }

        internal class Account
        {
            public string UserId, LoginName, PassWord;
        }

        internal class Session
        {
            public string SId, UserId;
        }

        [XmlRoot("UpdateInfo")]
        public class UpdateInfo
        {
            public List<UpdateFileInfo> FileList = new List<UpdateFileInfo>();
            public string VersionInfo, VersionNo;
            public bool IsCompulsoryEscalation;
        }

        public class UpdateFileInfo
        {
            public int ID, FileSize;
            public string RelativePath, FileName, HttpUrl, OssPath;
            public bool IsUp;
        }

        public static Action Start() => Start(Port, SessionApi.Port);

        /// <summary>Loads UpdateServer.json and serves the update link and the session API; returns the action that stops both.</summary>
        public static Action Start(int port, int sessionPort)
        {
            Data = JsonConvert.DeserializeObject<UpdateData>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServer.json")));
            var listener = new TcpListener(IPAddress.IPv6Loopback, port);
            listener.Start();
            var clients = new List<TcpClient>();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = listener.AcceptTcpClient(); } catch { break; }
                    lock (clients) clients.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true, Name = "update:" + port }.Start();
            Action stopSessions = SessionApi.Start(sessionPort);
            return () =>
            {
                listener.Stop();
                lock (clients) clients.ForEach(c => c.Close());
                stopSessions();
            };
        }

        static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    Stream stream = client.GetStream();
                    byte[] message;
                    while ((message = Read(stream)) != null)
                    {
                        JObject request = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Encoding.UTF8.GetString(message))));
                        var data = request["Data"] as JObject ?? new JObject();
                        switch ((int)request["Code"])
                        {
                            case 10001: Write(stream, message); break;
                            case 10005:
                            case 10006: Write(stream, Reply(10006, new JObject { ["AppConfig"] = JObject.FromObject(Data.AppConfig) })); break;
                            case 10002: Write(stream, Reply(10002, VersionAnswer((string)data["Version"]))); break;
                            case 1004:
                                lock (ErrorLogs) ErrorLogs.Add(data.ToString(Formatting.None));
                                Console.WriteLine("ServerStandIn: error log " + data.ToString(Formatting.None));
                                break;
                        }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }

        /// <summary>The newest version of UpdateFiles/*.xml and its UpdateInfo; without any, the asker's own version.</summary>
        static JObject VersionAnswer(string askedVersion)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateFiles");
            string newest = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.xml").Where(f => Version.TryParse(Path.GetFileNameWithoutExtension(f), out _))
                    .OrderByDescending(f => Version.Parse(Path.GetFileNameWithoutExtension(f))).FirstOrDefault()
                : null;
            if (newest == null) return new JObject { ["S1684"] = askedVersion };
            UpdateInfo info;
            using (var file = File.OpenRead(newest)) info = (UpdateInfo)new XmlSerializer(typeof(UpdateInfo)).Deserialize(file);
            return new JObject { ["S1684"] = Path.GetFileNameWithoutExtension(newest), ["S1706"] = JsonConvert.SerializeObject(info) };
        }

        static byte[] Reply(int code, JObject data)
        {
            string json = new JObject { ["Data"] = data, ["Code"] = code, ["Type"] = 2 }.ToString(Formatting.None);
            return Encoding.UTF8.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(json)));
        }

        static byte[] Read(Stream stream)
        {
            byte[] head = ReadExactly(stream, 4);
            return head == null ? null : ReadExactly(stream, head[0] | head[1] << 8 | head[2] << 16 | head[3] << 24);
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int done = 0, n; done < count; done += n)
                if ((n = stream.Read(buffer, done, count - done)) == 0) return null;
            return buffer;
        }

        static void Write(Stream stream, byte[] payload)
        {
            var frame = new byte[payload.Length + 4];
            BitConverter.GetBytes(payload.Length).CopyTo(frame, 0);
            payload.CopyTo(frame, 4);
            lock (stream) stream.Write(frame, 0, frame.Length);
        }
    }
}
