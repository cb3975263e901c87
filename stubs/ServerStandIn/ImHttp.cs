/*
 * Server stand-in: the IM HTTP API (stands in for the chat server's web API that WebUtils and
 * HttpUtils call through WebApiUrl, and for the ACS contacts service). http://127.0.0.1:18126/...
 * Routes by the last path segment (the WebApiUrl member name). Fields come from the query string
 * and a JSON or form body, names case-insensitive. Answers {Status, Message, Data}: Status 1 = done,
 * 0 = refused (Message says why); getOfflineUrl answers in its own shape (Offline.cs).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ServerStandIn
{
    public static class ImHttp
    {
        public const int Port = 18126;

        class Fail : Exception { public Fail(string message) : base(message) { } }

        /// <summary>An answer written as it is, without the envelope.</summary>
        class Raw { public object Value; }

        class Req
        {
            public Dictionary<string, string> Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public List<string> PerIds = new List<string>();
            public string Body;
            public HttpListenerRequest Http;
            /// <summary>Pushes to send once the store is unlocked.</summary>
            public List<Action> After = new List<Action>();
            public string this[string name] => Fields.TryGetValue(name, out var v) ? v : null;
            public string Need(string name) => string.IsNullOrEmpty(this[name]) ? throw new Fail("missing field " + name) : this[name];
        }

        static readonly Dictionary<string, Func<Req, object>> routes = new Dictionary<string, Func<Req, object>>(StringComparer.OrdinalIgnoreCase)
        {
            ["userInfoUrl"] = UserInfo,
            ["ContactsNew"] = r => Tree(""),
            ["skeeperContactsUrl"] = r => Store.Depts.Select(d => (object)new { UserId = d.Id, UserName = d.Name, Pid = d.Pid ?? "", Col = "Org", d.Sort })
                .Concat(Store.Users.Select(u => new { u.UserId, u.UserName, u.Number, UserPir = u.Avatar, Pid = u.DepartId, Col = "User", u.PositionId, u.PositionName, u.Sort })).ToList(),
            ["singleChatUrl"] = r => History(r, Single(r.Need("SendUserId"), r.Need("ReceiveUserId")), r["SendUserId"]),
            ["groupChatUrl"] = r => { var gid = Member(r.Need("GroupId"), r.Need("UserId")).GroupId; return History(r, Store.Messages.Where(m => m.GroupId == gid), r["UserId"]); },
            ["groupMemberUrl"] = r => GroupView(Need(r.Need("GroupId")), r["UserId"]),
            ["buildGroupUrl"] = BuildGroup,
            ["addGroupUrl"] = AddGroup,
            ["goOutGroupUrl"] = GoOutGroup,
            ["groupManagerTransferUrl"] = r => Member(r.Need("GroupId"), r.Need("UserId")).Creater = r["UserId"],
            ["modifyGroupNameUrl"] = r => Need(r.Need("GroupId")).GroupName = r.Need("GroupName"),
            ["deleteDissolveGroupUrl"] = DissolveGroup,
            ["modifySessionTopStatusUrl"] = r => Flag(Member(r.Need("GroupId"), r.Need("UserId")).Top, r["UserId"], r["TopStatus"]),
            ["modifySessionDisturbStatusUrl"] = r => Flag(Member(r.Need("GroupId"), r.Need("UserId")).Mute, r["UserId"], r["DisturStatus"] ?? r["DisturbStatus"]),
            ["modifySingleTopStatusUrl"] = r => Flag(Store.SingleTop, Pair(r), r["TopStatus"]),
            ["modifySingleDisturbStatusUrl"] = r => Flag(Store.SingleMute, Pair(r), r["DisturbStatus"]),
            ["addMessageBacklogUrl"] = r => Flag(Store.Message(r.Need("messageId"))?.Backlog ?? throw new Fail("no such message"), r.Need("userID"), r["backlog"]),
            ["messageBacklogUrl"] = r => Conversation(r).Where(m => m.Backlog.Contains(r["userID"]))
                .Select(m => new { MessageBacklogId = m.Id + "_" + r["userID"], MessageId = m.Id, SendUserId = m.Uid, Unix = m.Utc.ToString(), HeadPicture = m.Avatar }).ToList(),
            ["beforeAndAfterMessageBacklogUrl"] = Around,
            ["remindMessagesUrl"] = Reminds,
            ["addRemindUrl"] = AddRemind,
            ["userConversationUrl"] = Conversations,
            ["getOfflineUrl"] = r => new Raw { Value = Offline.Pull(r.Http.Headers["im-uid"], r.Http.Headers["im-pkey"], r.Http.Headers["im-hash"], r.Body, r["utc"], r["psize"], r["source"]) },
        };

        public static Action Start() => HttpHost.Serve(Port, Handle);

        static void Handle(HttpListenerContext ctx)
        {
            var name = ctx.Request.Url.Segments.Last().Trim('/');
            if (!routes.TryGetValue(name, out var route))
            {
                HttpHost.SendJson(ctx, new { Status = 0, Message = "no such API: " + name, Data = (object)null }, 404);
                return;
            }
            var req = Parse(ctx.Request);
            object data;
            try { lock (Store.Sync) data = route(req); }
            catch (Fail e)
            {
                HttpHost.SendJson(ctx, new { Status = 0, Message = e.Message, Data = (object)null });
                return;
            }
            req.After.ForEach(a => a());
            HttpHost.SendJson(ctx, data is Raw raw ? raw.Value : new { Status = 1, Message = "", Data = data });
        }

        static Req Parse(HttpListenerRequest http)
        {
            var req = new Req { Http = http };
            using (var reader = new StreamReader(http.InputStream, Encoding.UTF8)) req.Body = reader.ReadToEnd();
            foreach (string key in http.QueryString.AllKeys.Where(k => k != null))
                req.Fields[key] = http.QueryString[key];
            req.PerIds.AddRange(http.QueryString.GetValues("perIds") ?? new string[0]);
            var body = req.Body.Trim();
            if (body.StartsWith("{"))
                foreach (var p in JObject.Parse(body).Properties())
                    req.Fields[p.Name] = p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString();
            else
                foreach (var pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var kv = pair.Split(new[] { '=' }, 2);
                    var key = WebUtility.UrlDecode(kv[0]);
                    req.Fields[key] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
                    if (key == "perIds") req.PerIds.Add(req.Fields[key]);
                }
            if (req.PerIds.Count == 0 && req["perIds"] != null) req.PerIds.Add(req["perIds"]);
            return req;
        }

        static object UserInfo(Req r)
        {
            var ids = r.PerIds.SelectMany(p => p.Split(new[] { "&perIds=", "," }, StringSplitOptions.RemoveEmptyEntries)).ToList();
            return ids.Select(Store.User).Where(u => u != null).Select(u => new
            {
                userId = u.UserId, userName = u.UserName, number = u.Number, phone = u.Phone, sex = u.Sex, headPic = u.Avatar,
                positionId = u.PositionId, positionName = u.PositionName, departId = u.DepartId,
                departName = Store.Depts.FirstOrDefault(d => d.Id == u.DepartId)?.Name, specialty = u.Specialty, watermark = u.Watermark, status = 1
            }).ToList();
        }

        /// <summary>The ACS department tree under pid, each with its users.</summary>
        static List<object> Tree(string pid)
        {
            return Store.Depts.Where(d => (d.Pid ?? "") == pid).OrderBy(d => d.Sort).Select(d => (object)new
            {
                d.Id, d.Name, d.Sort,
                UserList = Store.Users.Where(u => u.DepartId == d.Id).OrderBy(u => u.Sort).Select(u => new
                { u.UserId, u.UserName, u.Number, u.PositionId, u.PositionName, UserPir = u.Avatar, u.Sort, FkDepartId = d.Id }).ToList(),
                ChildList = Tree(d.Id)
            }).ToList();
        }

        static IEnumerable<Message> Single(string a, string b) =>
            Store.Messages.Where(m => m.GroupId == "0" && (m.Uid == a && m.ReceiverUid == b || m.Uid == b && m.ReceiverUid == a));

        static object ToApi(Message m, string viewer) => new
        {
            m.Utc, m.Id, m.Uid, m.Nick, m.Avatar, m.Type, m.Length, Msg = Text(m.Type, m.Msg),
            m.ShareUrl, m.Ext, m.IsRead, Backlog = m.Backlog.Contains(viewer ?? "") ? 1 : 0, m.VoiceHear, m.GroupId, m.ReceiverUid, m.FileName, m.Follow
        };

        /// <summary>
        /// A page of history, newest page first, each page oldest message first. Before "1" (the client's
        /// default) keeps messages at or after UTC, "0" those before it; Key keeps the texts holding it.
        /// </summary>
        static object History(Req r, IEnumerable<Message> messages, string viewer)
        {
            if (long.TryParse(r["UTC"], out var utc) && utc > 0)
                messages = r["Before"] == "0" ? messages.Where(m => m.Utc < utc) : messages.Where(m => m.Utc >= utc);
            if (!string.IsNullOrEmpty(r["Key"])) messages = messages.Where(m => m.Type == 0 && m.Msg.Contains(r["Key"]));
            if (!int.TryParse(r["Page"], out var page) || page < 1) page = 1;
            if (!int.TryParse(r["Rows"], out var rows) || rows < 1) rows = 20;
            var all = messages.OrderByDescending(m => m.Utc).ToList();
            var data = all.Skip((page - 1) * rows).Take(rows).OrderBy(m => m.Utc).Select(m => ToApi(m, viewer)).ToList();
            return new { Page = page, TotalPage = (all.Count + rows - 1) / rows, Data = data };
        }

        static Group Need(string gid) => Store.Group(gid) ?? throw new Fail("no such group: " + gid);

        static Group Member(string gid, string uid)
        {
            var g = Need(gid);
            return g.Members.Contains(uid) ? g : throw new Fail(uid + " is not a member of " + gid);
        }

        static object GroupView(Group g, string viewer) => new
        {
            g.GroupId, g.GroupName, GroupPic = g.Pic, g.QrCode, g.Creater, MemberSum = g.Members.Count,
            TopStatus = g.Top.Contains(viewer ?? "") ? 1 : 0, DisturbStatus = g.Mute.Contains(viewer ?? "") ? 1 : 0,
            GroupMember = g.Members.Select(Store.User).Where(u => u != null).Select(u => new
            { u.UserId, u.UserName, UserPir = u.Avatar, u.PositionId, u.PositionName, UserIdentity = u.UserId == g.Creater ? 1 : 0, g.GroupId }).ToList()
        };

        static List<string> Users(string csv) =>
            (csv ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(u => Store.User(u) != null).Distinct().ToList();

        static object BuildGroup(Req r)
        {
            var creater = r.Need("Creater");
            if (Store.User(creater) == null) throw new Fail("no such user: " + creater);
            var members = new[] { creater }.Concat(Users(r["UserItems"])).Distinct().ToList();
            if (members.Count < 2) throw new Fail("a group needs at least one other member");
            int n = 2001;
            while (Store.Groups.ContainsKey("g" + n)) n++;
            var g = new Group { GroupId = "g" + n, Creater = creater, Members = members, GroupName = string.Join("、", members.Take(3).Select(u => Store.User(u).UserName)) };
            Store.Groups[g.GroupId] = g;
            ObjectStore.Placeholder("avatar/" + g.GroupId + ".png");
            ObjectStore.Placeholder("qr/" + g.GroupId + ".png");
            return new { g.GroupId, g.GroupName, GroupSum = members.Count, GroupManager = creater, GroupPir = g.Pic, GroupState = 1 };
        }

        static object AddGroup(Req r)
        {
            var g = Need(r.Need("GroupId"));
            var added = Users(r.Need("UserItems")).Where(u => !g.Members.Contains(u)).ToList();
            if (added.Count == 0) throw new Fail("no new members");
            g.Members.AddRange(added);
            return new { g.GroupName, GroupPic = g.Pic, GroupSum = g.Members.Count.ToString() };
        }

        /// <summary>Removes members (or the caller leaving); an owner who goes hands the group to the next member, an empty group ends.</summary>
        static object GoOutGroup(Req r)
        {
            var g = Need(r.Need("groupId"));
            var gone = Users(r.Need("userItems")).Where(g.Members.Contains).ToList();
            if (gone.Count == 0) throw new Fail("not members");
            g.Members.RemoveAll(gone.Contains);
            if (g.Members.Count == 0) Store.Groups.Remove(g.GroupId);
            else if (!g.Members.Contains(g.Creater)) g.Creater = g.Members[0];
            return new { g.GroupName, GroupPic = g.Pic, GroupSum = g.Members.Count };
        }

        static object DissolveGroup(Req r)
        {
            var g = Need(r.Need("groupId"));
            if (g.Creater != r.Need("userId")) throw new Fail("only the owner dissolves a group");
            Store.Groups.Remove(g.GroupId);
            return g.GroupId;
        }

        static string Pair(Req r) => r.Need("Send") + "|" + r.Need("Receive");

        static object Flag(HashSet<string> set, string key, string value)
        {
            if (value == "1") set.Add(key);
            else if (value == "0") set.Remove(key);
            else throw new Fail("status must be 1 or 0");
            return value;
        }

        /// <summary>The messages of the conversation that sendUserId/receiveUserId (cvsaType 0) or groupId (cvsaType 1) name.</summary>
        static IEnumerable<Message> Conversation(Req r) =>
            r["cvsaType"] == "1" ? Store.Messages.Where(m => m.GroupId == r.Need("groupId")) : Single(r.Need("sendUserId"), r.Need("receiveUserId"));

        static object Around(Req r)
        {
            var list = Conversation(r).ToList();
            int i = list.FindIndex(m => m.Id == r.Need("messageId"));
            if (i < 0) throw new Fail("no such message");
            return list.Skip(Math.Max(0, i - 10)).Take(21).Select(m => ToApi(m, r["userID"])).ToList();
        }

        static object Reminds(Req r)
        {
            var uid = r.Need("conversationId");
            if (!int.TryParse(r["page"], out var page) || page < 1) page = 1;
            if (!int.TryParse(r["rows"], out var rows) || rows < 1) rows = 20;
            return Store.Reminds.Where(x => x.ReceiveUserId == uid).OrderByDescending(x => x.Unix).Skip((page - 1) * rows).Take(rows).Select(x => new
            {
                x.RemindMessageId, FK_ConversationId = uid, x.Unix, CreateDate = new DateTime(1970, 1, 1).AddMilliseconds(x.Unix).ToLocalTime(),
                FK_SendUserId = x.SendUserId, FK_ReceiveUserId = x.ReceiveUserId, x.MsgType, x.MsgContent, x.RemindState
            }).ToList();
        }

        /// <summary>A reminder made by another system (meeting, schedule, file, live): kept and pushed with 6100 to the receiver.</summary>
        static object AddRemind(Req r)
        {
            var to = r.Need("ReceiveUserId");
            if (Store.User(to) == null) throw new Fail("no such user: " + to);
            int.TryParse(r["MsgType"], out var type);
            var remind = new Remind { RemindMessageId = Guid.NewGuid().ToString("N"), SendUserId = r["SendUserId"] ?? "", ReceiveUserId = to, MsgType = type, MsgContent = r.Need("MsgContent"), Unix = Store.Now() };
            Store.Reminds.Add(remind);
            r.After.Add(() => ImTcp.Deliver(to, ImTcp.Env(6100, "-1", new JObject { ["type"] = type.ToString(), ["code"] = 6100, ["utc"] = remind.Unix }, remind.Unix), false));
            return remind.RemindMessageId;
        }

        /// <summary>Text messages (type 0) travel over HTTP as Base64 of their UTF-8 text.</summary>
        static string Text(int type, string msg) => type == 0 ? Convert.ToBase64String(Encoding.UTF8.GetBytes(msg)) : msg;

        /// <summary>The user's recent conversations: single chats with messages and the groups the user is in (CvsaType 0 single, 1 group).</summary>
        static object Conversations(Req r)
        {
            var uid = r["UserId"] ?? r.Need("userId");
            var singles = Store.Messages.Where(m => m.GroupId == "0" && (m.Uid == uid || m.ReceiverUid == uid)).GroupBy(m => m.Uid == uid ? m.ReceiverUid : m.Uid)
                .Select(x => { var u = Store.User(x.Key); var last = x.Last(); return new { CvsaID = x.Key, CvsaType = 0, CvsaName = u?.UserName, CvsaPir = u?.Avatar,
                    IsTop = Store.SingleTop.Contains(uid + "|" + x.Key) ? 1 : 0, IsDisturb = Store.SingleMute.Contains(uid + "|" + x.Key) ? 1 : 0,
                    GroupSum = 0, IsGroupMaster = 0, CvsaTime = last.Utc, CvsaMsg = Text(last.Type, last.Msg), MsgType = last.Type, SendName = last.Nick }; });
            var groups = Store.Groups.Values.Where(g => g.Members.Contains(uid)).Select(g =>
            {
                var last = Store.Messages.LastOrDefault(m => m.GroupId == g.GroupId);
                return new { CvsaID = g.GroupId, CvsaType = 1, CvsaName = g.GroupName, CvsaPir = g.Pic, IsTop = g.Top.Contains(uid) ? 1 : 0,
                    IsDisturb = g.Mute.Contains(uid) ? 1 : 0, GroupSum = g.Members.Count, IsGroupMaster = g.Creater == uid ? 1 : 0,
                    CvsaTime = last?.Utc ?? 0, CvsaMsg = Text(last?.Type ?? 0, last?.Msg ?? ""), MsgType = last?.Type ?? 0, SendName = last?.Nick ?? "" };
            });
            // A user with reminders also has the reminder conversation (CvsaType 4, pushed by the server; its last reminder shown).
            var reminds = Store.Reminds.Where(x => x.ReceiveUserId == uid).OrderBy(x => x.Unix).Reverse().Take(1).Select(x => new { CvsaID = "remind", CvsaType = 4,
                CvsaName = "提醒", CvsaPir = (string)null, IsTop = 0, IsDisturb = 0, GroupSum = 0, IsGroupMaster = 0, CvsaTime = x.Unix, CvsaMsg = Text(0, x.MsgContent), MsgType = 0, SendName = "" });
            return singles.Concat(groups).Concat(reminds).OrderByDescending(c => c.CvsaTime).ToList();
        }
    }
}
