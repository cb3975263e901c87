using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Chromium.WebBrowser;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Valnetor.PCsKeeper.Controls;
using Valnetor.PCsKeeper.Logic;
using Xunit;
using ServerSocket = Valnetor.PCsKeeper.SignalCommunication.Server.SocketManager;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>
    /// Inside the chat client's AppDomain: acts on its windows on their UI thread as the user's mouse and
    /// keyboard would (a click that opens a modal window is posted, so the window can then be answered),
    /// calls the chat page's functions as the page's script does (on the UI thread, as ChromiumFX invokes
    /// its callbacks), and notes every window that shows, with its text (a TipOk closes itself at once).
    /// </summary>
    public sealed class ChatDriver : MarshalByRefObject
    {
        private readonly List<string> seen = new List<string>();

        public ChatDriver() { new Thread(Watch) { IsBackground = true }.Start(); }

        public override object InitializeLifetimeService() => null;

        private void Watch()
        {
            while (true)
            {
                try
                {
                    foreach (Form f in Forms().Where(f => f.Visible))
                    {
                        string s = f.GetType().Name + ":" + (f is TipOk t ? t.TipText : f.Text + (f.GetType().Name == "MessageBoxForm" ? " " + Get(f, "msgbox_text") : ""));
                        lock (seen) if (!seen.Contains(s)) seen.Add(s);
                    }
                }
                catch (InvalidOperationException) { }
                Thread.Sleep(20);
            }
        }

        /// <summary>The windows shown so far ("type:text"), then forgets them.</summary>
        public string[] Seen() { lock (seen) { var s = seen.ToArray(); seen.Clear(); return s; } }

        /// <summary>The open windows (read from any thread: retried while the UI thread changes the list).</summary>
        private static Form[] Forms()
        {
            while (true) try { return Application.OpenForms.Cast<Form>().ToArray(); } catch (InvalidOperationException) { }
        }

        private static Form Form(string type) => Forms().FirstOrDefault(f => f.GetType().Name == type && f.Visible);

        private static Form Main => Form("Main");

        /// <summary>Whether a control of the open window of that type takes clicks.</summary>
        public bool Enabled(string type, string name) => Form(type) is Form window && Ui(() => All(window).First(x => x.Name == name).Enabled);

        /// <summary>The open window of that type, with each of its controls in reach of a click.</summary>
        public bool InReach(string type) => Form(type) is Form window && Desktop.Unclickable(window).Length == 0;

        /// <summary>The tray icon blinks: the new-message alert is on.</summary>
        public bool Alerting => ((System.Timers.Timer)typeof(Logic.Mail.NotifyIconHelper).GetField("_ExecTimer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Enabled;

        /// <summary>Stops the alert, as the title bar's buttons do.</summary>
        public void StopAlert() => Logic.Mail.Main_Load.NotifyStop();

        private static IEnumerable<Control> All(Control c) => Desktop.All(c);

        /// <summary>The first visible control of that name in the main window, else in any window.</summary>
        private static Control Find(string name) => new[] { Main }.Concat(Forms()).Where(f => f != null && f.Visible)
            .SelectMany(All).FirstOrDefault(c => c.Name == name && c.Visible);

        private static bool hung;

        /// <summary>Runs f on the UI thread (20 s at most; once it has hung, the rest of the run fails at once).</summary>
        private static T Ui<T>(Func<T> f)
        {
            if (hung) throw new TimeoutException("the UI thread hung");
            IAsyncResult r = Main.BeginInvoke(f);
            if (!r.AsyncWaitHandle.WaitOne(20000)) { hung = true; throw new TimeoutException("the UI thread is busy"); }
            return (T)Main.EndInvoke(r);
        }

        private static void Raise(Control c, string method, EventArgs e) => typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });

        private static void Post(Control c, string method, EventArgs e) => c.BeginInvoke(new Action(() => Raise(c, method, e)));

        private static object Get(object o, string member) => (object)o.GetType().GetField(member, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(o)
            ?? o.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>The main window shows and its list has made its right-click menu (the last step of its loading).</summary>
        public bool Ready => Main != null && Get(Find("LeftList"), "_RightMenu") != null;

        public bool IsOpen(string type) => Form(type) != null;

        /// <summary>A message as the client stored it (its text), null if it has none.</summary>
        public string Stored(string id) => new Logic.IM.MessageBiz().GetMessage(id)?.Msg;

        /// <summary>Clicks a control (a picture, label or button) of any window: the pointer goes to it, then it is clicked.</summary>
        public void Click(string name) => Press(Find(name));

        private static void Press(Control c) => c.BeginInvoke(new Action(() =>
        {
            Cursor.Position = c.PointToScreen(new Point(c.Width / 2, c.Height / 2));
            Raise(c, "OnClick", EventArgs.Empty);
        }));

        /// <summary>Opens a conversation: the pointer goes to its row and the left button goes down.</summary>
        public void Open(string uid)
        {
            Control row = Find("SingleTalkControl_" + uid);
            row.BeginInvoke(new Action(() =>
            {
                Cursor.Position = row.PointToScreen(new Point(5, 5));
                Raise(row, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            }));
        }

        /// <summary>A row of the list: "unread|last message|draft".</summary>
        public string Row(string uid) => Ui(() => Find("SingleTalkControl_" + uid) is SingleTalkControl r
            ? r.NoReadRecordCount + "|" + r.Info.LastMessage?.TipsText + "|" + (r.Info.IsDraft ? r.Info.LastMessage.DraftText : "") : null);

        /// <summary>The chat pane's title and the user's position beside it.</summary>
        public string Title => Ui(() => Find("LabUserTitle")?.Text + "|" + Find("labNameInfo")?.Text);

        /// <summary>The scripts given to the chat page, or to the history panel's page.</summary>
        public string Page(bool history = false) => Ui(() =>
        {
            if (!(Find(history ? "UserDissolveTheGroup" : "ImMsgWindow") is Control pane)) return "";
            ChromiumWebBrowser page = All(pane).OfType<ChromiumWebBrowser>().Last();
            lock (page.Pages) return string.Join("\n", page.Scripts);
        });

        /// <summary>Calls a function the chat page's script calls (recallMessage, messageCopy, showImg ...).</summary>
        public void Js(string function, params string[] args)
        {
            ChromiumWebBrowser page = All(Find("ImMsgWindow")).OfType<ChromiumWebBrowser>().Last();
            JSFunction f = page.GlobalObject.Functions[function];
            page.BeginInvoke(new Action(() => typeof(JSFunction).GetMethod("Call", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { page, args })));
        }

        /// <summary>The composer's text, as shown and as its accessible value (an emoticon is '?').</summary>
        public string Box => Ui(() => Find("txtMsgBox").Text + "|" + Find("txtMsgBox").AccessibilityObject.Value);

        /// <summary>Types into the composer: its text, the caret after it.</summary>
        public void Type(string text) => Ui(() => { var box = (TextBoxBase)Find("txtMsgBox"); box.Text = text; box.Select(text.Length, 0); return text; });

        /// <summary>A key pressed in the composer (Enter sends, Ctrl+Enter does not): its key-down, then Enter's newline unless the key-down suppressed it.</summary>
        public void Key(Keys key) => Find("txtMsgBox").BeginInvoke(new Action(() =>
        {
            var box = (TextBoxBase)Find("txtMsgBox");
            var down = new KeyEventArgs(key);
            Raise(box, "OnKeyDown", down);
            if (key == Keys.Enter && !down.SuppressKeyPress) box.SelectedText = "\n";
        }));

        public string Clipboard => Ui(() => System.Windows.Forms.Clipboard.GetText());

        /// <summary>Picks files in the open-file dialog (full paths, quoted) and opens them.</summary>
        public bool PickFiles(string names)
        {
            Form dialog = Forms().FirstOrDefault(f => f.Visible && f.Text == "请选择要上传的文件");
            if (dialog == null) return false;
            // A second to look at the list, as a user does: Mono's dialog hangs when it is accepted while its
            // thread still makes the thumbnails of the folder's pictures (that thread holds a lock the accept takes).
            Thread.Sleep(1000);
            dialog.BeginInvoke(new Action(() =>
            {
                All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = names;
                dialog.AcceptButton.PerformClick();
            }));
            return true;
        }

        /// <summary>Drags a rectangle on the open screenshot tool (screen coordinates).</summary>
        public bool Drag(Rectangle r)
        {
            Form tool = Form("CaptureImageTool");
            tool?.BeginInvoke(new Action(() =>
            {
                Raise(tool, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.Left, r.Top, 0));
                Raise(tool, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, r.Right, r.Bottom, 0));
                Raise(tool, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, r.Right, r.Bottom, 0));
            }));
            return tool != null;
        }

        /// <summary>The text of the open window of that type (FormTips body, ErrorDisplay list), null while none is open.</summary>
        public string Text(string type) => Form(type) == null ? null : Ui(() => string.Join("|", All(Form(type)).Select(c => c.Text).Where(t => t != "")));

        /// <summary>Answers the open dialog with its OK (accept) button.</summary>
        public bool Ok(string type)
        {
            Form f = Form(type);
            f?.BeginInvoke(new Action(() => f.AcceptButton.PerformClick()));
            return f != null;
        }

        public void Close(string type) { Form f = Form(type); f?.BeginInvoke(new Action(f.Close)); }

        /// <summary>Clicks a control of that name in the open window of that type (a department or member of
        /// the contact picker, an emoticon); false while there is none.</summary>
        public bool Click(string type, string name)
        {
            Control c = Form(type) == null ? null : All(Form(type)).FirstOrDefault(x => x.Name == name && x.Visible);
            if (c != null) Post(c, "OnClick", EventArgs.Empty);
            return c != null;
        }

        /// <summary>The history panel's search box: the keyword, then Enter.</summary>
        public void Search(string keyword) => Find("UserDissolveTheGroup").BeginInvoke(new Action(() =>
        {
            Control box = All(Find("UserDissolveTheGroup")).First(c => c.Name == "TxtSearch");
            box.Text = keyword;
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }));

        /// <summary>The names of the visible controls of the open window of that type (a picked member with "+").</summary>
        public string Names(string type) => Form(type) == null ? "" : string.Join(",", All(Form(type)).Where(x => x.Visible).Select(x => x.Name + (x is OrganizationUser u && u.IsSelect ? "+" : "")));

        public void Exit() => Main.BeginInvoke(new Action(Logic.Mail.Main_Load.CloseMainWindow));
    }

    /// <summary>
    /// The chat client as README starts it, signed in as 李四 (u1002): the built program copied into a folder
    /// (kept for a second start) with its startup files, run in an AppDomain whose base is that folder; the
    /// local update service is played by a SignalCommunication server answering the config request with the
    /// server stand-in's addresses and the version request with the current version. The user's desktop
    /// folder (where the open-file dialog starts) is one of the folder's own.
    /// </summary>
    public sealed class ChatRun : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "chat-" + Guid.NewGuid().ToString("N")) + "/";
        public ChatDriver Client;
        private AppDomain domain;
        private Thread program;
        private readonly ServerSocket service;

        public ChatRun()
        {
            service = ClientRun.Prepare(Dir, "u1002", "李四", "Valnetor.PCsKeeper.exe.config", () => false);
            File.Copy(typeof(ChatDriver).Assembly.Location, Dir + Path.GetFileName(typeof(ChatDriver).Assembly.Location));
            Directory.CreateDirectory(Dir + "Desktop");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Dir + "Desktop");
        }

        /// <summary>
        /// A first start, as a program of its own, ended (killed) once it is online and has cached the conversation list,
        /// so the next start loads that list and takes new messages from the offline pull.
        /// </summary>
        public void FirstStart()
        {
            var start = new System.Diagnostics.ProcessStartInfo("mono", "Valnetor.PCsKeeper.exe") { UseShellExecute = false, WorkingDirectory = Dir };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["TEMP"] = Dir + "temp";
            using (var first = System.Diagnostics.Process.Start(start))
            {
                // Online: the main window shows, long after the list was cached.
                try { Wait.Until(() => ServerStandIn.ImTcp.IsOnline("u1002") && File.ReadAllText(Dir + "Users/u1002/Xml/Conversation/u1002_Conversation.xml").Contains("</ArrayOfTalkInfo>"), 90000); }
                finally { first.Kill(); first.WaitForExit(); }
            }
        }

        /// <summary>Starts the program and waits for its main window.</summary>
        public void Start()
        {
            Environment.SetEnvironmentVariable("TEMP", Dir + "temp");
            domain = AppDomain.CreateDomain("chat", null, new AppDomainSetup { ApplicationBase = Dir, ConfigurationFile = Dir + "Valnetor.PCsKeeper.exe.config" });
            program = new Thread(() => domain.ExecuteAssembly(Dir + "Valnetor.PCsKeeper.exe")) { IsBackground = true };
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            Client = (ChatDriver)domain.CreateInstanceAndUnwrap(typeof(ChatDriver).Assembly.FullName, typeof(ChatDriver).FullName);
            Wait.Until(() => Client.Ready, 90000);
        }

        /// <summary>Exits through the tray menu and unloads the program.</summary>
        public void Dispose()
        {
            Client.Exit();
            program.Join(10000);
            Task.Run(() => AppDomain.Unload(domain)).Wait(5000);
            service.Stop();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// One running client (李四) and 张三 (u1001) on the IM server at the other end. The client has run once
    /// before (a first start takes the whole history from the server); while it is away, 张三 writes to 李四,
    /// so that message waits on the server for the offline pull of this start.
    /// </summary>
    public sealed class ChatFixture : IDisposable
    {
        public const string OfflineText = "你不在时我发的";
        public readonly Peer Zhang;
        public readonly ChatRun Run;
        public readonly string Files = Path.Combine(Path.GetTempPath(), "chat-files-" + Guid.NewGuid().ToString("N")) + "/";

        public ChatFixture()
        {
            ServerStandIn.Program.Start();
            Zhang = new Peer("u1001");
            Directory.CreateDirectory(Files);
            Run = new ChatRun();
            Run.FirstStart();
            Wait.Until(() => !ServerStandIn.ImTcp.IsOnline("u1002"), 10000);
            Zhang.Send(6003, new { id = "c-offline-1", proxyid = "valnetor", uid = "u1001", nick = "张三", to = "u1002", type = "0", length = "7", msg = OfflineText });
            Zhang.Expect(6003, e => (string)e["state"] == "1" && (string)e["data"] == "c-offline-1");
            Run.Start();
            // The pull starts 10 s after the login's offline notice.
            Wait.Until(() => (OfflineRow = Run.Client.Row("u1001"))?.Contains("|" + OfflineText + "|") == true, 40000);
        }

        /// <summary>张三's row once the offline pull brought his message.</summary>
        public string OfflineRow;

        public void Dispose()
        {
            Run.Dispose();
            Zhang.Dispose();
            try { Directory.Delete(Files, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The chat jobs of the client (PLAN.md 6, 7, 9) done in the running client as its user does them, with
    /// 张三 answering over the IM server; then the rules they rest on.
    /// </summary>
    [Collection("LocalDatabase")]
    public class ChatTests : IClassFixture<ChatFixture>
    {
        private readonly ChatFixture f;
        private ChatDriver Client => f.Run.Client;

        public ChatTests(ChatFixture fixture) { f = fixture; }

        private void Until(Func<bool> done, [CallerLineNumber] int line = 0)
        {
            try { Wait.Until(done, 15000); }
            catch (TimeoutException) { throw new TimeoutException("line " + line + ": " + Client.Title + " / " + Client.Row("u1001") + " / " + Client.Box + " / " + string.Join(",", Client.Seen())); }
        }

        /// <summary>Opens the chat with 张三 (from another one, so the pane loads it again).</summary>
        private void OpenZhang()
        {
            Client.Open("g2001");
            Until(() => Client.Title.StartsWith("项目组"));
            Client.Open("u1001");
            Until(() => Client.Title == "张三|工程师" && Client.Page().Contains("getChat("));
        }

        /// <summary>Opens the emoticon panel and clicks one: the box shows its image (a "?" in the text).</summary>
        private void InsertEmoticon(string pictureBox)
        {
            Client.Click("Picsmile");
            Until(() => Client.InReach("Main") && Client.InReach("UserFace"));
            Until(() => Client.Click("UserFace", pictureBox));
            Until(() => Client.Box.EndsWith("?"));
        }

        /// <summary>The next message 张三 gets (a relayed 6003, not the answer to his own): its data.</summary>
        private JToken Next() => f.Zhang.Expect(6003, e => (string)e["state"] == "-1")["data"];

        /// <summary>The id the page shows for the last message of this text.</summary>
        private string Shown(string text)
        {
            string line = null;
            Until(() => (line = Client.Page().Split('\n').LastOrDefault(l => l.StartsWith("sendOneMsg(") && l.Contains("\"Msg\":" + JsonConvert.SerializeObject(text)))) != null);
            return System.Text.RegularExpressions.Regex.Match(line, "\"Id\":\"([^\"]+)\"").Groups[1].Value;
        }

        private string SendText(string text)
        {
            Client.Type(text);
            Client.Click("BtSendMsg");
            Assert.Equal(text, (string)Next()["msg"]);
            return Shown(text);
        }

        private string File(string name, long length)
        {
            using (var s = System.IO.File.Create(f.Files + name)) s.SetLength(length);
            return f.Files + name;
        }

        private static byte[] Download(string url) => new WebClient().DownloadData(url);

        [Fact]
        public void Job6_OpeningAChat_ShowsItsTitleAndHistoryInThePage()
        {
            OpenZhang();
            string page = Client.Page();
            Assert.Contains("mark('李四1002')", page);
            Assert.Contains("早上好，接口文档发你了", page);
            Assert.Contains("收到，谢谢", page);
        }

        [Fact]
        public void Job6_TextIsSentWithTheButtonAndWithEnter_ThenDelivered()
        {
            OpenZhang();
            string id = SendText("用按钮发的");
            Until(() => Client.Page().Contains($"MessageStatus('{id}','1'"));

            Client.Type("用回车发的");
            Client.Key(Keys.Control | Keys.Enter);
            Assert.NotNull(Client.Box); // read after the key was handled, so a send it posted has run before the next read
            Assert.Equal("用回车发的|用回车发的", Client.Box);
            Client.Key(Keys.Enter);
            Assert.Equal("用回车发的", (string)Next()["msg"]);
            Until(() => Client.Box == "|");
        }

        [Fact]
        public void Job6_AnUnsentTextStaysAsADraftWhenLeavingTheChat()
        {
            OpenZhang();
            Client.Type("还没写完");
            Client.Open("g2001");
            Until(() => Client.Row("u1001").EndsWith("|还没写完"));
            Client.Open("u1001");
            Until(() => Client.Box.StartsWith("还没写完|"));
            Assert.EndsWith("|", Client.Row("u1001"));
            Client.Type("");
        }

        [Fact]
        public void Job6_AnEmoticonIsInsertedAndSentAsItsName()
        {
            OpenZhang();
            Client.Type("好 ");
            InsertEmoticon("pictureBox1");
            Assert.Equal("好  |好 ?", Client.Box);
            Client.Click("BtSendMsg");
            Assert.Equal("好 [调皮]", (string)Next()["msg"]);
        }

        [Fact]
        public void Job6_AnEmoticonAfterADraftIsSentAsItsOwnName()
        {
            OpenZhang();
            Client.Type("草稿 ");
            InsertEmoticon("pictureBox1");
            Client.Open("g2001");
            Until(() => Client.Row("u1001").EndsWith("|草稿 [调皮]"));
            Client.Open("u1001");
            Until(() => Client.Box.StartsWith("草稿 [调皮]|"));
            Client.Type("好 ");
            InsertEmoticon("pictureBox2");
            Client.Click("BtSendMsg");
            Assert.Equal("好 [流汗]", (string)Next()["msg"]);
        }

        [Fact]
        public void Job6_AFileAndAPictureAreUploadedAndSentWithTheirAddress()
        {
            OpenZhang();
            string doc = f.Files + "周报.txt", photo = f.Files + "photo.png";
            System.IO.File.WriteAllText(doc, "本周完成了接口联调");
            using (var bmp = new Bitmap(64, 48)) bmp.Save(photo, ImageFormat.Png);
            foreach (var (path, type) in new[] { (doc, "4"), (photo, "2") })
            {
                Client.Click("Picfile");
                Until(() => Client.PickFiles(path));
                JToken sent = Next();
                Assert.Equal(type, (string)sent["type"]);
                Assert.StartsWith("http://127.0.0.1:18127/valnetor/chat/SingleChat/", (string)sent["msg"]);
                Assert.Equal(System.IO.File.ReadAllBytes(path), Download((string)sent["msg"]));
                Until(() => Client.Page().Contains($"progress('{sent["id"]}','100'"));
            }
        }

        [Fact]
        public void Job6_AScreenshotIsCapturedConfirmedAndSentAsAPicture()
        {
            OpenZhang();
            Client.Click("Piccut");
            Until(() => Client.Drag(new Rectangle(10, 10, 120, 80)));
            Until(() => Client.IsOpen("SendPhotoTip"));
            Client.Click("LabOK");
            JToken sent = Next();
            Assert.Equal("2", (string)sent["type"]);
            using (var image = Image.FromStream(new MemoryStream(Download((string)sent["msg"]))))
                Assert.Equal(new Size(120, 80), image.Size);
        }

        [Fact]
        public void Job6_AMessageIsRecalledWithinTheTimeLimit()
        {
            OpenZhang();
            string id = SendText("这句说错了");
            Client.Js("recallMessage", id, "{u1002}撤回了一条消息");
            Assert.Equal("李四撤回了一条消息", (string)f.Zhang.Expect(6028)["data"]["notice"]);
            Until(() => Client.Page().Contains($"replaceRecallMsg(\"{id}\",\"你撤回了一条消息\")"));
        }

        [Fact]
        public void Job6_CopyPutsTheTextOnTheClipboard()
        {
            OpenZhang();
            Client.Seen();
            Client.Js("messageCopy", "m-seed-2");
            Until(() => Client.Clipboard == "收到，谢谢");
            Until(() => Client.Seen().Contains("TipOk:复制成功"));
            // The notice closes itself half a second later (and the main window takes the focus back).
            Until(() => !Client.IsOpen("TipOk"));
        }

        [Fact]
        public void Job6_ForwardSendsTheMessageToThePickedContact()
        {
            OpenZhang();
            Client.Js("messageForward", "m-seed-1");
            // The picker first opens the department under a fixed point of its tree by itself (研发部: 张三, 李四, 王五),
            // the last step 100 ms after its list shows.
            Until(() => new[] { "u1001", "u1002", "u1003" }.All(u => Client.Names("Contact").Contains("organizationUser" + u)));
            Until(() =>
            {
                // Picked; clicked again only when the list, rebuilt meanwhile by the picker's own click, lost the pick.
                if (Client.Names("Contact").Contains("organizationUseru1001+")) return true;
                Client.Click("Contact", "organizationUseru1001");
                Thread.Sleep(1000);
                return false;
            });
            Until(() => Client.Enabled("Contact", "BtOK"));
            Client.Click("Contact", "LabOK");
            JToken sent = Next();
            Assert.Equal("早上好，接口文档发你了", (string)sent["msg"]);
            Assert.NotEqual("m-seed-1", (string)sent["id"]);
        }

        [Fact]
        public void Job6_TheToDoFlagMarksTheMessageHereAndOnTheServer()
        {
            OpenZhang();
            Client.Js("updateMessageBacklog", "m-seed-2", "1");
            Until(() => Client.Page().Contains("getBacklog('[{") && Client.Page().Split('\n').Last(l => l.StartsWith("getBacklog(")).Contains("m-seed-2"));
            Assert.Contains("u1002", ServerStandIn.Store.Message("m-seed-2").Backlog);
            Client.Js("updateMessageBacklog", "m-seed-2", "0");
            Until(() => Client.Page().Split('\n').Last(l => l.StartsWith("getBacklog(")) == "getBacklog('[]')");
        }

        [Fact]
        public void Job6_APictureOpensInTheImageViewer()
        {
            OpenZhang();
            string photo = f.Files + "看图.png";
            using (var bmp = new Bitmap(40, 30)) bmp.Save(photo, ImageFormat.Png);
            Client.Js("showImg", JsonConvert.SerializeObject(new[] { photo }), photo);
            Until(() => Client.IsOpen("UserPhoto"));
            Client.Close("UserPhoto");
        }

        [Fact]
        public void Job6_ASendersNameOpensTheirCard()
        {
            OpenZhang();
            Client.Js("showUserInfo", "u1001");
            Until(() => Client.Text("UserCard") is string card && card.Contains("张三") && card.Contains("13800001001"));
            Client.Close("UserCard");
        }

        [Fact]
        public void Job7_ALiveMessageShowsInTheOpenChatOrRaisesTheUnreadCount_AndIsReadBack()
        {
            OpenZhang();
            f.Zhang.Send(6003, new { id = "c-live-1", proxyid = "valnetor", uid = "u1001", nick = "张三", to = "u1002", type = "0", length = "2", msg = "在吗" });
            Until(() => Client.Page().Contains("\"Id\":\"c-live-1\""));
            Assert.Equal("c-live-1", (string)f.Zhang.Expect(6081)["data"]["data"]);
            Until(() => Client.Row("u1001").StartsWith("0|在吗"));

            Client.Open("g2001");
            Until(() => Client.Title.StartsWith("项目组"));
            Client.StopAlert();
            Assert.False(Client.Alerting);
            f.Zhang.Send(6003, new { id = "c-live-2", proxyid = "valnetor", uid = "u1001", nick = "张三", to = "u1002", type = "0", length = "3", msg = "看消息" });
            // A message to a conversation not open raises the alert (the tray icon blinks, the sound plays).
            Until(() => Client.Row("u1001").StartsWith("1|看消息") && Client.Alerting);
            Client.Open("u1001");
            Until(() => Client.Row("u1001").StartsWith("0|"));
        }

        [Fact]
        public void Job7_AReadReceiptMarksTheSentMessageRead()
        {
            OpenZhang();
            string id = SendText("看到请回复");
            f.Zhang.Send(6081, new { id = "c-read-1", uid = "u1001", to = "u1002", type = "0", data = id });
            Until(() => Client.Page().Contains($"MessageStatus('{id}','0'"));
        }

        [Fact]
        public void Job7_AMessageSentWhileAwayArrivesByTheOfflinePull()
        {
            Assert.Equal("1|" + ChatFixture.OfflineText + "|", f.OfflineRow);
            Assert.Equal(ChatFixture.OfflineText, Client.Stored("c-offline-1"));
        }

        [Fact]
        public void Job7_ARecallByTheOtherSideReplacesTheMessage()
        {
            OpenZhang();
            f.Zhang.Send(6003, new { id = "c-recall-1", proxyid = "valnetor", uid = "u1001", nick = "张三", to = "u1002", type = "0", length = "3", msg = "发错了" });
            Until(() => Client.Page().Contains("\"Id\":\"c-recall-1\""));
            f.Zhang.Send(6028, new { id = "c-recall-1", uid = "u1001", notice = "{u1001}撤回了一条消息", code = "6003", to = "u1002", data = "c-recall-1" });
            Until(() => Client.Page().Contains("replaceRecallMsg(\"c-recall-1\",\"张三撤回了一条消息\")"));
        }

        [Fact]
        public void Job9_TheHistoryPanelOpensFromTheChat_PagesAndSearches()
        {
            OpenZhang();
            for (int i = 1; i <= 21; i++)
                f.Zhang.Send(6003, new { id = "c-page-" + i, proxyid = "valnetor", uid = "u1001", nick = "张三", to = "u1002", type = "0", length = "6", msg = "第" + i + "条记录" });
            Until(() => Client.Page().Contains("\"Id\":\"c-page-21\""));
            Client.Click("labMessageRecord");
            Func<JObject> log = () => Client.Page(true).Split('\n').Where(l => l.StartsWith("getChatLog(")).Select(l => JObject.Parse(l.Substring(12, l.Length - 14))).LastOrDefault();
            Until(() => log() != null && (int)log()["PageTotal"] >= 2);
            Assert.Contains("第21条记录", log().ToString());

            Client.Click("PicExit");
            Until(() => log().ToString().Contains("第1条记录"));
            Assert.DoesNotContain("第21条记录", log().ToString());

            Client.Search("第7条");
            Until(() => (string)log()["Keyword"] == "第7条");
            Assert.Equal(new[] { "第7条记录" }, log()["Messages"].Select(m => (string)m["Msg"]).ToArray());
        }

        // ---- the rules the jobs rest on

        [Fact]
        public void Rule_TextOver10000CharactersIsRefusedWithANotice_10000AreSent()
        {
            OpenZhang();
            Client.Type(new string('长', 10001));
            Client.Click("BtSendMsg");
            Until(() => Client.Text("FormTips") != null);
            Assert.True(Client.Ok("FormTips"));
            Assert.StartsWith(new string('长', 10001) + "|", Client.Box);

            Client.Type(new string('长', 10000));
            Client.Click("BtSendMsg");
            Assert.Equal(10000, ((string)Next()["msg"]).Length);
        }

        [Fact]
        public void Rule_PicturesOver10MB_FilesOver100MB_AndEmptyFilesAreRefused()
        {
            OpenZhang();
            var refused = new[] { (File("大图.png", 10485761), "图片超出10MB"), (File("大文件.zip", 104857601), "文件超出100MB"), (File("空.txt", 0), "不允许上传0KB的文件") };
            foreach (var (path, reason) in refused)
            {
                Client.Click("Picfile");
                Until(() => Client.PickFiles(path));
                Until(() => Client.Text("ErrorDisplay") != null);
                Assert.Contains(path + ": " + reason, Client.Text("ErrorDisplay"));
                Client.Ok("ErrorDisplay");
                Until(() => !Client.IsOpen("ErrorDisplay"));
            }
            // Nothing was sent: the next message 张三 gets is this one.
            SendText("好了");
        }

        [Fact]
        public void Rule_AMessageOlderThanThreeMinutesIsNotRecalled()
        {
            OpenZhang();
            Client.Seen();
            Client.Js("recallMessage", "m-seed-1", "{u1002}撤回了一条消息");
            Until(() => Client.Seen().Contains("TipOk:撤回超时"));
            Assert.DoesNotContain("replaceRecallMsg(\"m-seed-1\"", Client.Page());
            Assert.Equal(0, ServerStandIn.Store.Message("m-seed-1").Type);
        }
    }
}
