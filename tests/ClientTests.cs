using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.Update.Public;
using Xunit;
using ServerSocket = Valnetor.PCsKeeper.SignalCommunication.Server.SocketManager;
using UserToken = Valnetor.PCsKeeper.SignalCommunication.Server.AsyncUserToken;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>
    /// The chat client as README starts it: the built program copied into a folder of its own with the
    /// startup files of u1003 (王五), run by the test driver (tests/ClientDriver) in a process of its own
    /// with the program's config; the server stand-in answers its IM calls. The local update service is
    /// played by a SignalCommunication server on a free port: it answers the config request with the
    /// stand-in's addresses and the version request with the current version, or offers 1.0.1. With a
    /// desktop, the client gets a display of its own with a window manager and a tray (Xvfb, openbox, trayer), as on a desktop.
    /// </summary>
    public sealed class ClientRun : IDisposable
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N")) + "/";
        public readonly BlockingCollection<TcpResponse> Requests = new BlockingCollection<TcpResponse>();
        private readonly ServerSocket service;
        private readonly Process driver;
        private readonly List<Process> desktop = new List<Process>();
        private UserToken link;
        private bool offerUpdate;
        private string display;

        public ClientRun(bool offerUpdate, bool withDesktop = false)
        {
            this.offerUpdate = offerUpdate;
            ServerStandIn.Program.Start();
            service = Prepare(Dir, "u1003", "王五", "ClientDriver.exe.config", () => offerUpdate, (token, request) => { link = token; Requests.Add(request); });
            File.Copy(Path.Combine(Root, "tests", "ClientDriver", "bin", "Debug", "ClientDriver.exe"), Dir + "ClientDriver.exe");

            var start = new ProcessStartInfo("mono", "ClientDriver.exe") { UseShellExecute = false, WorkingDirectory = Dir, RedirectStandardInput = true, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["TEMP"] = Dir + "temp";
            if (withDesktop)
            {
                // Xvfb picks a free display and names it on its output.
                var x = new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1280x1024x24 -nolisten tcp") { UseShellExecute = false, RedirectStandardOutput = true };
                desktop.Add(Process.Start(x));
                start.EnvironmentVariables["DISPLAY"] = display = ":" + desktop[0].StandardOutput.ReadLine();
                desktop.Add(Desktop.Start(display));
                // The tray that holds the icon, as in README's start.
                var tray = new ProcessStartInfo("trayer", "--edge bottom --align right --widthtype request") { UseShellExecute = false };
                tray.EnvironmentVariables["DISPLAY"] = display;
                desktop.Add(Process.Start(tray));
            }
            driver = Process.Start(start);
        }

        private static string Root
        {
            get
            {
                string root = Bin;
                while (!File.Exists(Path.Combine(root, "Valnetor.PCsKeeper.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
                return root;
            }
        }

        /// <summary>
        /// The built program copied into dir with the startup files of uid, its config (written as configFile)
        /// pointed at the local update service on a free port, and that service started: it hands each request
        /// to seen, then answers it with ServiceReply.
        /// </summary>
        internal static ServerSocket Prepare(string dir, string uid, string name, string configFile, Func<bool> offerUpdate, Action<UserToken, TcpResponse> seen = null)
        {
            string build = Path.Combine(Root, "004_ValnetorPCsKeeper", "bin", "Debug");
            foreach (string file in Directory.GetFiles(build, "*", SearchOption.AllDirectories))
            {
                string part = file.Substring(build.Length + 1);
                if (part.StartsWith("Users") || part.StartsWith("Startup") || part.StartsWith("Log")) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(dir + part));
                File.Copy(file, dir + part);
            }
            Directory.CreateDirectory(dir + "Startup");
            Directory.CreateDirectory(dir + "temp");
            LogicFixture.WriteStartupFiles(dir, uid, "tok-" + uid, name);

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            File.WriteAllText(dir + configFile, File.ReadAllText(dir + "Valnetor.PCsKeeper.exe.config").Replace("\"18100\"", "\"" + port + "\""));
            var service = new ServerSocket(10, 102400);
            service.Init();
            service.ReceiveClientData += (token, data) =>
            {
                var request = JsonConvert.DeserializeObject<TcpResponse>(new Base64Crypt().Decode(Encoding.UTF8.GetString(data)));
                seen?.Invoke(token, request);
                Reply(service, token, request, offerUpdate());
            };
            service.Start(new IPEndPoint(IPAddress.Loopback, port));
            return service;
        }

        private static void Reply(ServerSocket service, UserToken token, TcpResponse request, bool offerUpdate)
        {
            var reply = ServiceReply(request, offerUpdate);
            if (reply != null) service.SendMessage(token, Encoding.UTF8.GetBytes(new Base64Crypt().Encode(JsonConvert.SerializeObject(reply))));
        }

        /// <summary>The update service's reply to the client's config (10006) or version (10002) request; null for others.</summary>
        internal static TcpResponse ServiceReply(TcpResponse request, bool offerUpdate)
        {
            var reply = new TcpResponse(request.Code) { Type = ServerType.DataBaseService };
            if (request.Code == TcpCode.GetConfig)
            {
                const string api = "http://127.0.0.1:18126/api/";
                reply.Data.Add("AppConfigureInfo", new Dictionary<string, string>
                {
                    ["IP"] = "127.0.0.1", ["Port"] = "18159", ["UNI_APP_URL"] = api + "valnetor", ["CONVERSATION_APP_URL"] = api, ["AUTH_APP_URL"] = api,
                    ["Old_AUTH_APP_URL"] = api, ["OFF_LINE_URL"] = api + "im/", ["NewPlatform_API_Address"] = "http://127.0.0.1:18126/",
                    ["Endpoint"] = "http://127.0.0.1:18127", ["BucketName"] = "valnetor", ["FilePrefix"] = "chat/", ["AccessKeyId"] = "k", ["AccessKeySecret"] = "s", ["PartSize"] = "102400"
                });
            }
            else if (request.Code == TcpCode.GetVersionNo)
            {
                reply.Data.Add("Version", "1.0.0");
                reply.Data.Add("UpdateInfo", new ClientUpdateInfo { VersionNo = offerUpdate ? "1.0.1" : "1.0.0", VersionInfo = "修复若干问题", IsUpdate = offerUpdate });
            }
            else return null;
            return reply;
        }

        /// <summary>One driver command (see tests/ClientDriver/Program.cs) and its answer.</summary>
        public string Do(string command)
        {
            driver.StandardInput.WriteLine(command);
            return driver.StandardOutput.ReadLine();
        }

        public bool IsOpen(string type) => Do("open " + type) == "True";

        /// <summary>Keys pressed one after another on the desktop's keyboard (xdotool) and held a moment together, as a hand does.</summary>
        public void Keys(params string[] keys)
        {
            foreach (string action in new[] { "keydown", "keyup" })
            {
                Xdotool(action + " --delay 80 " + string.Join(" ", action == "keyup" ? Enumerable.Reverse(keys) : keys));
                System.Threading.Thread.Sleep(200);
            }
        }

        private void Xdotool(string arguments)
        {
            var xdotool = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false };
            xdotool.EnvironmentVariables["DISPLAY"] = display;
            Process.Start(xdotool).WaitForExit();
        }

        /// <summary>The left mouse button pressed and released on a control of the main window (xdotool), as a hand does.</summary>
        public void Click(string control)
        {
            string[] at = Do("at " + control).Split(' ');
            foreach (string action in new[] { $"mousemove {at[0]} {at[1]}", "mousedown 1", "mouseup 1" })
            {
                Xdotool(action);
                System.Threading.Thread.Sleep(150);
            }
        }

        /// <summary>Waits until the main window has loaded: its title bar is wired with the chat area's background.</summary>
        public void WaitForMainWindow() => Wait.Until(() => IsOpen("Main") && IsOpen("IMbackground"), 60000);

        public TcpResponse Next(TcpCode code, int ms = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (Requests.TryTake(out TcpResponse request, Math.Max(0, ms - (int)watch.ElapsedMilliseconds)))
                if (request.Code == code) return request;
            return null;
        }

        /// <summary>Whether the process ends (within 15 s) once the driver's input is closed; else it is killed.</summary>
        public bool Ends()
        {
            driver.StandardInput.Close();
            if (driver.WaitForExit(15000)) return true;
            driver.Kill();
            driver.WaitForExit();
            return false;
        }

        /// <summary>Ends the program as the tray menu does; a client waiting at the splash for the updater is first told the version.</summary>
        public void Dispose()
        {
            try
            {
                if (!driver.HasExited)
                {
                    if (IsOpen("StartForm"))
                    {
                        offerUpdate = false;
                        Reply(service, link, new TcpResponse(TcpCode.GetVersionNo), false);
                        for (var end = DateTime.Now.AddSeconds(30); !IsOpen("IMbackground") && DateTime.Now < end;) System.Threading.Thread.Sleep(100);
                    }
                    driver.StandardInput.WriteLine("tray-exit");
                    driver.StandardInput.Close();
                    driver.WaitForExit(15000);
                }
            }
            finally
            {
                if (!driver.HasExited) driver.Kill();
                foreach (Process p in Enumerable.Reverse(desktop)) Desktop.Stop(p);
                service.Stop();
                try { Directory.Delete(Dir, true); } catch (IOException) { }
            }
        }
    }

    public class ClientTests
    {
        [Fact]
        public void Job1_StartsThroughTheSplashToTheMainWindowWithTheUsersConversations()
        {
            using (var run = new ClientRun(false))
            {
                // The splash asks the update service for the settings and the version, then loads.
                Assert.Equal("u1003", JsonConvert.DeserializeObject<UserInfoModel>(run.Next(TcpCode.SeverTypeNotice).Data["UserInfoModel"].ToString()).UserID);
                Assert.NotNull(run.Next(TcpCode.GetConfig));
                Assert.NotNull(run.Next(TcpCode.GetVersionNo));
                Wait.Until(() => run.IsOpen("Main") && run.Do("rows").Contains("SingleTalkControl_g2001"), 60000);

                Assert.False(run.IsOpen("StartForm"));
                string[] config = run.Do("config").Split('|');
                Assert.Equal("1.0.0", config[0]);
                Assert.True(File.Exists(config[1] + "/UI/index.html"));
                Wait.Until(() => ServerStandIn.ImTcp.IsOnline("u1003"), 10000);
            }
        }

        [Fact]
        public void Job2_TitleBarAndHotkeysMinimiseMaximiseHideAndRestore_TrayExitCloses()
        {
            using (var run = new ClientRun(false, true))
            {
                run.WaitForMainWindow();
                // Every control of the window is in reach of a click (the title bar's buttons inside their box), once
                // the list has laid out the rows it loads.
                string outOfReach = "";
                for (var end = DateTime.Now.AddSeconds(10); (outOfReach = run.Do("unclickable")) != "" && DateTime.Now < end;) System.Threading.Thread.Sleep(200);
                Assert.True(outOfReach == "", outOfReach);
                // The window manager applies each change in its own time.
                Action<string, string> after = (command, expected) =>
                {
                    run.Do(command);
                    string state = "";
                    for (var end = DateTime.Now.AddSeconds(10); !(state = run.Do("state")).StartsWith(expected) && DateTime.Now < end;) System.Threading.Thread.Sleep(100);
                    Assert.StartsWith(expected, state);
                };
                after("click PicLess", "Minimized True");
                after("press LControlKey LMenu S", "Normal True");
                // The middle button, pressed and released with the mouse, maximises; again, it restores.
                run.Click("PicSmall");
                after("state", "Normal True " + run.Do("area") + " True");
                run.Click("PicSmall");
                after("state", "Normal True 880x600 False");

                using (var li = new Peer("u1002"))
                {
                    li.Send(6003, new { id = "w-hide-1", proxyid = "valnetor", uid = "u1002", nick = "李四", to = "u1003", type = "0", length = "2", msg = "在吗" });
                    Wait.Until(() => run.Do("rows").Contains("SingleTalkControl_u1002"), 15000);
                    run.Click("SingleTalkControl_u1002");
                    Wait.Until(() => run.Do("page").Contains("getChat("), 15000);

                    // The close button and Ctrl+Alt+H only hide the window to the tray; Ctrl+Alt+S on the keyboard brings it
                    // back (no window of the program has the keyboard then), and so does a click on the tray icon.
                    after("click PicClose", "Minimized False");
                    run.Keys("ctrl", "alt", "s");
                    after("state", "Normal");
                    after("press LControlKey LMenu H", "Minimized False");
                    Assert.Equal("ok", run.Do("tray-click"));
                    after("state", "Normal True");

                    // The window loaded once: a message to the open chat is painted once and read back once.
                    li.Send(6003, new { id = "w-hide-2", proxyid = "valnetor", uid = "u1002", nick = "李四", to = "u1003", type = "0", length = "3", msg = "看消息" });
                    Assert.Equal("w-hide-2", (string)li.Expect(6081)["data"]["data"]);
                    Assert.Throws<TimeoutException>(() => li.Expect(6081));
                    Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(run.Do("page"), "\"Id\":\"w-hide-2\"").Count);
                }

                string cache = run.Do("config").Split('|')[1];
                Assert.Equal("exited", run.Do("tray-exit"));
                Assert.False(Directory.Exists(cache));
                Assert.True(run.Ends(), "the program did not end");
            }
        }

        [Fact]
        public void Job7_AFirstMessageFromSomeoneWithoutARowCountsOnce()
        {
            using (var run = new ClientRun(false, true))
            using (var li = new Peer("u1002"))
            {
                run.WaitForMainWindow();
                li.Send(6003, new { id = "w-first-1", proxyid = "valnetor", uid = "u1002", nick = "李四", to = "u1003", type = "0", length = "2", msg = "你好" });
                Wait.Until(() => run.Do("rows").Contains("SingleTalkControl_u1002"), 15000);
                // Meanwhile the alert blinks the icon in the tray, and the client stays up.
                System.Threading.Thread.Sleep(3000);
                Assert.Equal("1", run.Do("unread u1002"));
            }
        }

        [Fact]
        public void Job11_AnOfferedUpdateIsPromptedAndAcceptingItAsksTheServiceToUpdate()
        {
            using (var run = new ClientRun(true))
            {
                Wait.Until(() => run.IsOpen("UpdateTip"), 60000);
                Assert.Contains("1.0.1", run.Do("tip"));
                Assert.Contains("修复若干问题", run.Do("tip"));

                run.Do("accept-update");
                TcpResponse request = run.Next(TcpCode.UpdateNotice);
                Assert.Equal(ServerType.ClentPCSkprert, request.Type);
                Assert.Equal("1.0.1", JsonConvert.DeserializeObject<ClientUpdateInfo>(request.Data["UpdateInfo"].ToString()).VersionNo);
                Assert.Equal("u1003", JsonConvert.DeserializeObject<Logic.StartupParameter>(request.Data["StartupParameter"].ToString()).UserId);
                // The client waits at the splash for the updater to replace it.
                Assert.True(run.IsOpen("StartForm"));
                Assert.Equal("", run.Do("config").Split('|')[0]);
            }
        }

        [Fact]
        public void Job12_TheMainWindowTakesItsTextsFromTheZhCnPackAndItsImagesFromResources()
        {
            using (var run = new ClientRun(false))
            {
                // The title comes with the pack, loaded in the background once the window shows (the designer's is "PC客户端").
                Wait.Until(() => run.IsOpen("Main") && !run.Do("title").StartsWith("PC客户端"), 60000);
                // The title bar shows no tip: the alert sound (Msg/Sound.wav) is found.
                run.WaitForMainWindow();
                Assert.Equal("K信客户端|K信|", run.Do("title"));
                Assert.Equal("True", run.Do("images"));
            }
        }
    }
}
