/*
 * Runs the client's logic end to end against ServerStandIn, signed in as u1001, while a second
 * user speaks the IM wire format by hand. LogicFixture builds one shared session per test class:
 * it starts the server, logs in Peer u1002, writes the startup files, runs StartUp, pushes
 * settings, queues an offline message and opens the IM link. Peer frames JSON envelopes over TCP
 * and has a background reader that fills an inbox; Expect drains that inbox. Wait polls a
 * condition, or captures the first value an event raises. Every test shares the fixture's
 * database, the server's store and Li's inbox, so tests pick out their envelopes by message or
 * group id.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Valnetor.PCsKeeper.Communication;
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DataBase;
using Valnetor.PCsKeeper.Entity.Tcp;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Common;
using Valnetor.PCsKeeper.Logic.Customontrol.Left;
using Valnetor.PCsKeeper.Logic.IM;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Logic.Organization;
using Xunit;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>
    /// The client as its start joins it, signed in as u1001 against the server stand-in: startup files in a
    /// temporary base folder (StartUpLogic, which opens the user's database), the settings the update
    /// service pushes (Config.SetConfig), the main window's Main_Load.Load (IM link). Before the login,
    /// u1002 sends u1001 a message, so the login brings the offline notice.
    /// </summary>
    public class LogicFixture : IDisposable
    {
        /// <summary>
        /// The GUID gives each fixture its own folder. The trailing slash matters because every
        /// path below is built with string concatenation.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "logic-" + Guid.NewGuid().ToString("N")) + "/";
        public readonly Peer Li;
        /// <summary>
        /// Sent before u1001 logs in and checked after the login by
        /// A_message_sent_while_offline_is_pulled_after_the_login.
        /// </summary>
        public const string OfflineText = "离线时发的消息";

        public LogicFixture()
        {
            // The server must be listening first, because Peer connects in its field initializer.
            ServerStandIn.Program.Start();
            Li = new Peer("u1002");
            Directory.CreateDirectory(Dir + "Startup");
            Directory.CreateDirectory(Dir + "temp");
            // Temporary files the client writes land under Dir instead of the machine's temp
            // folder.
            Environment.SetEnvironmentVariable("TEMP", Dir + "temp");
            // Both paths must be set before StartUp, which reads Dir + "Startup/" and creates the
            // user's database under Users/.
            Config.BaseDirectory = Dir;
            Config.UserCachePath = Dir + "Users/";
            WriteStartupFiles(Dir, "u1001", "tok-u1001", "张三");
            InitDatabaseLogic.ISLoad = false;
            // StartUp returns false when the parameter file is missing (see
            // Startup_stops_when_the_parameter_file_is_missing), which would fail the whole
            // fixture here.
            Assert.True(StartUpLogic.StartUp(new string[0]));
            // Port 18126 serves the HTTP API, 18159 the IM TCP link that Peer also uses, and 18127
            // the file endpoint.
            const string api = "http://127.0.0.1:18126/api/";
            Config.SetConfig(new Entity.Config.AppConfigure
            {
                IP = "127.0.0.1", Port = 18159, UNI_APP_URL = api + "valnetor", CONVERSATION_APP_URL = api, AUTH_APP_URL = api,
                Old_AUTH_APP_URL = api, OFF_LINE_URL = api + "im/", NewPlatform_API_Address = "http://127.0.0.1:18126/",
                Endpoint = "http://127.0.0.1:18127", BucketName = "valnetor", FilePrefix = "chat/", AccessKeyId = "k", AccessKeySecret = "s", PartSize = 102400
            });
            // Copies the login StartUp read from the files into the IM login, so the link
            // authenticates as u1001 with tok-u1001.
            Config.LoginInfo.uid = Config.ApiLoginInfo.uid;
            Config.LoginInfo.token = Config.ApiLoginInfo.token;
            // u1001 is not online yet. Waiting for the 6003 envelope with state "1" means the
            // server has handled the message before the login, so the login brings it as offline.
            Li.Send(6003, new { id = "m-offline-1", proxyid = "valnetor", uid = "u1002", nick = "李四", to = "u1001", type = "0", length = "7", msg = OfflineText });
            Li.Expect(6003, e => (string)e["state"] == "1");
            // A handler must be attached because BuildGroup raises this event.
            GroupBiz.SendSystemNoticeEvent += (s, m) => { }; // the chat window's subscription, which BuildGroup needs
            Main_Load.Load();
            // Load returns before the link is up, so the fixture waits up to 10 s until the server
            // lists u1001 as online.
            Wait.Until(() => ServerStandIn.ImTcp.IsOnline("u1001"), 10000);
        }

        /// <summary>
        /// Each file holds JSON encoded as UTF-8 and then Base64. The user id also builds the SSO
        /// token, so uid "u1001" gives "sso-u1001".
        /// </summary>
        public static void WriteStartupFiles(string dir, string uid, string token, string name)
        {
            Func<string, string> crypt = x => Convert.ToBase64String(Encoding.UTF8.GetBytes(x));
            File.WriteAllText(dir + "Startup/StartupParameter.txt", crypt(JsonConvert.SerializeObject(new { SId = "s1", UserId = uid, UserName = name, LoginName = uid, PassWord = "", Token = token })));
            File.WriteAllText(dir + "Startup/AppStart.txt", crypt(JsonConvert.SerializeObject(new { Sig = "sig", SsoToken = "sso-" + uid, UserId = uid, UserName = name, Watermark = name })));
        }

        /// <summary>
        /// Only Li's socket is closed. The server and the temporary folder stay as they are.
        /// </summary>
        public void Dispose()
        {
            Li.Dispose();
        }
    }

    /// <summary>A second user on the IM server, speaking the wire format by hand.</summary>
    public class Peer : IDisposable
    {
        /// <summary>
        /// Connects at construction, so the server on 18159 must already be up.
        /// </summary>
        private readonly TcpClient client = new TcpClient("127.0.0.1", 18159);
        /// <summary>
        /// Read, on its own thread, fills the inbox and Expect takes from it.
        /// </summary>
        private readonly BlockingCollection<JObject> inbox = new BlockingCollection<JObject>();
        public readonly string Uid;

        /// <summary>
        /// The reader is a background thread, so it does not keep the test process alive. The 6002
        /// login uses token "tok-" + uid, and its reply is not awaited here.
        /// </summary>
        public Peer(string uid)
        {
            Uid = uid;
            new Thread(Read) { IsBackground = true }.Start();
            Send(6002, new { id = "login-" + uid, token = "tok-" + uid, uid });
        }

        public void Send(int code, object data)
        {
            // Envelope fields: code, state "-1", err, pid, a UTC timestamp, and data as a nested
            // object.
            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { code, state = "-1", err = "", pid = "", utc = CommonBiz.GetTimestamp(DateTime.UtcNow), data }));
            // A frame is a 4-byte length from BitConverter (machine byte order) followed by the
            // body, so a 100-byte body writes 104 bytes. The lock keeps two concurrent sends from
            // interleaving their frames.
            lock (client) client.GetStream().Write(BitConverter.GetBytes(body.Length).Concat(body).ToArray(), 0, body.Length + 4);
        }

        /// <summary>The next envelope of this code that matches, skipping others (10 s at most).</summary>
        public JObject Expect(int code, Func<JObject, bool> match = null)
        {
            // One 10 s deadline covers every attempt. Envelopes that don't match are taken and
            // dropped, so a later Expect can't find them.
            var end = DateTime.Now.AddSeconds(10);
            // Math.Max keeps the timeout from going negative once the deadline has passed; TryTake
            // then returns false and the loop ends in the throw.
            while (inbox.TryTake(out var e, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
                if ((int)e["code"] == code && (match == null || match(e))) return e;
            throw new TimeoutException(Uid + " got no " + code);
        }

        /// <summary>
        /// Reads frame after frame until the socket fails. Any exception, including the "closed"
        /// IOException from ReadAll, ends the thread quietly.
        /// </summary>
        private void Read()
        {
            try
            {
                var stream = client.GetStream();
                var head = new byte[4];
                while (true)
                {
                    ReadAll(stream, head);
                    var body = new byte[BitConverter.ToInt32(head, 0)];
                    ReadAll(stream, body);
                    var e = JObject.Parse(Encoding.UTF8.GetString(body));
                    // A data string that starts with "{" is parsed into an object so tests can
                    // index e["data"]["id"]. A plain string such as a bare message id stays a
                    // JValue.
                    if (e["data"] is JValue v && v.Type == JTokenType.String && ((string)v).StartsWith("{")) e["data"] = JObject.Parse((string)v);
                    inbox.Add(e);
                }
            }
            catch (Exception) { }
        }

        private static void ReadAll(Stream s, byte[] buf)
        {
            // Read can return fewer bytes than asked for, so this loops until the buffer is full.
            // A return of 0 or less means the peer closed.
            for (int n = 0, r; n < buf.Length; n += r)
                if ((r = s.Read(buf, n, buf.Length - n)) <= 0) throw new IOException("closed");
        }

        public void Dispose() { client.Close(); }
    }

    public static class Wait
    {
        public static void Until(Func<bool> done, int ms)
        {
            // The condition is checked before the deadline, so one that turns true exactly at the
            // deadline still passes. Otherwise it polls every 50 ms and then throws
            // TimeoutException.
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Thread.Sleep(50);
            }
        }

        /// <summary>Runs act, then waits for the event's first call (raise is handed the setter).</summary>
        public static T For<T>(Action<Action<T>> subscribe, Action<Action<T>> unsubscribe, Action act, int ms = 10000) where T : class
        {
            // T is a class, so null means no call yet. Only the first raised value is kept.
            T got = null;
            Action<T> handler = x => { if (got == null) got = x; };
            // Subscribes before act runs, so an event raised synchronously inside act is still
            // caught. The unsubscribe action runs in finally, even on a timeout.
            subscribe(handler);
            try { act(); Until(() => got != null, ms); }
            finally { unsubscribe(handler); }
            return got;
        }
    }

    [Collection("LocalDatabase")]
    public partial class LogicTests : IClassFixture<LogicFixture>
    {
        private readonly LogicFixture f;
        /// <summary>
        /// Static and shared by every test. SetTop changes its Flag, which Pin_and_do_not_disturb
        /// checks on this same object.
        /// </summary>
        private static readonly TalkInfo Li = new TalkInfo { UserID = "u1002", UserName = "李四", IMType = TalkType.Person };

        public LogicTests(LogicFixture fixture) { f = fixture; }

        /// <summary>
        /// An outgoing text from u1001 starts with IsRead 2. After the server acknowledges it the
        /// stored record reads 1; a message to a group already left reads 3.
        /// </summary>
        private static MessageInfo Text(string to, string text)
        {
            return new MessageInfo { MsgID = CommonBiz.GetMessageId(), MsgType = MsgType.Text, Content = text, Length = text.Length, IsRead = 2, Receiver = to, Sender = "u1001", Time = DateTime.Now };
        }

        /// <summary>
        /// The local record is stored first, and its Id is the one sent on the socket and later
        /// matched in Li's inbox.
        /// </summary>
        private static ApiMessage SendText(TalkInfo talk, string text)
        {
            var biz = new MessageBiz();
            var record = biz.AddMessageOnLocal(Text(talk.UserID, text), talk);
            Assert.True(biz.SendMessageToSocket(talk, record));
            return record;
        }

        [Fact]
        public void Startup_reads_the_login_from_the_startup_files_and_opens_the_users_database()
        {
            // Each value comes from the startup files the fixture wrote: UserId, Token, and the
            // SSO token derived from the uid.
            Assert.Equal("u1001", Config.ApiLoginInfo.uid);
            Assert.Equal("tok-u1001", CommunicationConfig.Token);
            Assert.Equal("sso-u1001", Config.AppStartInfo.SsoToken);
            Assert.True(File.Exists(f.Dir + "Users/u1001/DataBase/u1001_Base.skeeper"));
        }

        [Fact]
        public void Contacts_are_synced_from_the_directory_and_users_looked_up_locally_and_on_the_server()
        {
            // GetOrg fills the local contacts from the directory. QueryUser then reads locally,
            // while GetUserInfoFromApi asks the server for u1003.
            Assert.NotEmpty(new OrgUser().GetOrg());
            Assert.False(Config.IsOrgError);
            Assert.Equal("李四", new ContactsBiz().QueryUser("u1002").UserName);
            Assert.Equal("王五", new ContactsBiz().GetUserInfoFromApi("u1003").Name);

            // A directory that does not answer gives Status 0, and the local contacts stay.
            string directory = Config.GetAcsContacts;
            // Config is static and shared, so the directory address is swapped only inside try and
            // restored in finally.
            Config.GetAcsContacts = "http://127.0.0.1:9/";
            try { Assert.Equal(0, new ContactsBiz().SyncContactsToLocal("sso-u1001", "u1001").Status); }
            finally { Config.GetAcsContacts = directory; }
            Assert.Equal("李四", new ContactsBiz().QueryUser("u1002").UserName);
        }

        [Fact]
        public void Conversation_list_comes_from_the_server_with_its_history_and_is_cached_as_xml()
        {
            var list = Left_load.Load();

            // IMType is tested with a mask, so an entry still matches when it carries other type
            // bits.
            Assert.Contains(list, t => t.UserID == "u1002" && (t.IMType & TalkType.Person) == TalkType.Person);
            Assert.Contains(list, t => t.UserID == "g2001" && (t.IMType & TalkType.Group) == TalkType.Group);
            // m-seed-3 is history the server holds for the conversation, and loading the list
            // stored it locally.
            Assert.Equal("下午三点开项目会", new MessageBiz().GetMessage("m-seed-3").Msg);
            // The xml cache is written asynchronously, so this waits for the file.
            Wait.Until(() => File.Exists(f.Dir + "Users/u1001/Xml/Conversation/u1001_Conversation.xml"), 5000);
        }

        [Fact]
        public void A_single_message_is_stored_relayed_and_acknowledged()
        {
            string id = null;
            // id is set inside act, which runs after the handler is attached, so a fast
            // acknowledgement is not missed.
            var acked = Wait.For<ApiMessage>(h => SingleBiz.ReceiveMessageDoneEvent += (m, s) => h(m), h => { }, () => id = SendText(Li, "你好").Id);

            Assert.Equal(id, acked.Id);
            Assert.Equal("你好", (string)f.Li.Expect(6003, e => (string)e["data"]["id"] == id)["data"]["msg"]);
            // After the acknowledgement the stored record's IsRead changes from 2 to 1.
            Assert.Equal(1, new MessageBiz().GetMessage(id).IsRead);
        }

        [Fact]
        public void A_group_message_is_stored_and_relayed_to_the_members()
        {
            // The group holds the creator u1001 plus u1002 and u1005.
            var gid = new GroupBiz().BuildGroup("u1001", "u1002,u1005").Data.GroupId;
            var record = SendText(new TalkInfo { UserID = gid, UserName = "群", IMType = TalkType.Group }, "大家好");

            // Group messages reach members as 6005 envelopes carrying gid.
            Assert.Equal(gid, (string)f.Li.Expect(6005, e => (string)e["data"]["id"] == record.Id)["data"]["gid"]);
            Assert.Equal("大家好", new MessageBiz().GetMessage(record.Id).Msg);

            // A pushed group message whose send time is in milliseconds, as in the server's sample.
            new GroupBiz().AddGroupChatFromSocket(new TcpUtils<object> { state = "-1", data = JsonConvert.SerializeObject(new { id = "m-group-stime-1", uid = "u1002", gid, type = "0", length = "3", msg = "早上好", stime = 1554974340000 }) });
            Assert.Equal("早上好", new MessageBiz().GetMessage("m-group-stime-1").Msg);
        }

        [Fact]
        public void A_received_message_is_stored_and_its_read_receipts_go_both_ways()
        {
            // The handler is attached before Li sends, so the live push can't be missed.
            var got = Wait.For<ApiMessage>(h => SingleBiz.ReceiveMessageEvent += (s, m) => h(m), h => { },
                () => f.Li.Send(6003, new { id = "m-live-1", proxyid = "valnetor", uid = "u1002", nick = "李四", to = "u1001", type = "0", length = "2", msg = "在吗" }));
            Assert.Equal("在吗", got.Msg);
            Assert.NotNull(new MessageBiz().GetMessage("m-live-1"));

            // A 6081 read receipt from u1001 carries the message id in data.data.
            new SingleBiz().SendSingleChatDoneToSocket(new MessageInfo { MsgID = "m-live-1", MsgType = MsgType.Text }, Li);
            Assert.Equal("m-live-1", (string)f.Li.Expect(6081)["data"]["data"]);

            var mine = SendText(Li, "看到了吗");
            f.Li.Expect(6003, e => (string)e["data"]["id"] == mine.Id);
            // Waits until the message is acknowledged (IsRead 1). Li's 6081 naming mine.Id must
            // then raise UpdateMessageStateEvent with state 0.
            Wait.Until(() => new MessageBiz().GetMessage(mine.Id).IsRead == 1, 10000);
            int state = -1;
            MessageBiz.UpdateMessageStateEvent += (s, id, st, utc) => { if (id == mine.Id) state = st; };
            f.Li.Send(6081, new { id = "r1", uid = "u1002", to = "u1001", type = "0", data = mine.Id });
            Wait.Until(() => state == 0, 10000);
        }

        [Fact]
        public void The_IM_link_comes_back_after_the_server_drops_it()
        {
            // Reads ServerStandIn.ImTcp's private static list of connections by reflection, and
            // locks the same list the server uses.
            var conns = (System.Collections.IList)typeof(ServerStandIn.ImTcp).GetField("conns", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Func<object> link = () => { lock (conns) return conns.Cast<object>().FirstOrDefault(c => (string)c.GetType().GetField("Uid").GetValue(c) == "u1001"); };
            object dropped = link();
            ((TcpClient)dropped.GetType().GetField("Client").GetValue(dropped)).Close();
            // A different entry for u1001 means the client logged in again on its own. It gets up
            // to 15 s.
            Wait.Until(() => link() is object next && next != dropped, 15000);
        }

        [Fact]
        public void A_message_sent_while_offline_is_pulled_after_the_login()
        {
            // Up to 30 s, since the pull follows the login. Afterwards the Offline sync point must
            // equal the pulled record's Utc.
            Wait.Until(() => new MessageBiz().GetMessage("m-offline-1") != null, 30000);
            var record = new MessageBiz().GetMessage("m-offline-1");
            Assert.Equal(LogicFixture.OfflineText, record.Msg);
            Wait.Until(() => CommonBiz.GetUtcFromSync("Offline", SyncType.Offline) == record.Utc, 10000);
        }

        [Fact]
        public void A_recall_turns_the_message_into_a_notice_here_and_at_the_peer()
        {
            var record = SendText(Li, "说错了");
            // Li receives a 6028 naming the message, and the local record turns into a
            // SystemMessage.
            new MessageBiz().RecallMessage(record.Id, "{u1001}撤回了一条消息", Li);

            Assert.Equal(record.Id, (string)f.Li.Expect(6028)["data"]["id"]);
            Assert.Equal(MsgType.SystemMessage, new MessageBiz().GetMessage(record.Id).Type);

            f.Li.Send(6003, new { id = "m-live-2", proxyid = "valnetor", uid = "u1002", nick = "李四", to = "u1001", type = "0", length = "3", msg = "发错了" });
            Wait.Until(() => new MessageBiz().GetMessage("m-live-2") != null, 10000);
            var recalled = Wait.For<ApiMessage>(h => MessageBiz.RecallMessageEvent += m => h(m), h => { },
                () => f.Li.Send(6028, new { id = "m-live-2", uid = "u1002", notice = "{u1002}撤回了一条消息", code = "6003", to = "u1001", data = "m-live-2" }));
            // The incoming notice "{u1002}…" has the braced uid replaced by the contact name 李四.
            Assert.Equal("李四撤回了一条消息", recalled.Msg);
        }

        [Fact]
        public void An_offline_page_holding_only_a_recall_turns_the_stored_message_into_a_notice()
        {
            f.Li.Send(6003, new { id = "m-offline-recall-1", proxyid = "valnetor", uid = "u1002", nick = "李四", to = "u1001", type = "0", length = "3", msg = "撤回我" });
            // Here data is the bare id, which Read leaves as a string, so it is compared through
            // ToString.
            f.Li.Expect(6003, e => e["data"].ToString() == "m-offline-recall-1"); // the server's acknowledgement
            Wait.Until(() => new MessageBiz().GetMessage("m-offline-recall-1") != null, 10000);
            var utc = CommonBiz.GetTimestamp(DateTime.UtcNow);
            // A hand-built offline page whose only entry is a 6028 recall envelope serialized as a
            // string, with the same utc as the page.
            var page = new ApiOfflineResult<string>
            {
                state = "1", utc = utc,
                data = new System.Collections.Generic.List<string> { JsonConvert.SerializeObject(new { code = 6028, state = "-1", err = "", pid = "", utc,
                    data = new { id = "m-offline-recall-1", uid = "u1002", notice = "{u1002}撤回了一条消息", code = 6003, to = "u1001", data = "m-offline-recall-1" } }) }
            };
            // AddOfflineFromSocket is non-public, so it is invoked by reflection on a new
            // MessageBiz.
            typeof(MessageBiz).GetMethod("AddOfflineFromSocket", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new MessageBiz(), new object[] { page });
            Assert.Equal(MsgType.SystemMessage, new MessageBiz().GetMessage("m-offline-recall-1").Type);
        }

        [Fact]
        public void A_group_is_created_grown_shrunk_handed_over_left_and_another_dissolved()
        {
            var biz = new GroupBiz();
            string gid = null;
            // BuildGroup raises the notice event for the new group, and Li gets a 6006 for it.
            var notice = Wait.For<ApiMessage>(h => GroupBiz.SendSystemNoticeEvent += (s, m) => h(m), h => { }, () => gid = biz.BuildGroup("u1001", "u1002,u1005").Data.GroupId);
            Assert.Equal(gid, notice.GroupId);
            Assert.Equal(gid, (string)f.Li.Expect(6006)["data"]["gid"]);
            // 3 members: the creator plus the two invited.
            Assert.Equal(3, biz.GetGroupMembersCount(gid));

            // Loads contacts so the rename notice can name u1001.
            new OrgUser().GetOrg(); // the operator's contact row, which the rename notice names
            Assert.Equal(1, biz.ModifyGroupName("u1001", gid, "新的群名", CommonBiz.GetMessageId()).Status);
            Assert.Equal("新的群名", (string)f.Li.Expect(6019, e => (string)e["data"]["gid"] == gid)["data"]["data"]);
            Assert.Equal("新的群名", new GroupLogic().QueryGroup(gid).GroupName);

            // Adding u1004 takes the count from 3 to 4, and removing it brings it back to 3.
            Assert.Equal(1, biz.AddGroup("u1001", gid, "u1004", CommonBiz.GetMessageId()).Status);
            Assert.Equal(4, biz.GetGroupMembersCount(gid));
            Assert.Equal(1, biz.GoOutGroup("u1001", gid, "u1004", CommonBiz.GetMessageId()).Status);
            Assert.Equal(3, biz.GetGroupMembersCount(gid));
            // Ownership passes to u1002 before u1001 exits the group.
            Assert.Equal(1, biz.GroupManagerTransfer(gid, "u1001", "u1002", CommonBiz.GetMessageId()).Status);
            Assert.Equal("u1002", new GroupLogic().QueryGroup(gid).Creater);
            Assert.Equal(1, biz.ExitGroup(gid, "u1001", CommonBiz.GetMessageId()).Status);
            // Checked in the server's own store, not locally.
            Assert.DoesNotContain("u1001", ServerStandIn.Store.Groups[gid].Members);

            var other = biz.BuildGroup("u1001", "u1002,u1005").Data.GroupId;
            // Dissolving sends Li a 6080, and the group row is removed locally.
            Assert.Equal(1, biz.DissolveGroup("u1001", other).Status);
            Assert.Equal(other, (string)f.Li.Expect(6080)["data"]["gid"]);
            Assert.Null(new GroupLogic().QueryGroup(other));
        }

        [Fact]
        public void Pin_and_do_not_disturb_reach_the_server_for_a_person_and_a_group()
        {
            var group = new TalkInfo { UserID = "g2001", UserName = "项目组", IMType = TalkType.Group };
            // SetTop is called on Li with Li as its argument. The server's conversation list must
            // then show IsTop 1 for u1002 and IsDisturb 1 for g2001.
            Li.SetTop(Li, true);
            group.SetBreak(group, true);

            var list = new ConversationBiz().GetUserConversations("u1001");
            Assert.Equal(1, list.Single(c => c.CvsaID == "u1002").IsTop);
            Assert.Equal(1, list.Single(c => c.CvsaID == "g2001").IsDisturb);
            Assert.True((Li.Flag & TalkFlag.IsStick) == TalkFlag.IsStick);
        }

        [Fact]
        public void Reminders_are_pulled_into_the_local_store_when_the_server_pushes_one()
        {
            // The reminder is pushed through the server's HTTP API on 18126, and the event hands
            // back its type.
            var got = Wait.For<string>(h => RemindBiz.ReceivedRemindEvent += (type, time) => h(type), h => { }, () =>
                new System.Net.WebClient().UploadString("http://127.0.0.1:18126/api/addRemindUrl", JsonConvert.SerializeObject(new { SendUserId = "u1003", ReceiveUserId = "u1001", MsgType = "2", MsgContent = "周会 10:00" })));

            Assert.NotNull(got);
            // The first page of reminds must include the pushed content.
            Assert.Contains(new RemindBiz().GetReminds(1, 20).SelectMany(d => d.Reminds), r => r.MsgContent == "周会 10:00");
        }

        [Fact]
        public void Search_finds_contacts_and_messages_in_the_local_store()
        {
            new OrgUser().GetOrg();
            SendText(Li, "搜索用的暗号");

            // Searches the local store: the message text just sent, and the name fragment 李, which
            // must find u1002.
            var result = new SearchBiz().Search("暗号");
            Assert.NotEmpty(result.ChatRecord);
            Assert.Contains(new SearchBiz().Search("李").SearchUser, u => u.UserId == "u1002");
        }
    }
}
