using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Controls;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.Update.Public;
using Xunit;
using ServerSocket = Valnetor.PCsKeeper.SignalCommunication.Server.SocketManager;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>
    /// Inside the chat client's AppDomain: reads its windows and acts on them on their UI thread, as the
    /// user, the hook or the tray menu would.
    /// </summary>
    public sealed class ClientDomain : MarshalByRefObject
    {
        public ClientDomain()
        {
            string bin = Path.GetDirectoryName(typeof(ClientDomain).Assembly.Location);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string path = Path.Combine(bin, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
        }

        private static Form Open(string type) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type);

        private static Form Main => Open("Main");

        private static T Find<T>(string name) where T : Control => (T)Main.Controls.Find(name, true).First();

        private static void Ui(Form form, Action action) => form.Invoke(action);

        public bool IsOpen(string type) => Open(type)?.Visible == true;

        public string Title => Main.Text;

        public string TopTitle => Find<Label>("LabTitle").Text;

        public bool HasIconAndImages => Main.Icon != null && Find<PictureBox>("PicLess").Image != null && Find<PictureBox>("PicClose").Image != null;

        public string[] Rows => Find<Control>("FlConversationBox").Controls.Cast<Control>().Select(c => c.Name).ToArray();

        public string ZipCachePath => Config.ZipCachePath;

        public string LatestVersion => Config.LatestVersion;

        /// <summary>Window state, taskbar, size and whether the title bar counts as maximised.</summary>
        public string State => $"{Main.WindowState} {Main.ShowInTaskbar} {Main.Width}x{Main.Height} {Find<Top>("MainTop").IsMax}";

        public void Click(string name)
        {
            var control = Find<Control>(name);
            Ui(Main, () => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty }));
        }

        /// <summary>A key combination as the global hook reports it: each key down, then each key up.</summary>
        public void Press(params Keys[] keys)
        {
            Ui(Main, () =>
            {
                foreach (Keys key in keys) HooKHelper.hook_MainKeyDown(null, new KeyEventArgs(key));
                foreach (Keys key in keys) HooKHelper.hook_MainKeyUp(null, new KeyEventArgs(key));
            });
        }

        /// <summary>The tray menu's "退出K信".</summary>
        public void TrayExit() => Ui(Main, Main_Load.CloseMainWindow);

        public string UpdateTipText => string.Join("|", Open("UpdateTip").Controls.Cast<Control>().Select(c => c.Text));

        public void AcceptUpdate()
        {
            Form tip = Open("UpdateTip");
            Ui(tip, () => tip.Controls.OfType<Button>().First(b => b.Text == "立即更新").PerformClick());
        }
    }

    /// <summary>
    /// The chat client as README starts it: the built program copied into a folder of its own with the
    /// startup files of u1003 (王五), run in an AppDomain whose base is that folder and whose config is its
    /// exe.config; the server stand-in answers its IM calls. The local update service is played by a
    /// SignalCommunication server on a free port: it answers the config request with the stand-in's
    /// addresses and the version request with the current version, or with 1.0.1 when an update is offered.
    /// </summary>
    public sealed class ClientRun : IDisposable
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N")) + "/";
        public readonly BlockingCollection<TcpResponse> Requests = new BlockingCollection<TcpResponse>();
        public readonly ClientDomain Client;
        public readonly Thread Program;
        private readonly AppDomain domain;
        private readonly ServerSocket service = new ServerSocket(10, 102400);

        public ClientRun(bool offerUpdate)
        {
            ServerStandIn.Program.Start();
            string build = Bin;
            while (!File.Exists(Path.Combine(build, "Valnetor.PCsKeeper.sln"))) build = Path.GetDirectoryName(build.TrimEnd('/'));
            build = Path.Combine(build, "004_ValnetorPCsKeeper", "bin", "Debug");
            foreach (string file in Directory.GetFiles(build, "*", SearchOption.AllDirectories).Where(f => !f.Substring(build.Length).Contains("/Users/") && !f.Contains("/Startup/")))
            {
                string target = Dir + file.Substring(build.Length + 1);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.CreateDirectory(Dir + "Startup");
            Directory.CreateDirectory(Dir + "temp");
            LogicFixture.WriteStartupFiles(Dir, "u1003", "tok-u1003", "王五");

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string config = Dir + "Valnetor.PCsKeeper.exe.config";
            File.WriteAllText(config, File.ReadAllText(config).Replace("\"18100\"", "\"" + port + "\""));
            service.Init();
            service.ReceiveClientData += (token, data) => Answer(token, JsonConvert.DeserializeObject<TcpResponse>(new Base64Crypt().Decode(Encoding.UTF8.GetString(data))), offerUpdate);
            service.Start(new IPEndPoint(IPAddress.Loopback, port));

            Environment.SetEnvironmentVariable("TEMP", Dir + "temp");
            domain = AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = Dir, ConfigurationFile = config });
            Program = new Thread(() => domain.ExecuteAssembly(Dir + "Valnetor.PCsKeeper.exe")) { IsBackground = true };
            Program.SetApartmentState(ApartmentState.STA);
            Program.Start();
            Client = (ClientDomain)domain.CreateInstanceFromAndUnwrap(typeof(ClientDomain).Assembly.Location, typeof(ClientDomain).FullName);
        }

        private void Answer(SignalCommunication.Server.AsyncUserToken token, TcpResponse request, bool offerUpdate)
        {
            Requests.Add(request);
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
            else return;
            service.SendMessage(token, Encoding.UTF8.GetBytes(new Base64Crypt().Encode(JsonConvert.SerializeObject(reply))));
        }

        public TcpResponse Next(TcpCode code, int ms = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (Requests.TryTake(out TcpResponse request, Math.Max(0, ms - (int)watch.ElapsedMilliseconds)))
                if (request.Code == code) return request;
            return null;
        }

        public void Dispose()
        {
            service.Stop();
            Task.Run(() => AppDomain.Unload(domain)).Wait(5000);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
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
                Wait.Until(() => run.Client.IsOpen("Main") && run.Client.Rows.Contains("SingleTalkControl_g2001"), 60000);

                Assert.False(run.Client.IsOpen("StartForm"));
                Assert.Equal("1.0.0", run.Client.LatestVersion);
                Assert.True(File.Exists(run.Client.ZipCachePath + "/UI/index.html"));
                Wait.Until(() => ServerStandIn.ImTcp.IsOnline("u1003"), 10000);
            }
        }

        [Fact]
        public void Job2_TitleBarAndHotkeysMinimiseMaximiseHideAndRestore_TrayExitCloses()
        {
            using (var run = new ClientRun(false))
            {
                Wait.Until(() => run.Client.IsOpen("Main"), 60000);
                run.Client.Click("PicLess");
                Assert.StartsWith("Minimized True", run.Client.State);
                run.Client.Press(Keys.LControlKey, Keys.LMenu, Keys.S);
                Assert.StartsWith("Normal True 880x600 False", run.Client.State);

                run.Client.Click("PicSmall");
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                Assert.Equal($"Normal True {area.Width}x{area.Height} True", run.Client.State);
                run.Client.Click("PicSmall");
                Assert.Equal("Normal True 880x600 False", run.Client.State);

                // The close button and Ctrl+Alt+H only hide the window to the tray; Ctrl+Alt+S brings it back.
                run.Client.Click("PicClose");
                Assert.StartsWith("Minimized False", run.Client.State);
                run.Client.Press(Keys.LControlKey, Keys.LMenu, Keys.S);
                Assert.StartsWith("Normal", run.Client.State);
                run.Client.Press(Keys.LControlKey, Keys.LMenu, Keys.H);
                Assert.StartsWith("Minimized False", run.Client.State);
                run.Client.Press(Keys.LControlKey, Keys.LMenu, Keys.S);
                Assert.StartsWith("Normal True", run.Client.State);

                string cache = run.Client.ZipCachePath;
                run.Client.TrayExit();
                Assert.True(run.Program.Join(10000));
                Assert.False(Directory.Exists(cache));
            }
        }

        [Fact]
        public void Job11_AnOfferedUpdateIsPromptedAndAcceptingItAsksTheServiceToUpdate()
        {
            using (var run = new ClientRun(true))
            {
                Wait.Until(() => run.Client.IsOpen("UpdateTip"), 60000);
                Assert.Contains("1.0.1", run.Client.UpdateTipText);
                Assert.Contains("修复若干问题", run.Client.UpdateTipText);

                run.Client.AcceptUpdate();
                TcpResponse request = run.Next(TcpCode.UpdateNotice);
                Assert.Equal(ServerType.ClentPCSkprert, request.Type);
                Assert.Equal("1.0.1", JsonConvert.DeserializeObject<ClientUpdateInfo>(request.Data["UpdateInfo"].ToString()).VersionNo);
                Assert.Equal("u1003", JsonConvert.DeserializeObject<Logic.StartupParameter>(request.Data["StartupParameter"].ToString()).UserId);
                // The client waits at the splash for the updater to replace it.
                Assert.True(run.Client.IsOpen("StartForm"));
                Assert.Equal("", run.Client.LatestVersion);
            }
        }

        [Fact]
        public void Job12_TheMainWindowTakesItsTextsFromTheZhCnPackAndItsImagesFromResources()
        {
            using (var run = new ClientRun(false))
            {
                Wait.Until(() => run.Client.IsOpen("Main"), 60000);
                Assert.Equal("K信客户端", run.Client.Title);
                Assert.Equal("K信", run.Client.TopTitle);
                Assert.True(run.Client.HasIconAndImages);
            }
        }
    }
}
