/*
 * Server stand-in: the IM TCP server (stands in for the chat server's socket gateway that
 * TCPSocketClientHelper / TcpHelper talk to). 127.0.0.1:18159. Each message is a 4-byte
 * little-endian length, then the UTF-8 JSON TcpUtils envelope {code,state,err,pid,utc,msgId,data}.
 * Login 6002 is checked against the user's token; chat (6003, 6005) is stored, acknowledged to the
 * sender (state "1", data = message id) and relayed (state "-1") to the recipients; read receipts,
 * recalls and group notices are relayed; users who are away get them through the offline pull
 * (6013 at their next login, then the HTTP getOfflineUrl).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServerStandIn
{
    public static class ImTcp
    {
        public const int Port = 18159;

        class Conn
        {
            public TcpClient Client;
            public Stream Stream;
            public string Uid;
        }

        static readonly List<Conn> conns = new List<Conn>();

        public static Action Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); } catch { break; }
                    var c = new Conn { Client = client, Stream = client.GetStream() };
                    lock (conns) conns.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true, Name = "tcp:" + Port }.Start();
            return () =>
            {
                listener.Stop();
                lock (conns) { conns.ForEach(c => c.Client.Close()); conns.Clear(); }
            };
        }

        /// <summary>Users with at least one logged-in connection.</summary>
        public static bool IsOnline(string uid)
        {
            lock (conns) return conns.Any(c => c.Uid == uid);
        }

        static void Serve(Conn c)
        {
            try
            {
                while (true)
                {
                    int len = BitConverter.ToInt32(Read(c.Stream, 4), 0);
                    if (len < 0 || len > 64 << 20) { Send(c, Env(0, "0", null, Store.Now(), "4003")); break; }
                    JObject env;
                    try { env = JObject.Parse(Encoding.UTF8.GetString(Read(c.Stream, len))); }
                    catch (JsonException) { Send(c, Env(0, "0", null, Store.Now(), "4005")); continue; }
                    if (!Handle(c, env)) break;
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is EndOfStreamException) { }
            catch (Exception e) { Console.WriteLine("ServerStandIn: tcp: " + e); }
            finally
            {
                lock (conns) conns.Remove(c);
                c.Client.Close();
            }
        }

        static byte[] Read(Stream s, int n)
        {
            var buf = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = s.Read(buf, got, n - got)) <= 0) throw new EndOfStreamException();
            return buf;
        }

        static void Send(Conn c, JObject env)
        {
            var body = Encoding.UTF8.GetBytes(env.ToString(Formatting.None));
            try
            {
                lock (c)
                {
                    c.Stream.Write(BitConverter.GetBytes(body.Length), 0, 4);
                    c.Stream.Write(body, 0, body.Length);
                }
            }
            catch (Exception) { c.Client.Close(); }
        }

        public static JObject Env(int code, string state, JToken data, long utc, string err = "")
        {
            return new JObject { ["code"] = code, ["state"] = state, ["err"] = err, ["pid"] = "", ["utc"] = utc, ["msgId"] = null, ["data"] = data };
        }

        /// <summary>Sends a push to every connection of the user; when none, keeps it for the offline pull if asked.</summary>
        public static void Deliver(string uid, JObject env, bool keep = true)
        {
            List<Conn> to;
            lock (conns) to = conns.Where(c => c.Uid == uid).ToList();
            if (to.Count == 0 && keep) Store.Queue(uid, (long)env["utc"], env.ToString(Formatting.None));
            to.ForEach(c => Send(c, env));
        }

        static string S(JObject d, string name) => (string)d[name] ?? "";

        /// <summary>Handles one envelope; false closes the connection.</summary>
        static bool Handle(Conn c, JObject env)
        {
            int code = (int?)env["code"] ?? 0;
            var token = env["data"];
            if (token != null && token.Type == JTokenType.String)
                try { token = JToken.Parse((string)token); } catch (JsonException) { }
            var d = token as JObject ?? new JObject();
            var id = S(d, "id");
            if (code == 6002) return Login(c, d);
            if (c.Uid == null) { Send(c, Env(code, "0", id, Store.Now(), "4019")); return true; }
            switch (code)
            {
                case 6003: SingleChat(c, d, id); break;
                case 6005: GroupChat(c, d, id); break;
                case 6081: ReadReceipt(c, d); break;
                case 6028: Recall(c, d); break;
                case 6006: case 6008: case 6009: case 6010: case 6019: case 6080: GroupNotice(c, code, d); break;
                case 6034:
                    var read = new JObject { ["id"] = id, ["uid"] = c.Uid, ["sid"] = S(d, "sid"), ["code"] = 6034 };
                    List<Conn> others;
                    lock (conns) others = conns.Where(x => x.Uid == c.Uid && x != c).ToList();
                    others.ForEach(x => Send(x, Env(6034, "-1", read, Store.Now())));
                    break;
                case 6001: break;
                default: Send(c, Env(code, "0", id, Store.Now(), "4008")); break;
            }
            return true;
        }

        static bool Login(Conn c, JObject d)
        {
            var uid = S(d, "uid");
            User user;
            lock (Store.Sync) user = Store.User(uid);
            if (user == null || user.Token != S(d, "token"))
            {
                Send(c, Env(6002, "0", S(d, "id"), Store.Now(), "4001"));
                return false;
            }
            c.Uid = uid;
            Send(c, Env(6002, "1", S(d, "id"), Store.Now()));
            var keys = Offline.KeysIfPending(uid);
            if (keys != null)
                Send(c, Env(6013, "-1", new JObject { ["id"] = Guid.NewGuid().ToString("N"), ["pubkey"] = keys[0], ["token"] = keys[1] }, Store.Now()));
            return true;
        }

        static Message Keep(Conn c, JObject d, string id, string groupId, string to, out bool known)
        {
            lock (Store.Sync)
            {
                var m = Store.Message(id);
                known = m != null;
                if (known) return m;
                int.TryParse(S(d, "type"), out var type);
                long.TryParse(S(d, "length"), out var length);
                var user = Store.User(c.Uid);
                m = new Message
                {
                    Id = id, Uid = c.Uid, Nick = (string)d["nick"] ?? user.UserName, Avatar = (string)d["avatar"] ?? user.Avatar,
                    Type = type, Length = length, Msg = S(d, "msg"), ShareUrl = S(d, "shareurl"), FileName = S(d, "data"),
                    Follow = S(d, "follow"), GroupId = groupId, ReceiverUid = to, IsRead = groupId == "0" ? 1 : 0, Utc = Store.Now()
                };
                Store.Messages.Add(m);
                return m;
            }
        }

        static void SingleChat(Conn c, JObject d, string id)
        {
            var to = S(d, "to");
            lock (Store.Sync)
                if (Store.User(to) == null || id == "") { Send(c, Env(6003, "0", id, Store.Now(), "4006")); return; }
            var m = Keep(c, d, id, "0", to, out var known);
            Send(c, Env(6003, "1", id, m.Utc));
            if (known) return;
            var push = new JObject
            {
                ["id"] = id, ["uid"] = m.Uid, ["nick"] = m.Nick, ["avatar"] = m.Avatar, ["to"] = to, ["tnick"] = S(d, "tnick"),
                ["tavatar"] = S(d, "tavatar"), ["type"] = m.Type.ToString(), ["length"] = m.Length.ToString(), ["msg"] = m.Msg,
                ["shareurl"] = m.ShareUrl, ["data"] = m.FileName, ["ext"] = null, ["code"] = 6003, ["utc"] = m.Utc
            };
            Deliver(to, Env(6003, "-1", push, m.Utc));
        }

        static void GroupChat(Conn c, JObject d, string id)
        {
            Group g;
            List<string> members;
            lock (Store.Sync)
            {
                g = Store.Group(S(d, "gid"));
                if (g == null || !g.Members.Contains(c.Uid) || id == "") { Send(c, Env(6005, "0", id, Store.Now(), "4015")); return; }
                members = g.Members.ToList();
            }
            var m = Keep(c, d, id, g.GroupId, "", out var known);
            Send(c, Env(6005, "1", id, m.Utc));
            if (known) return;
            var push = new JObject
            {
                ["id"] = id, ["uid"] = m.Uid, ["nick"] = m.Nick, ["avatar"] = m.Avatar, ["gid"] = g.GroupId, ["gname"] = g.GroupName,
                ["gavatar"] = g.Pic, ["members"] = members.Count, ["type"] = m.Type.ToString(), ["length"] = m.Length.ToString(),
                ["msg"] = m.Msg, ["shareurl"] = m.ShareUrl, ["follow"] = m.Follow, ["data"] = m.FileName, ["code"] = 6005, ["utc"] = m.Utc
            };
            foreach (var uid in members.Where(u => u != c.Uid)) Deliver(uid, Env(6005, "-1", push, m.Utc));
        }

        /// <summary>The reader (uid) has read the messages of `to` up to message `data`; type "1" = a voice message heard.</summary>
        static void ReadReceipt(Conn c, JObject d)
        {
            var to = S(d, "to");
            lock (Store.Sync)
            {
                var last = Store.Message(S(d, "data"));
                if (last != null)
                    foreach (var m in Store.Messages.Where(m => m.Uid == to && m.ReceiverUid == c.Uid && m.Utc <= last.Utc))
                    {
                        if (S(d, "type") == "1" && m == last) m.VoiceHear = 1;
                        if (m.Type != 1 || S(d, "type") == "1") m.IsRead = 0;
                    }
            }
            long utc = Store.Now();
            var push = new JObject { ["id"] = S(d, "id"), ["uid"] = c.Uid, ["to"] = to, ["type"] = S(d, "type"), ["data"] = S(d, "data"), ["code"] = 6081, ["utc"] = utc };
            Deliver(to, Env(6081, "-1", push, utc));
        }

        static void Recall(Conn c, JObject d)
        {
            var msgId = S(d, "data") != "" ? S(d, "data") : S(d, "id");
            List<string> to;
            lock (Store.Sync)
            {
                var m = Store.Message(msgId);
                if (m == null || m.Uid != c.Uid) { Send(c, Env(6028, "0", msgId, Store.Now(), "4006")); return; }
                m.Type = -1;
                m.Msg = S(d, "notice");
                to = m.GroupId == "0" ? new List<string> { m.ReceiverUid } : Store.Group(m.GroupId)?.Members.Where(u => u != c.Uid).ToList() ?? new List<string>();
            }
            long utc = Store.Now();
            var push = new JObject { ["id"] = msgId, ["uid"] = c.Uid, ["notice"] = S(d, "notice"), ["data"] = msgId, ["to"] = S(d, "to"), ["code"] = 6028, ["utc"] = utc };
            foreach (var uid in to) Deliver(uid, Env(6028, "-1", push, utc));
        }

        /// <summary>
        /// Group notices follow the HTTP call that changed the group (6080 comes before its HTTP call):
        /// they go to the members and, for 6008/6009, to the users named in data.
        /// </summary>
        static void GroupNotice(Conn c, int code, JObject d)
        {
            JObject push;
            List<string> to;
            lock (Store.Sync)
            {
                var g = Store.Group(S(d, "gid"));
                if (code == 6080 && (g == null || g.Creater != c.Uid)) { Send(c, Env(code, "0", S(d, "gid"), Store.Now(), g == null ? "4010" : "4011")); return; }
                to = g?.Members.ToList() ?? new List<string>();
                if (code == 6008 || code == 6009) to.AddRange(S(d, "data").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                int.TryParse(S(d, "members"), out var count);
                push = new JObject
                {
                    ["id"] = S(d, "id"), ["uid"] = c.Uid, ["gid"] = S(d, "gid"), ["gname"] = g?.GroupName ?? S(d, "gname"),
                    ["gavatar"] = g?.Pic ?? S(d, "gavatar"), ["members"] = g?.Members.Count ?? count, ["notice"] = S(d, "notice"),
                    ["data"] = S(d, "data"), ["istips"] = S(d, "istips") == "1" ? 1 : 0, ["code"] = code
                };
            }
            long utc = Store.Now();
            push["utc"] = utc;
            foreach (var uid in to.Distinct().Where(u => u != c.Uid)) Deliver(uid, Env(code, "-1", push, utc));
        }
    }
}
