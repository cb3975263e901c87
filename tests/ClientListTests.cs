using System;
using System.Collections.Generic;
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
    /// Inside the chat client's AppDomain: finds the main window's controls and acts on them on their UI
    /// thread as the user's mouse and keyboard would (a click that opens a modal dialog is posted, so the
    /// dialog can then be answered).
    /// </summary>
    public sealed class ListDriver : MarshalByRefObject
    {
        public ListDriver()
        {
            string bin = Path.GetDirectoryName(typeof(ListDriver).Assembly.Location);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string path = Path.Combine(bin, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
        }

        public override object InitializeLifetimeService() => null;

        private static Form Form(string type) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible);

        private static Form Main => Form("Main");

        private static Control Find(Control parent, string name) => parent.Controls.Find(name, true).FirstOrDefault();

        private static object Get(object o, string member) =>
            (object)o.GetType().GetField(member, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(o)
            ?? o.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(o);

        private static T Ui<T>(Func<T> f) => (T)Main.Invoke(f);

        /// <summary>Raises a control's protected On... method (OnClick, OnMouseDown, OnKeyDown) on its UI thread, posted.</summary>
        private static void Post(Control c, string method, EventArgs e) =>
            c.BeginInvoke(new Action(() => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e })));

        public bool IsOpen(string type) => Form(type) != null;

        public void Screenshot(string path) => Ui(() => { using (var b = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height)) { Graphics.FromImage(b).CopyFromScreen(0, 0, 0, 0, b.Size); b.Save(path); } return 0; });

        private static Control Box => Find(Main, "FlConversationBox");

        /// <summary>The conversation rows top down: uid, then flags (T pinned, M muted, C current).</summary>
        public string[] Rows => Ui(() => Box.Controls.Cast<SingleTalkControl>().Select(r => r.Info.UserID + " " + r.Info.UserName + " "
            + ((r.Info.Flag & TalkFlag.IsStick) != 0 ? "T" : "") + ((r.Info.Flag & TalkFlag.DonItDisturb) != 0 ? "M" : "") + (r.IsCurrent ? "C" : "")
            + "|" + r.Info.LastMessage?.TipsText).ToArray());

        private static Control Row(string uid) => Find(Main, "SingleTalkControl_" + uid);

        public void Click(string uid) => Post(Row(uid), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

        public void RightClick(string uid) => Post(Row(uid), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));

        /// <summary>Chat pane title (the open conversation's name).</summary>
        public string ChatTitle => Ui(() => Find(Main, "LabUserTitle")?.Text);

        /// <summary>A row of the right-click menu: panelTOP (pin), panelDisturb (mute), labelDelete.</summary>
        public void Menu(string row)
        {
            var menu = (Form)Get(Find(Main, "LeftList"), "_RightMenu");
            Post(Find(menu, row), "OnClick", EventArgs.Empty);
        }

        /// <summary>Answers the open confirmation dialog; false if none is open.</summary>
        public bool Confirm(bool ok)
        {
            var tips = Form("FormTips");
            if (tips == null) return false;
            tips.BeginInvoke(new Action(() => ((IButtonControl)(ok ? tips.AcceptButton : tips.CancelButton)).PerformClick()));
            return true;
        }

        public string Probe() => Ui(() => { var add = Find(Main, "PicAdd"); var c = typeof(Controls.Left.LeftControl).GetProperty("Contact", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return $"add {add.Visible} {add.Enabled} {((PictureBox)add).Image != null} {add.Bounds} contact {c != null} menu {Get(Find(Main, "LeftList"), "_RightMenu") != null}"; });

        /// <summary>The tray menu's exit.</summary>
        public void Exit() => Main.BeginInvoke(new Action(Main_Load.CloseMainWindow));
    }

    /// <summary>
    /// The chat client as README starts it, signed in as u1005 (钱七): the built program copied into a folder
    /// (kept for a second start), with startup files, run in an AppDomain whose base is that folder. The
    /// local update service is played by a SignalCommunication server answering the config request with
    /// the server stand-in's addresses and the version request with the current version.
    /// </summary>
    public sealed class ListRun : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "list-" + Guid.NewGuid().ToString("N")) + "/";
        public ListDriver Client;
        private AppDomain domain;
        private Thread program;
        private readonly ServerSocket service = new ServerSocket(10, 102400);

        public ListRun()
        {
            ServerStandIn.Program.Start();
            string build = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(build, "Valnetor.PCsKeeper.sln"))) build = Path.GetDirectoryName(build.TrimEnd('/'));
            build = Path.Combine(build, "004_ValnetorPCsKeeper", "bin", "Debug");
            foreach (string file in Directory.GetFiles(build, "*", SearchOption.AllDirectories).Where(f => !f.Substring(build.Length).Contains("/Users/") && !f.Contains("/Startup/")))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Dir + file.Substring(build.Length + 1)));
                File.Copy(file, Dir + file.Substring(build.Length + 1));
            }
            Directory.CreateDirectory(Dir + "Startup");
            Directory.CreateDirectory(Dir + "temp");
            LogicFixture.WriteStartupFiles(Dir, "u1005", "tok-u1005", "钱七");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            File.WriteAllText(Dir + "Valnetor.PCsKeeper.exe.config", File.ReadAllText(Dir + "Valnetor.PCsKeeper.exe.config").Replace("\"18100\"", "\"" + port + "\""));
            service.Init();
            service.ReceiveClientData += (token, data) => Answer(token, JsonConvert.DeserializeObject<TcpResponse>(new Base64Crypt().Decode(Encoding.UTF8.GetString(data))));
            service.Start(new IPEndPoint(IPAddress.Loopback, port));
            Environment.SetEnvironmentVariable("TEMP", Dir + "temp");
            Start();
        }

        /// <summary>Starts the program and waits for its main window.</summary>
        public void Start()
        {
            domain = AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = Dir, ConfigurationFile = Dir + "Valnetor.PCsKeeper.exe.config" });
            program = new Thread(() => { try { domain.ExecuteAssembly(Dir + "Valnetor.PCsKeeper.exe"); } catch (Exception e) { File.WriteAllText("/tmp/l10-ex.txt", e.ToString()); } }) { IsBackground = true };
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            Client = (ListDriver)domain.CreateInstanceFromAndUnwrap(typeof(ListDriver).Assembly.Location, typeof(ListDriver).FullName);
            try { Wait.Until(() => Client.IsOpen("Main"), 60000); } catch { System.Diagnostics.Process.Start("import", "-window root /tmp/l10-fail.png").WaitForExit(); File.WriteAllText("/tmp/l10-dir.txt", Dir); throw; }
        }

        /// <summary>Exits through the tray menu and unloads the program.</summary>
        public void Exit()
        {
            Client.Exit();
            Assert.True(program.Join(10000));
            Task.Run(() => AppDomain.Unload(domain)).Wait(5000);
        }

        private void Answer(SignalCommunication.Server.AsyncUserToken token, TcpResponse request)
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
                reply.Data.Add("UpdateInfo", new ClientUpdateInfo { VersionNo = "1.0.0", IsUpdate = false });
            }
            else return;
            service.SendMessage(token, Encoding.UTF8.GetBytes(new Base64Crypt().Encode(JsonConvert.SerializeObject(reply))));
        }

        public void Dispose()
        {
            service.Stop();
            Task.Run(() => AppDomain.Unload(domain)).Wait(5000);
            //try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    public class ClientListTests
    {
        [Fact]
        public void Explore()
        {
            ServerStandIn.Program.Start();
            new System.Net.WebClient().UploadString("http://127.0.0.1:18126/api/addRemindUrl", JsonConvert.SerializeObject(new { SendUserId = "u1004", ReceiveUserId = "u1005", MsgType = "1", MsgContent = "周例会 09:30" }));
            using (var run = new ListRun())
            {
                Wait.Until(() => run.Client.Rows.Any(r => r.StartsWith("g2002")), 10000);
                var log = new List<string>(run.Client.Rows);
                run.Client.Click("g2002");
                Thread.Sleep(2000);
                log.Add("title " + run.Client.ChatTitle);
                log.AddRange(run.Client.Rows);
                run.Client.RightClick("g2002");
                Thread.Sleep(500);
                run.Client.Screenshot("/tmp/l10-2.png");
                run.Client.Menu("panelTOP");
                Thread.Sleep(1000);
                log.Add("top " + string.Join(",", ServerStandIn.Store.Groups["g2002"].Top));
                log.AddRange(run.Client.Rows);
                run.Client.RightClick("g2002");
                Thread.Sleep(500);
                run.Client.Menu("panelDisturb");
                Thread.Sleep(1000);
                log.Add("mute " + string.Join(",", ServerStandIn.Store.Groups["g2002"].Mute));
                log.AddRange(run.Client.Rows);
                run.Client.RightClick("remind");
                Thread.Sleep(500);
                run.Client.Menu("labelDelete");
                Thread.Sleep(1000);
                log.Add("confirm " + run.Client.Confirm(true));
                Thread.Sleep(1000);
                log.AddRange(run.Client.Rows);
                run.Client.Screenshot("/tmp/l10-3.png");
                File.WriteAllLines("/tmp/l10-rows.txt", log);
                run.Exit();
                run.Start();
                Thread.Sleep(3000);
                log.Add("restart");
                log.AddRange(run.Client.Rows);
                File.WriteAllLines("/tmp/l10-rows.txt", log);
            }
        }
    }
}
