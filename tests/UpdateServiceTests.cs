/*
 * Runs the update service end to end. StartService lays out an install under a temp root, starts
 * UpdateServiceHelper in a separate AppDomain through the ServiceDomain proxy, and waits until the
 * service listens. Tests then send Base64Crypt-encoded JSON over a ClientSocket, whose handler
 * feeds the received queue that Next searches by code within a deadline, or they use the WebSocket
 * on 9997. Dispose stops the service, waits until both listeners close, unloads the domain and
 * deletes the files. The last two tests check SocketManager framing and the installer settings
 * without starting the service.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.Update.Public;
using Valnetor.PCsKeeper.UpdateService;
using Valnetor.PCsKeeper.UpdateService.Logic;
using Xunit;
using ClientSocket = Valnetor.PCsKeeper.SignalCommunication.Client.SocketManager;
using ServerSocket = Valnetor.PCsKeeper.SignalCommunication.Server.SocketManager;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>
    /// The update service's start and stop (ServiceUpdate.OnStart/OnStop call these), run in an
    /// AppDomain of its own whose base is the install folder and whose config is the service's
    /// exe.config, as mono-service runs it.
    /// </summary>
    public sealed class ServiceDomain : MarshalByRefObject
    {
        /// <summary>
        /// This runs inside the new domain, whose base is the install folder and holds only copied
        /// config files. The resolver loads each requested assembly from the test assembly's
        /// folder, trying .dll first and then .exe, and returns null when neither file exists.
        /// </summary>
        public ServiceDomain()
        {
            string bin = Path.GetDirectoryName(typeof(ServiceDomain).Assembly.Location);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string name = new AssemblyName(e.Name).Name;
                string path = new[] { ".dll", ".exe" }.Select(x => Path.Combine(bin, name + x)).FirstOrDefault(File.Exists);
                return path == null ? null : Assembly.LoadFrom(path);
            };
        }

        /// <summary>
        /// The test holds this object through a MarshalByRefObject proxy, so Start and Stop run in
        /// the service's domain.
        /// </summary>
        public void Start() => UpdateServiceHelper.Start();

        public void Stop() => UpdateServiceHelper.Stop();
    }

    // Fixed ports of the shipped settings: the service's 18100 (the remote stand-in on [::1]:18100),
    // the WebSocket 9997, and 18111 for a service whose remote is unreachable (offline).
    public partial class UpdateServiceTests : IDisposable
    {
        /// <summary>
        /// 18100 is the port already in the shipped config, so StartService() keeps that config as
        /// it is; any other port is written into the copied exe.config.
        /// </summary>
        private const int Port = 18100, OfflinePort = 18111;
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string root = Path.Combine(Path.GetTempPath(), "updsvc-" + Guid.NewGuid().ToString("N"));
        private readonly string baseDir;
        private AppDomain domain;
        private ServiceDomain service;
        private int servicePort;
        private ClientSocket client;
        /// <summary>
        /// The client's handler adds replies here as they arrive, and Next drains them, so a reply
        /// that comes before the test starts waiting is not lost.
        /// </summary>
        private readonly BlockingCollection<JObject> received = new BlockingCollection<JObject>();

        public UpdateServiceTests()
        {
            ServerStandIn.Program.Start();
            baseDir = Path.Combine(root, "Update") + "/";
        }

        public void Dispose()
        {
            client?.Disconnect();
            client?.Dispose();
            StopService();
            // domain is null when the test never started the service, as in the framing and
            // installer tests, so there is nothing to wait for or unload.
            if (domain == null) return;
            // Mono closes a listener only once its pending accept has ended in the service's domain.
            WaitFor(() => !Accepts(servicePort) && !Accepts(9997));
            // Unload runs on a task capped at 5 s, so a domain that does not unload cannot stall
            // disposal.
            Task.Run(() => AppDomain.Unload(domain)).Wait(5000);
            try { Directory.Delete(root, true); } catch (IOException) { }
            // The launch parameter file lies beside root rather than inside it, because the name
            // is appended without a separator, so the recursive delete misses it. File.Delete does
            // nothing when the file is absent.
            File.Delete(root + "S2332");
        }

        /// <summary>Lays out an install (client folder with the service in Update/) and starts the service.</summary>
        private void StartService(int port = Port)
        {
            // Dispose waits on this port, so it must be the one the service actually used.
            servicePort = port;
            // Copies the files the service reads from the test output into the same relative paths
            // under Update/. File.Copy throws if the target already exists, which the fresh root
            // rules out.
            foreach (string file in new[] { "CurrentVersion.php", "Update/Update.config", "S1744/AppConfigure.xml" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(baseDir + file));
                File.Copy(Path.Combine(Bin, file), baseDir + file);
            }
            // Only the quoted "18100" in the config text changes, so with OfflinePort the service
            // gets 18111 and all other settings stay as shipped.
            File.WriteAllText(baseDir + "Valnetor.PCsKeeper.UpdateService.exe.config",
                File.ReadAllText(Path.Combine(Bin, "Valnetor.PCsKeeper.UpdateService.exe.config")).Replace("\"18100\"", "\"" + port + "\""));
            // The programs the service starts: scripts that note their own start.
            string client = Path.Combine(root, "Valnetor.PCsKeeper.exe"), updater = baseDir + WindowsService.PCsKeeper_User_ExeName;
            // The client script sits in root, one level above Update/, and the updater sits in
            // Update/ under the name the service starts. Each script appends its own file name to
            // launched.txt, which Launched reads.
            foreach (string exe in new[] { client, updater })
                File.WriteAllText(exe, "#!/bin/sh\necho " + Path.GetFileName(exe) + " >> " + root + "/launched.txt\n");
            // The scripts need the execute bit to be started. WaitForExit makes sure both are
            // executable before the service can launch them.
            Process.Start("chmod", "+x " + client + " " + updater).WaitForExit();

            // ApplicationBase and ConfigurationFile make the new domain resolve its files and read
            // its settings as the installed service would.
            domain = AppDomain.CreateDomain("service", null, new AppDomainSetup { ApplicationBase = baseDir, ConfigurationFile = baseDir + "Valnetor.PCsKeeper.UpdateService.exe.config" });
            // Creates ServiceDomain inside the new domain from the test assembly's file and
            // returns a proxy; the constructor installs the resolver there before Start is called.
            service = (ServiceDomain)domain.CreateInstanceFromAndUnwrap(typeof(ServiceDomain).Assembly.Location, typeof(ServiceDomain).FullName);
            service.Start();
            // Linked: the remote stand-in pushes its app config, which the service writes here.
            if (port == Port) WaitFor(() => Read(baseDir + "Config/App.Config").Contains("</configuration>"));
            WaitFor(() => Accepts(port));
        }

        private void StopService()
        {
            // Not "service?.Stop()": that compiles to a plain call, which Mono runs in this domain, not through the proxy.
            if (service != null) service.Stop();
            service = null;
        }

        /// <summary>
        /// Polls every 50 ms and returns false after the limit instead of throwing, so callers that
        /// need success wrap it in Assert.True. With the 10000 ms default it checks about 200
        /// times.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int ms = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > ms) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        private static bool Accepts(int port)
        {
            // Any completed connect counts as listening. A refused connect throws SocketException,
            // which means nothing is listening.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>
        /// A missing file reads as empty, so callers can poll before the service has written it.
        /// </summary>
        private static string Read(string path) => File.Exists(path) ? File.ReadAllText(path) : "";

        private string Launched() => Read(root + "/launched.txt");

        /// <summary>Connects a local client; identifies it as the given type unless null.</summary>
        private void Connect(ServerType? type, int port = Port)
        {
            client = new ClientSocket("127.0.0.1", port);
            // Each received message is read as UTF-8 text, decoded with Base64Crypt and parsed as
            // JSON before it is queued.
            client.ServerDataHandler += data => received.Add(JObject.Parse(new Base64Crypt().Decode(Encoding.UTF8.GetString(data))));
            Assert.Equal(SocketError.Success, client.Connect());
            // With null the connection stays unidentified, which the local-server test uses to
            // show that a version request goes unanswered.
            if (type == null) return;
            // The identity notice carries the client's type, plus user info under the service's
            // user-info key.
            var identity = new TcpResponse(TcpCode.SeverTypeNotice) { Type = type.Value };
            identity.Data.Add(Constant.USER_INFO_KEY, new UserInfoModel { Nickname = "张三", UserID = "u1001" });
            Send(identity);
            // The pause gives the service time to register the identity before the test's first
            // request.
            Thread.Sleep(200);
        }

        private void Send(TcpResponse message) => client.Send(Encoding.UTF8.GetBytes(new Base64Crypt().Encode(JsonConvert.SerializeObject(message))));

        private JObject Next(TcpCode code, int ms = 10000)
        {
            var watch = Stopwatch.StartNew();
            // Messages with other codes are taken and dropped. The remaining time is recomputed on
            // each round, so the whole search ends within ms in total and returns null on timeout.
            while (received.TryTake(out JObject message, Math.Max(0, ms - (int)watch.ElapsedMilliseconds)))
                if ((int)message["Code"] == (int)code) return message;
            return null;
        }

        /// <summary>
        /// The version and parameter files are stored Base64Crypt-encoded, so this reads one and
        /// decodes it.
        /// </summary>
        private static string Decode(string path) => new Base64Crypt().Decode(File.ReadAllText(path));

        /// <summary>Opens the WebSocket on 9997 (the handshake marker is its hidden string's placeholder) and returns the stream.</summary>
        private static NetworkStream WebSocket(out string reply)
        {
            var stream = new TcpClient("127.0.0.1", 9997).GetStream();
            stream.ReadTimeout = 10000;
            // The handshake is a bare request line plus one marker line, ended by a blank line.
            // The reply is taken from a single Read of at most 4096 bytes.
            byte[] hello = Encoding.UTF8.GetBytes("GET / HTTP/1.1\r\nValnetor.PCsKeeper.UpdateService.Logic.Tcp.ServerWebSockets.ReceiveHandShark1\r\n\r\n");
            stream.Write(hello, 0, hello.Length);
            var buffer = new byte[4096];
            reply = Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
            return stream;
        }

        /// <summary>Sends one masked text frame and returns the texts of the frames that come back, until one holds
        /// <paramref name="until"/>, the link closes ("&lt;closed&gt;") or none comes within the wait.</summary>
        private static string WebSocketSend(NetworkStream stream, string text, string until, int ms = 10000)
        {
            // Client-to-server WebSocket frames must be masked. A fixed mask keeps the bytes on
            // the wire the same on every run.
            byte[] payload = Encoding.UTF8.GetBytes(text), mask = { 7, 1, 2, 9 };
            // 0x81 sets FIN with opcode 1 (text). The second byte sets the mask bit plus a 7-bit
            // length, so payloads must stay under 126 bytes; an empty text gives 0x80. Each
            // payload byte is XORed with mask[i % 4], so byte 0 uses 7 and byte 5 uses 1.
            var frame = new[] { (byte)0x81, (byte)(0x80 | payload.Length) }.Concat(mask).Concat(payload.Select((b, i) => (byte)(b ^ mask[i % 4]))).ToArray();
            stream.Write(frame, 0, frame.Length);
            stream.ReadTimeout = ms;
            var texts = new StringBuilder();
            var buffer = new byte[4096];
            try
            {
                // A Read returning 0 means the service closed the link; the loop then ends and the
                // closed marker is appended.
                for (int n; (n = stream.Read(buffer, 0, buffer.Length)) > 0;)
                {
                    // The first two bytes of each read are dropped as the header of a server frame
                    // whose payload is under 126 bytes. The rest is taken as that frame's text.
                    texts.Append(Encoding.UTF8.GetString(buffer, 2, n - 2)).Append('\n');
                    if (texts.ToString().Contains(until)) return texts.ToString();
                }
                texts.Append("<closed>");
            }
            catch (IOException) { }
            return texts.ToString();
        }

        [Fact]
        public void Job13_StartListensLinksAndAnswersWebSocket_StopClosesAll()
        {
            StartService();
            Assert.Contains("S1828", Read(baseDir + "Config/App.Config"));
            // The WebSocket is disposed right after the reply is checked, so only the listeners
            // remain open when the service stops.
            using (WebSocket(out string reply)) Assert.Contains("ReceiveHandShark8", reply);

            StopService();
            // Stop must close both the service's TCP port and the WebSocket listener; WaitFor
            // turns true only once neither accepts.
            Assert.True(WaitFor(() => !Accepts(Port) && !Accepts(9997)));
        }

        [Fact]
        public void Job14_VersionRequest_GetsNewestVersionAndClientUpdateInfo()
        {
            StartService();
            Connect(ServerType.ClentPCSkprert);
            Send(new TcpResponse(TcpCode.GetVersionNo));

            // Any messages that arrive before the version reply, whatever their code, are skipped
            // by Next.
            JObject reply = Next(TcpCode.GetVersionNo);
            Assert.Equal("1.0.1", (string)reply["Data"]["Version"]);
            var info = reply["Data"]["UpdateInfo"].ToObject<ClientUpdateInfo>();
            Assert.True(info.IsUpdate);
            Assert.Equal("1.0.1", info.VersionNo);
            // Besides replying, the service stores the 1.0.1 update info as XML under S1744, in a
            // file named after the version.
            Assert.Equal("1.0.1", XmlUtil.Deserialize<UpdateInfo>(baseDir + "S1744/1.0.1S1756").VersionNo);
        }

        [Fact]
        public void Job15_UpdateRequest_HandsOffAndLaunchesUpdater()
        {
            StartService();
            Connect(ServerType.ClentPCSkprert);
            var request = new TcpResponse(TcpCode.UpdateNotice);
            request.Data.Add("UpdateInfo", new ClientUpdateInfo { VersionNo = "1.0.1", IsUpdate = true });
            request.Data.Add("StartupParameter", new StartupParameter { UserId = "u1001", Token = "tok-u1001" });
            Send(request);

            // The updater's name in launched.txt shows the service started it. The client update
            // info sent with the request is saved as XML under S1744.
            Assert.True(WaitFor(() => Launched().Contains(WindowsService.PCsKeeper_User_ExeName)));
            Assert.Equal("1.0.1", XmlUtil.Deserialize<ClientUpdateInfo>(baseDir + "S1744/S1756").VersionNo);
        }

        [Fact]
        public void Job15_UpdateFinished_WritesVersionsAndRelaunchesClient()
        {
            StartService();
            // InstallTem is created beforehand so its removal on the finish message can be
            // checked.
            Directory.CreateDirectory(baseDir + "InstallTem");
            Connect(ServerType.ClientProjects);
            // The finish message is UpdateOk typed as UpdateLogicServer, sent over a connection
            // that identified itself as ClientProjects.
            var finished = new TcpResponse(TcpCode.UpdateOk) { Type = ServerType.UpdateLogicServer };
            finished.Data.Add("UpdateInfo", new ClientUpdateInfo { VersionNo = "1.0.1" });
            Send(finished);

            Assert.True(WaitFor(() => Launched().Contains("Valnetor.PCsKeeper.exe")));
            Assert.Equal("1.0.1", Decode(baseDir + "CurrentVersion.php"));
            Assert.Equal("1.0.1", Decode(baseDir + "LatestVersion.php"));
            Assert.False(Directory.Exists(baseDir + "InstallTem"));
            // AppConfigureInfo.txt is written to the client folder, one level above Update/.
            Assert.True(File.Exists(root + "/AppConfigureInfo.txt"));
        }

        [Fact]
        public void Job16_ErrorLog_IsForwardedToRemote()
        {
            StartService();
            Connect(ServerType.ClentPCSkprert);
            // Including root makes the logged text unique to this run. The test then waits until
            // the remote's ErrorLogs, read under its lock, holds the encoded text.
            string eceo = new Base64Crypt().Encode(JsonConvert.SerializeObject(new ExceptionInfo { MessageInfo = "job16-" + root }));
            var log = new TcpResponse(TcpCode.ExceptionReporting);
            log.Data.Add("Eceo", eceo);
            Send(log);

            Assert.True(WaitFor(() => { lock (ServerStandIn.UpdateServer.ErrorLogs) return ServerStandIn.UpdateServer.ErrorLogs.Any(l => l.Contains(eceo)); }));
        }

        [Fact]
        public void Job17_AppConfig_IsPushedToConnectedClients()
        {
            StartService();
            Connect(ServerType.ClentPCSkprert);
            Send(new TcpResponse(TcpCode.GetConfig));

            JObject push = Next(TcpCode.GetConfig);
            // The pushed config carries the remote's values: port 18159 and an address on port
            // 18128.
            Assert.Equal("18159", (string)push["Data"]["AppConfigureInfo"]["Port"]);
            Assert.Equal("http://127.0.0.1:18128/", (string)push["Data"]["AppConfigureInfo"]["S2290"]);
        }

        [Fact]
        public void Job18_WebLaunch_ChecksSessionGetsTokenWritesParameterAndLaunchesClient()
        {
            StartService();
            using (NetworkStream ws = WebSocket(out _))
                Assert.Contains("S2510", WebSocketSend(ws, "{\"SId\":\"sid-u1001\",\"UserId\":\"u1001\"}", "S2510"));

            // The parameter file's name is a hidden string (placeholder S2332) after the client folder.
            var parameter = JsonConvert.DeserializeObject<StartupParameter>(Decode(root + "S2332"));
            // The token comes from the remote for the known session; the login name comes with it.
            Assert.Equal("tok-u1001", parameter.Token);
            Assert.Equal("zhangsan", parameter.LoginName);
            Assert.True(string.IsNullOrEmpty(parameter.PassWord)); // needed only for the token, so not written
            Assert.Contains("Valnetor.PCsKeeper.exe", Launched());
        }

        [Fact]
        public void WebLaunch_UnknownSessionIsRefused_EmptyMessageOrClosedLinkDisconnects_AFailedLaunchIsNoStart()
        {
            StartService();
            using (NetworkStream ws = WebSocket(out _))
                Assert.Contains("session not found", WebSocketSend(ws, "{\"SId\":\"sid-none\",\"UserId\":\"u1001\"}", "session not found"));
            Assert.False(File.Exists(root + "S2332"));
            Assert.Equal("", Launched());

            using (NetworkStream ws = WebSocket(out _))
                Assert.EndsWith("<closed>", WebSocketSend(ws, "", "<closed>"));

            // A link that the other side closes is closed here too.
            using (var link = new TcpClient("127.0.0.1", 9997))
            {
                // Shutting down only the send side signals end of stream. Poll waits up to 10 s
                // (10000000 µs), and a 0-byte Receive shows the service closed its side too.
                link.Client.Shutdown(SocketShutdown.Send);
                Assert.True(link.Client.Poll(10000000, SelectMode.SelectRead) && link.Client.Receive(new byte[16]) == 0);
            }

            // With the client program missing nothing starts, so the next request is checked again.
            File.Delete(Path.Combine(root, "Valnetor.PCsKeeper.exe"));
            // S2510 is still sent even though the client cannot start. The next unknown session is
            // still refused, so the failed launch left no state behind.
            using (NetworkStream ws = WebSocket(out _))
                Assert.Contains("S2510", WebSocketSend(ws, "{\"SId\":\"sid-u1001\",\"UserId\":\"u1001\"}", "S2510"));
            using (NetworkStream ws = WebSocket(out _))
                Assert.Contains("session not found", WebSocketSend(ws, "{\"SId\":\"sid-none\",\"UserId\":\"u1001\"}", "session not found"));
        }

        [Fact]
        public void Offline_AnswersVersionAndConfigFromLocalFiles_LogsErrorsLocally()
        {
            // On 18111 the remote cannot be reached, so replies come from the copied local files:
            // version 1.0.0, with IsUpdate false.
            StartService(OfflinePort);
            Connect(ServerType.ClentPCSkprert, OfflinePort);

            Send(new TcpResponse(TcpCode.GetVersionNo));
            JObject version = Next(TcpCode.GetVersionNo);
            Assert.Equal("1.0.0", (string)version["Data"]["Version"]);
            Assert.False((bool)version["Data"]["UpdateInfo"]["IsUpdate"]);

            Send(new TcpResponse(TcpCode.GetConfig));
            Assert.Equal("18159", (string)Next(TcpCode.GetConfig)["Data"]["AppConfigureInfo"]["Port"]);

            var log = new TcpResponse(TcpCode.ExceptionReporting);
            log.Data.Add("Eceo", new Base64Crypt().Encode(JsonConvert.SerializeObject(new ExceptionInfo { MessageInfo = "offline boom" })));
            Send(log);
            // With no remote, the error goes to a file under Update/Log, and any file there
            // containing the message passes.
            Assert.True(WaitFor(() => Directory.Exists(baseDir + "Log") && Directory.GetFiles(baseDir + "Log").Any(f => File.ReadAllText(f).Contains("offline boom"))));
        }

        [Fact]
        public void LocalServer_EchoesHeartbeat_IgnoresVersionRequestOfUnidentifiedClient_ClosesOnBadMessage()
        {
            StartService(OfflinePort);
            Connect(null, OfflinePort);
            var closed = new ManualResetEventSlim();
            // ServerStopEvent fires when the service drops this connection.
            client.ServerStopEvent += closed.Set;

            var beat = new TcpResponse(TcpCode.Heartbeat);
            beat.Data.Add("beat", "12:00:00");
            Send(beat);
            // The heartbeat's data is echoed back unchanged.
            Assert.Equal("12:00:00", (string)Next(TcpCode.Heartbeat)["Data"]["beat"]);

            Send(new TcpResponse(TcpCode.GetVersionNo));
            // Waits only 1 s, for a reply that must not come to an unidentified client.
            Assert.Null(Next(TcpCode.GetVersionNo, 1000));

            // Text that is not Base64Crypt-encoded JSON makes the service close the link.
            client.Send(Encoding.UTF8.GetBytes("not base64 json"));
            Assert.True(closed.Wait(5000));
        }

        [Fact]
        public void Framing_SplitAndJoinedFramesGiveWholeMessages()
        {
            // The 16-byte buffer forces the 44-byte second frame to be reassembled from several
            // receives.
            var server = new ServerSocket(2, 16);
            server.Init();
            var messages = new BlockingCollection<string>();
            server.ReceiveClientData += (token, data) => messages.Add(Encoding.UTF8.GetString(data));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Binding port 0 gets a free port from the OS, which is released again so the server
            // can bind it.
            listener.Stop();
            server.Start(new IPEndPoint(IPAddress.Loopback, port));
            try
            {
                using (var raw = new TcpClient("127.0.0.1", port))
                {
                    // Two frames in one write (little-endian lengths), the second longer than the 16-byte buffer, then one frame split in two writes.
                    string longText = new string('x', 40);
                    // Each frame is a 4-byte little-endian length followed by the bytes: 2,0,0,0
                    // plus "hi" is 6 bytes, and 40,0,0,0 plus 40 x's is 44.
                    byte[] joined = new byte[] { 2, 0, 0, 0, (byte)'h', (byte)'i', 40, 0, 0, 0 }.Concat(Encoding.UTF8.GetBytes(longText)).ToArray();
                    raw.GetStream().Write(joined, 0, joined.Length);
                    // The third frame's length prefix is split: three bytes now, then after 100 ms
                    // the fourth byte and "abc". The server must hold the partial header until the
                    // rest arrives.
                    raw.GetStream().Write(new byte[] { 3, 0, 0 }, 0, 3);
                    Thread.Sleep(100);
                    raw.GetStream().Write(new byte[] { 0, (byte)'a', (byte)'b', (byte)'c' }, 0, 4);

                    Assert.True(messages.TryTake(out string first, 5000));
                    Assert.True(messages.TryTake(out string second, 5000));
                    Assert.True(messages.TryTake(out string third, 5000));
                    // The messages must come out whole and in the order they were sent.
                    Assert.Equal(new[] { "hi", longText, "abc" }, new[] { first, second, third });
                }
            }
            finally
            {
                // Stopping in finally releases the port even when an assertion fails.
                server.Stop();
            }
        }

        [Fact]
        public void Job19_InstallerRegistersLocalSystemAutomaticService()
        {
            // Reads the installer settings without installing anything. Single fails if there is
            // no installer of a kind, or more than one.
            var installer = new ProjectInstaller();
            var process = installer.Installers.OfType<ServiceProcessInstaller>().Single();
            var serviceInstaller = installer.Installers.OfType<ServiceInstaller>().Single();
            Assert.Equal(ServiceAccount.LocalSystem, process.Account);
            Assert.Equal(ServiceStartMode.Automatic, serviceInstaller.StartType);
            Assert.Equal("S48", serviceInstaller.ServiceName);
        }
    }
}
