using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Controls;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Mail;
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
        public override object InitializeLifetimeService() => null;

        private static Form Form(string type) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible);

        private static Form Main => Form("Main");

        private static Control Find(Control parent, string name) => parent.Controls.Find(name, true).FirstOrDefault();

        private static IEnumerable<Control> All(Control c) => Desktop.All(c);

        private static object Get(object o, string member) =>
            (object)o.GetType().GetField(member, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(o)
            ?? o.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(o);

        private static T Ui<T>(Func<T> f) => (T)Main.Invoke(f);

        private static void Raise(Control c, string method, EventArgs e) => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });

        /// <summary>A click on the control, when there is one.</summary>
        private static bool Click(Control c)
        {
            if (c != null) Post(c, "OnClick", EventArgs.Empty);
            return c != null;
        }

        /// <summary>Raises a control's protected On... method (OnClick, OnMouseDown) on its UI thread, posted.</summary>
        private static void Post(Control c, string method, EventArgs e) => Later(c, () => Raise(c, method, e));

        /// <summary>Runs the action on the UI thread, posted (through the main window while the control has no handle yet).</summary>
        private static void Later(Control c, Action action) => (c.IsHandleCreated ? c : Main).BeginInvoke(action);

        private static void Type(Control box, string text, string key) => Later(box, () => { box.Text = text; Raise(box, key, new KeyEventArgs(Keys.Enter)); });

        public bool IsOpen(string type) => Form(type) != null;

        /// <summary>The open window of that type shows in front of the main window, each of its controls in reach of a click.</summary>
        public bool InFront(string type) => Form(type) is Form window && Desktop.InFront(window, Main);

        /// <summary>The main window shows and its list has made its right-click menu (the last step of its loading).</summary>
        public bool Ready => Main != null && Get(Find(Main, "LeftList"), "_RightMenu") != null;

        /// <summary>The tray menu's exit.</summary>
        public void Exit() => Main.BeginInvoke(new Action(Main_Load.CloseMainWindow));

        /// <summary>What the end of the process does to an exited program: its IM link closes (and stays closed).</summary>
        public void EndLink()
        {
            Type tcp = typeof(TalkInfo).Assembly.GetType("Valnetor.PCsKeeper.Logic.Tcp.TcpHelper");
            tcp.GetField("ISReConn", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            tcp.GetMethod("Disconnect", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        // ---- the conversation list and the chat pane's title

        /// <summary>The conversation rows top down: "uid name flags|last message", flags T pinned, M muted, C open.</summary>
        public string[] Rows => Ui(() => Find(Find(Main, "LeftList"), "FlConversationBox").Controls.Cast<SingleTalkControl>().Select(r => r.Info.UserID + " " + r.Info.UserName + " "
            + ((r.Info.Flag & TalkFlag.IsStick) != 0 ? "T" : "") + ((r.Info.Flag & TalkFlag.DonItDisturb) != 0 ? "M" : "") + (r.IsCurrent ? "C" : "") + "|" + r.Info.LastMessage?.TipsText).ToArray());

        public void Click(string uid) => Press(Find(Main, "SingleTalkControl_" + uid), MouseButtons.Left);

        public void RightClick(string uid) => Press(Find(Main, "SingleTalkControl_" + uid), MouseButtons.Right);

        /// <summary>The pointer goes to the row, then its button goes down (the menu opens at the pointer).</summary>
        private static void Press(Control row, MouseButtons button) => Later(row, () =>
        {
            Cursor.Position = row.PointToScreen(new Point(row.Width / 2, row.Height / 2));
            Raise(row, "OnMouseDown", new MouseEventArgs(button, 1, row.Width / 2, row.Height / 2, 0));
        });

        /// <summary>A row of the right-click menu (panelTOP pin, panelDisturb mute, labelDelete), when the menu shows.</summary>
        public bool Menu(string row)
        {
            var menu = (Form)Get(Find(Main, "LeftList"), "_RightMenu");
            if (!menu.Visible) return false;
            Post(Find(menu, row), "OnClick", EventArgs.Empty);
            return true;
        }

        /// <summary>Answers the open confirmation dialog; false while none is open.</summary>
        public bool Confirm(bool ok)
        {
            var tips = Form("FormTips");
            tips?.BeginInvoke(new Action(() => ((IButtonControl)(ok ? tips.AcceptButton : tips.CancelButton)).PerformClick()));
            return tips != null;
        }

        /// <summary>The chat pane's title (the open conversation's name).</summary>
        public string ChatTitle => Ui(() => Find(Main, "LabUserTitle").Text);

        /// <summary>The scripts given to the chat page, or to the history panel's page.</summary>
        public string Page(bool history) => Ui(() => string.Join("\n", All(Find(Main, history ? "UserDissolveTheGroup" : "ImMsgWindow")).OfType<Chromium.WebBrowser.ChromiumWebBrowser>().Last().Scripts));

        /// <summary>What the right panel holds (its controls' names), empty while hidden.</summary>
        public string RightPanel => Ui(() => Find(Main, "PlRight").Visible ? string.Join(",", Find(Main, "PlRight").Controls.Cast<Control>().Select(c => c.Name)) : "");

        // ---- the global search

        public void Search(string text) => Type(Find(Find(Main, "ConsearchControl"), "TxtSearch"), text, "OnKeyDown");

        /// <summary>The result sections with hits: "title:hit,hit".</summary>
        public string Hits => Ui(() => string.Join(" ", Enumerable.Range(1, 4).Select(i => Find(Main, "searchContainerControl" + i)).Where(c => c.Visible && Find(c, "flowLayoutPanel1").Controls.Count > 0)
            .Select(c => Find(c, "TitleLabel").Text + ":" + string.Join(",", Find(c, "flowLayoutPanel1").Controls.Cast<Control>().Select(h => h.Name)))));

        public void ClickHit(string name)
        {
            var hit = Find(Find(Main, "searchPanelControlObj"), name);
            if (hit is SingleTalkControl) Post(hit, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            else Post(hit, "OnClick", EventArgs.Empty);
        }

        // ---- the contact picker

        private static Form Picker => (Form)Get(Find(Main, "LeftList"), "Contact");

        /// <summary>The "+" beside the search box.</summary>
        public void Plus() => Post(Find(Main, "PicAdd"), "OnClick", EventArgs.Empty);

        public bool PickerOpen => Picker.Visible;

        /// <summary>The departments the tree shows.</summary>
        public string Depts => Ui(() => string.Join(",", new[] { "OrganizationFlConversationBox", "OrganizationSeachFlConversationBox" }.Select(n => Find(Picker, n)).Where(c => c.Visible)
            .SelectMany(All).OfType<Panel>().Where(p => p.Tag is Entity.DTO.IMContactsDTO).Select(p => p.Name)));

        /// <summary>The member list: uid, + when picked, - when disabled.</summary>
        public string Members => Ui(() => string.Join(",", Find(Picker, "FlUserList").Controls.Cast<OrganizationUser>().Select(u => u.Tag + (u.IsSelect ? "+" : "") + (u.Enabled ? "" : "-"))));

        public bool Dept(string id) => Click(Ui(() => All(Picker).FirstOrDefault(c => c.Name == id && c is Panel && c.Visible)));

        public void Member(string uid) => Post(Find(Picker, "organizationUser" + uid), "OnClick", EventArgs.Empty);

        /// <summary>A control of the picker: label1 (select all), LabOK, LabCan.</summary>
        public void PickerClick(string name) => Post(Find(Picker, name), "OnClick", EventArgs.Empty);

        /// <summary>The picker's OK takes clicks (something is picked).</summary>
        public bool PickerOk => Ui(() => Find(Picker, "BtOK").Enabled);

        public void PickerSearch(string text) => Type(Find(Picker, "TxtSearch"), text, "OnKeyUp");

        // ---- the group panel

        /// <summary>The chat pane's details button: the conversation's side panel.</summary>
        public void Details() => Post(Find(Main, "PicViewTheDetails"), "OnClick", EventArgs.Empty);

        private static Control Group => Find(Main, "GroupName");

        private static string Key(Controls.Right.UserHead t) => t.UserHeadType == HeadType.Head ? ((TalkInfo)Get(t, "_talkInfo")).UserID : t.UserHeadType.ToString();

        /// <summary>The group the open group panel shows, and whether the right panel shows at all.</summary>
        public string PanelFor => Ui(() => Group == null ? null : ((TalkInfo)Get(Group, "_TalkInfo")).UserID);

        public bool PanelOpen => Ui(() => Find(Main, "PlRight").Visible);

        /// <summary>The group panel's tiles: Add, Reduce (the owner's), then the members.</summary>
        public string Tiles => Ui(() => Group == null ? "" : string.Join(",", Find(Group, "FlConversationBox").Controls.Cast<Controls.Right.UserHead>().Select(Key)));

        /// <summary>Which buttons show: panelAdminTO (transfer), panelDeleteExit (leave), panelDissolveGroup, panelDeleteTip.</summary>
        public string Buttons => Ui(() => Group == null ? "" : string.Join(",", new[] { "panelAdminTO", "panelDeleteExit", "panelDissolveGroup", "panelDeleteTip" }.Where(n => Find(Group, n).Visible)));

        public bool Tile(string key) => Click(Ui(() => Group == null ? null : Find(Group, "FlConversationBox").Controls.Cast<Controls.Right.UserHead>().FirstOrDefault(t => Key(t) == key)?.Controls[0]));

        public void GroupClick(string name) => Post(Find(Group, name), "OnClick", EventArgs.Empty);

        /// <summary>The panel's pin (0) or do-not-disturb (1) switch.</summary>
        public void Switch(int i) => Post(Find(Group, "SetKeyUserControl").Controls[i], "OnClick", EventArgs.Empty);

        public void GroupSearch(string text) => Type(Find(Group, "TxtSearch"), text, "OnKeyUp");

        private static Form Selector => (Form)Get(Group, "_SelectUser");

        /// <summary>The member picker of remove and transfer: its rows (uid, + when picked), empty while hidden.</summary>
        public string Selection => Ui(() => Group != null && Selector.Visible ? string.Join(",", Find(Selector, "FlUserList").Controls.Cast<OrganizationUser>().Select(u => u.Tag + (u.IsSelect ? "+" : ""))) : "");

        public void Select(string uid) => Post(Find(Selector, "organizationUser" + uid), "OnClick", EventArgs.Empty);

        /// <summary>The member picker's OK, once it takes clicks (something is picked).</summary>
        public bool SelectOk() => Ui(() => Find(Selector, "BtOK").Enabled) && Click(Find(Selector, "BtOK"));

        /// <summary>The member picker's cancel, once it takes clicks (its list is built).</summary>
        public bool SelectCancel() => Ui(() => Find(Selector, "Btcan").Enabled) && Click(Find(Selector, "Btcan"));

        /// <summary>Whether the member picker shows its tip (transfer takes exactly one member).</summary>
        public bool SelectTip => Ui(() => ((Form)Get(Selector, "_showTips")).Visible);

        /// <summary>The open user card's name.</summary>
        public string Card => Form("UserCard") == null ? null : Ui(() => Find(Form("UserCard"), "labelUserName").Text);

        /// <summary>The card's "发K信".</summary>
        public void CardSend() => Post(Find(Form("UserCard"), "labelSendTextTips"), "OnClick", EventArgs.Empty);
    }

    /// <summary>
    /// The chat client as README starts it, signed in as u1005 (钱七): the built program copied into a folder
    /// (kept for a second start), with its startup files, run in an AppDomain whose base is that folder. The
    /// local update service is played by a SignalCommunication server answering the config request with
    /// the server stand-in's addresses and the version request with the current version. A window manager runs
    /// on the display, as on a desktop.
    /// </summary>
    public sealed class ListRun : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "list-" + Guid.NewGuid().ToString("N")) + "/";
        public ListDriver Client;
        private AppDomain domain;
        private Thread program;
        private readonly ServerSocket service;
        private readonly System.Diagnostics.Process desktop = Desktop.Start();

        public ListRun()
        {
            ServerStandIn.Program.Start();
            service = ClientRun.Prepare(Dir, "u1005", "钱七", "Valnetor.PCsKeeper.exe.config", () => false);
            File.Copy(typeof(ListDriver).Assembly.Location, Dir + Path.GetFileName(typeof(ListDriver).Assembly.Location));
            Environment.SetEnvironmentVariable("TEMP", Dir + "temp");
            Start();
        }

        /// <summary>Starts the program and waits for its main window.</summary>
        public void Start()
        {
            domain = AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = Dir, ConfigurationFile = Dir + "Valnetor.PCsKeeper.exe.config" });
            program = new Thread(() => domain.ExecuteAssembly(Dir + "Valnetor.PCsKeeper.exe")) { IsBackground = true };
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            Client = (ListDriver)domain.CreateInstanceAndUnwrap(typeof(ListDriver).Assembly.FullName, typeof(ListDriver).FullName);
            Wait.Until(() => Client.Ready, 60000);
            // The main window stays on top for its first three seconds (Main attaches Main_LostFocus then).
            Thread.Sleep(3000);
        }

        /// <summary>Exits through the tray menu. The domain stays loaded (unloading one with open sockets can crash Mono).</summary>
        public void Exit()
        {
            Client.Exit();
            Assert.True(program.Join(10000));
            Client.EndLink();
        }

        public void Dispose()
        {
            if (program.IsAlive) { Client.Exit(); program.Join(10000); }
            service.Stop();
            Desktop.Stop(desktop);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// One running client for the list jobs, and 赵六 (u1004) on the IM server as the other member of its
    /// groups. 钱七 has a reminder before the start, so the server lists the reminder conversation.
    /// </summary>
    public sealed class ClientListFixture : IDisposable
    {
        public readonly ListRun Run;
        public readonly Peer Zhao;

        public ClientListFixture()
        {
            ServerStandIn.Program.Start();
            ClientListTests.Remind("1", "周例会 09:30");
            Zhao = new Peer("u1004");
            Run = new ListRun();
            Wait.Until(() => Run.Client.Rows.Any(r => r.StartsWith("g2002 ")) && Run.Client.Rows.Any(r => r.StartsWith("remind ")), 30000);
        }

        public void Dispose()
        {
            Zhao.Dispose();
            Run.Dispose();
        }
    }

    /// <summary>
    /// The list jobs of the chat client (conversation list, global search, contact picker, group panel,
    /// reminders), done in the running client as its user does them, and the rules they rest on. The client
    /// keeps a local database, and one client window at a time runs in this process (the collection).
    /// </summary>
    [Collection("LocalDatabase")]
    public class ClientListTests : IClassFixture<ClientListFixture>
    {
        private readonly ClientListFixture f;
        private ListDriver Client => f.Run.Client;

        public ClientListTests(ClientListFixture fixture) { f = fixture; }

        public static void Remind(string type, string text) => new WebClient { Encoding = Encoding.UTF8 }.UploadString("http://127.0.0.1:18126/api/addRemindUrl",
            JsonConvert.SerializeObject(new { SendUserId = "u1003", ReceiveUserId = "u1005", MsgType = type, MsgContent = text }));

        private string Row(string uid) => Client.Rows.FirstOrDefault(r => r.StartsWith(uid + " "));

        private static ServerStandIn.Group Server(string gid) => ServerStandIn.Store.Groups.TryGetValue(gid, out var g) ? g : null;

        private void Until(Func<bool> done, [CallerLineNumber] int line = 0)
        {
            try { Wait.Until(done, 15000); }
            catch (TimeoutException) { throw new TimeoutException("line " + line + ": " + string.Join(" / ", Client.Rows) + (Client.PickerOpen ? " picker " + Client.Depts + " " + Client.Members : "") + " right " + Client.RightPanel + (Client.PanelFor != null ? " " + Client.Tiles + " " + Client.Buttons : "")); }
        }

        /// <summary>赵六 sends 钱七 a text; it shows in his row.</summary>
        private void ZhaoSays(string text)
        {
            f.Zhao.Send(6003, new { id = Guid.NewGuid().ToString("N"), proxyid = "valnetor", uid = "u1004", nick = "赵六", to = "u1005", type = "0", length = text.Length.ToString(), msg = text });
            Until(() => Row("u1004")?.EndsWith(text) == true);
        }

        /// <summary>"+": picks the members in their departments and confirms; returns the conversation opened.</summary>
        private string Pick(params string[] deptAndUid)
        {
            var before = Client.Rows;
            Client.Plus();
            Until(() => Client.PickerOpen && Client.Depts != "");
            Thread.Sleep(500); // the picker opens its first department by itself
            for (int i = 0; i < deptAndUid.Length; i += 2)
            {
                Dept(deptAndUid[i]);
                Until(() => Client.Members.Contains(deptAndUid[i + 1]));
                Client.Member(deptAndUid[i + 1]);
                Until(() => Client.Members.Contains(deptAndUid[i + 1] + "+"));
            }
            Until(() => Client.PickerOk);
            Client.PickerClick("LabOK");
            string open = null;
            Until(() => (open = Client.Rows.FirstOrDefault(r => r.Split('|')[0].EndsWith("C"))) != null && !before.Contains(open) && !Client.PickerOpen);
            return open.Split(' ')[0];
        }

        /// <summary>Clicks a department of the picker's tree, opening 公司总部 first when it is folded.</summary>
        private void Dept(string id)
        {
            if (!Client.Depts.Contains(id)) Until(() => Client.Dept("d100"));
            Until(() => Client.Depts.Contains(id));
            Until(() => Client.Dept(id));
        }

        /// <summary>Opens the group's conversation and its side panel (details), with the members shown.</summary>
        private void OpenPanel(string gid)
        {
            Client.Click(gid);
            Until(() => Row(gid).Split('|')[0].EndsWith("C"));
            Thread.Sleep(1000); // the main window handles the click on a task of its own (it may rebuild an open panel)
            if (!Client.PanelOpen || Client.PanelFor == null) Client.Details();
            else if (Client.PanelFor != gid) Client.Click(gid); // an open group panel is rebuilt for the clicked group
            Until(() => Client.PanelFor == gid && Client.Tiles.Contains("u1005"));
        }

        private void Confirm() => Until(() => Client.Confirm(true));

        [Fact]
        public void Job3_ConversationList_OpensByClick_PinsMutesAndDeletesByRightClick_AndIsSavedForTheNextStart()
        {
            ZhaoSays("下班前交周报");
            Client.Click("g2002");
            Until(() => Client.ChatTitle == "行政通知 (3)" && Row("g2002").Contains("C|"));

            Client.RightClick("g2002");
            Until(() => Client.InFront("RightMenu"));
            Until(() => Client.Menu("panelTOP"));
            Until(() => Client.Rows[0].StartsWith("g2002 行政通知 T"));
            Assert.Contains("u1005", Server("g2002").Top);
            Client.RightClick("g2002");
            Until(() => Client.Menu("panelDisturb"));
            Until(() => Row("g2002").Contains(" TMC|"));
            Assert.Contains("u1005", Server("g2002").Mute);

            // Delete asks first: cancel keeps the row, OK removes it.
            Client.RightClick("u1004");
            Until(() => Client.Menu("labelDelete"));
            Until(() => Client.Confirm(false));
            Until(() => !Client.IsOpen("FormTips") && !Client.IsOpen("RightMenu"));
            Client.RightClick("u1004");
            Until(() => Client.Menu("labelDelete"));
            Assert.True(Row("u1004") != null, string.Join(" / ", Client.Rows));
            Confirm();
            Until(() => Row("u1004") == null);

            // Saved on exit, loaded at the next start (not from the server, which still lists 赵六's chat).
            f.Run.Exit();
            f.Run.Start();
            Until(() => Client.Rows.Length > 0 && Client.Rows[0].StartsWith("g2002 行政通知 TM|") && Row("remind") != null);
            Assert.Null(Row("u1004"));
        }

        [Fact]
        public void Job4_GlobalSearch_FindsContactsGroupsAndChatRecords_AndAHitOpensItsConversation()
        {
            ZhaoSays("青松项目的预算表");
            Client.Search("赵");
            Until(() => Client.Hits.Contains("联系人:u1004") && Client.Hits.Contains("群成员:SingleGroupId_g2002"));
            Client.ClickHit("u1004");
            Until(() => Client.ChatTitle == "赵六" && Row("u1004").Contains("C|"));

            // A chat-record hit also opens the history panel on the keyword.
            Client.Search("青松");
            string hit = null;
            Until(() => (hit = Client.Hits.Split(' ').FirstOrDefault(h => h.StartsWith("聊天记录:SingleRecord_"))) != null);
            Client.ClickHit(hit.Split(':')[1]);
            Until(() => Client.RightPanel.Contains("UserDissolveTheGroup") && Client.Page(true).Contains("青松项目的预算表"));
            Assert.Equal("赵六", Client.ChatTitle);

            // A group hit whose conversation was deleted from the list opens it again, as a group.
            Client.RightClick("g2002");
            Until(() => Client.Menu("labelDelete"));
            Confirm();
            Until(() => Row("g2002") == null);
            Client.Search("赵");
            Until(() => Client.Hits.Contains("群成员:SingleGroupId_g2002"));
            Client.ClickHit("SingleGroupId_g2002");
            Until(() => Client.ChatTitle == "行政通知 (3)" && Row("g2002") != null);
        }

        [Fact]
        public void Job5_ContactPicker_ShowsTheDirectory_OneUserOpensASingleChat_SeveralMakeAGroup()
        {
            Client.Plus();
            Until(() => Client.PickerOpen && Client.Depts.Split(',').OrderBy(d => d).SequenceEqual(new[] { "d100", "d110", "d120" }));
            Until(() => Client.InFront("Contact"));
            Until(() => Client.Dept("d110"));
            Until(() => Client.Members == "u1001,u1002,u1003");
            // The picker opens 研发部 by itself too (a click at a fixed point of its tree): a second for that load to
            // end, or its rows are added to the search's list.
            Thread.Sleep(1000);
            // Search: the tree shrinks to the departments of the matches, a department lists only them; select all picks them.
            Client.PickerSearch("王");
            Until(() => Client.Depts == "d100,d110" && Client.Members.Split(',').Distinct().SequenceEqual(new[] { "u1003" }));
            Until(() =>
            {
                // Select all (a toggle); clicked again only when a row list rebuilt meanwhile lost the picks.
                if (Client.Members.Split(',').Distinct().SequenceEqual(new[] { "u1003+" })) return true;
                Client.PickerClick("label1");
                Thread.Sleep(1000);
                return false;
            });
            Client.PickerClick("LabCan");
            Until(() => !Client.PickerOpen);
            Assert.Equal("u1003", Pick("d110", "u1003"));
            Until(() => Client.ChatTitle == "王五");

            string gid = Pick("d120", "u1004", "d110", "u1003");
            Assert.Equal(new[] { "u1003", "u1004", "u1005" }, Server(gid).Members.OrderBy(m => m));
            Assert.Equal("u1005", Server(gid).Creater);
            Until(() => Client.ChatTitle.EndsWith("(3)"));
            Assert.Equal(gid, (string)f.Zhao.Expect(6006, e => (string)e["data"]["gid"] == gid)["data"]["gid"]);
        }

        [Fact]
        public void Job8_GroupPanel_ShowsAndSearchesMembers_AddsRemovesTransfersLeaves_PinsMutes_OpensACard_AndTheMembersSeeTheNotices()
        {
            string gid = Pick("d120", "u1004", "d110", "u1003");
            f.Zhao.Expect(6006, e => (string)e["data"]["gid"] == gid);
            OpenPanel(gid);
            Until(() => Client.Tiles == "Add,Reduce,u1005,u1004,u1003" || Client.Tiles == "Add,Reduce,u1005,u1003,u1004");
            Assert.StartsWith("panelAdminTO", Client.Buttons);
            Client.GroupSearch("赵");
            Until(() => Client.Tiles == "Add,Reduce,u1004");
            Client.GroupClick("PicSearchClose");
            Until(() => Client.Tiles.Contains("u1003"));

            // The member picker, cancelled, leaves the panel's own members whole (the owner among them).
            Until(() => Client.Tile("Reduce"));
            Until(() => Client.Selection.Contains("u1004") && Client.SelectCancel());
            Until(() => Client.Selection == "");
            Client.GroupSearch("钱");
            Until(() => Client.Tiles == "Add,Reduce,u1005");
            Client.GroupClick("PicSearchClose");
            Until(() => Client.Tiles.Contains("u1003"));

            // Remove 王五 (the member picker), then add him again (the contact picker, members disabled).
            Until(() => Client.Tile("Reduce"));
            Until(() => Client.Selection.Contains("u1003") && Client.Selection.Contains("u1004") && !Client.Selection.Contains("u1005"));
            Until(() => Client.InFront("SelectUser"));
            Client.Select("u1003");
            Until(() => Client.Selection.Contains("u1003+"));
            Until(() => Client.SelectOk());
            Until(() => !Server(gid).Members.Contains("u1003") && !Client.Tiles.Contains("u1003"));
            f.Zhao.Expect(6008, e => (string)e["data"]["gid"] == gid);
            Until(() => Client.Tile("Add"));
            Until(() => Client.PickerOpen && Client.Depts != "");
            Thread.Sleep(500); // the picker opens its first department by itself
            Dept("d120");
            Until(() => Client.Members.Contains("u1004-"));
            Dept("d110");
            Until(() => Client.Members.Contains("u1003"));
            Client.Member("u1003");
            Until(() => Client.Members.Contains("u1003+") && Client.PickerOk);
            Client.PickerClick("LabOK");
            Until(() => Server(gid).Members.Contains("u1003") && Client.Tiles.Contains("u1003"));
            f.Zhao.Expect(6009, e => (string)e["data"]["gid"] == gid);

            Client.Switch(0);
            Client.Switch(1);
            Until(() => Server(gid).Top.Contains("u1005") && Server(gid).Mute.Contains("u1005") && Row(gid).Contains(" TM"));

            // A member's card, and "发K信" from it.
            Until(() => Client.Tile("u1004"));
            Until(() => Client.Card == "赵六" && Client.InFront("UserCard"));
            Client.CardSend();
            Until(() => Client.ChatTitle == "赵六");

            // Transfer to 赵六 (one pick, confirmed): the panel then offers leaving only; leave.
            OpenPanel(gid);
            Client.GroupClick("panelAdminTO");
            Until(() => Client.Selection.Contains("u1004"));
            Client.Select("u1004");
            Until(() => Client.Selection.Contains("u1004+"));
            Until(() => Client.SelectOk());
            Confirm();
            Until(() => Server(gid).Creater == "u1004" && Client.Buttons == "panelDeleteExit" && !Client.Tiles.Contains("Reduce"));
            f.Zhao.Expect(6010, e => (string)e["data"]["gid"] == gid);
            Client.GroupClick("panelDeleteExit");
            Confirm();
            Until(() => Row(gid) == null && !Server(gid).Members.Contains("u1005"));
            f.Zhao.Expect(6008, e => (string)e["data"]["gid"] == gid && (string)e["data"]["uid"] == "u1005");
        }

        [Fact]
        public void Job10_AReminderPushedByTheServerShowsInTheReminderConversation()
        {
            Remind("2", "季度评审 14:00");
            Until(() => Row("remind")?.EndsWith("|日程提醒") == true);
            Client.Click("remind");
            Until(() => Client.ChatTitle == "提醒" && Client.Page(false).Contains("季度评审 14:00"));
        }

        [Fact]
        public void Dissolving_IsForTheOwner_OfAGroupWithoutChat_OrWithNoOtherMemberLeft()
        {
            string gid = Pick("d120", "u1004", "d110", "u1003");
            OpenPanel(gid);
            Until(() => Client.Buttons == "panelAdminTO,panelDissolveGroup");

            // Once the group has chat, the owner may not dissolve it while others are in it.
            f.Zhao.Send(6005, new { id = Guid.NewGuid().ToString("N"), proxyid = "valnetor", uid = "u1004", nick = "赵六", gid, gname = "群", type = "0", length = "2", msg = "收到" });
            Until(() => Row(gid).EndsWith("|收到"));
            Client.Click(gid);
            Until(() => Client.Buttons == "panelAdminTO,panelDeleteTip");
            Until(() => Client.Tile("Reduce"));
            Until(() => Client.Selection.Contains("u1003") && Client.Selection.Contains("u1004"));
            Client.Select("u1003");
            Client.Select("u1004");
            Until(() => Client.Selection.Contains("u1003+") && Client.Selection.Contains("u1004+"));
            Until(() => Client.SelectOk());
            Until(() => Client.Buttons == "panelAdminTO,panelDissolveGroup");
            Client.GroupClick("panelDissolveGroup");
            Confirm();
            Until(() => Row(gid) == null && Server(gid) == null);

            // A member who is not the owner may only leave (行政通知 belongs to 赵六).
            OpenPanel("g2002");
            Until(() => Client.Buttons == "panelDeleteExit");
        }

        [Fact]
        public void Transferring_TakesExactlyOneMember()
        {
            string gid = Pick("d120", "u1004", "d110", "u1003");
            OpenPanel(gid);
            Client.GroupClick("panelAdminTO");
            Until(() => Client.Selection.Contains("u1003") && Client.Selection.Contains("u1004"));
            Client.Select("u1003");
            Client.Select("u1004");
            Until(() => Client.Selection.Contains("u1003+") && Client.Selection.Contains("u1004+"));
            Until(() => Client.SelectOk());
            Until(() => Client.SelectTip);
            Thread.Sleep(500);
            Assert.False(Client.IsOpen("FormTips"));
            Assert.Equal("u1005", Server(gid).Creater);
        }
    }
}
