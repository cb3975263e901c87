/*
 * Server stand-in: the chat server's data (stands in for its user directory and message database).
 * Users, departments, groups, messages and reminders come from the data file at Start and live in
 * memory; every change made through the HTTP API or the TCP server is kept here until Stop.
 * All access goes through lock (Store.Sync).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace ServerStandIn
{
    public class User
    {
        public string UserId, Token, UserName, Number, Phone, Sex, DepartId, PositionId, PositionName, Specialty, Watermark;
        public int Sort;
        [JsonIgnore] public string Avatar => ObjectStore.Url("avatar/" + UserId + ".png");
    }

    public class Dept
    {
        public string Id, Name, Pid;
        public int Sort;
    }

    public class Group
    {
        public string GroupId, GroupName, Creater;
        public List<string> Members = new List<string>();
        public HashSet<string> Top = new HashSet<string>(), Mute = new HashSet<string>();
        [JsonIgnore] public string Pic => ObjectStore.Url("avatar/" + GroupId + ".png");
        [JsonIgnore] public string QrCode => ObjectStore.Url("qr/" + GroupId + ".png");
    }

    public class Message
    {
        public long Utc, Length;
        public int MinutesAgo, Type, IsRead = 1, VoiceHear;
        public string Id, Uid, Nick, Avatar, Msg, ShareUrl, ReceiverUid, FileName, Follow, GroupId = "0";
        public object Ext;
        /// <summary>Users who flagged the message as a to-do.</summary>
        public HashSet<string> Backlog = new HashSet<string>();
    }

    public class Remind
    {
        public string RemindMessageId, SendUserId, ReceiveUserId, MsgContent;
        public int MsgType, RemindState, MinutesAgo;
        public long Unix;
    }

    public static class Store
    {
        public static readonly object Sync = new object();
        public static List<User> Users = new List<User>();
        public static List<Dept> Depts = new List<Dept>();
        public static Dictionary<string, Group> Groups = new Dictionary<string, Group>();
        public static List<Message> Messages = new List<Message>();
        public static List<Remind> Reminds = new List<Remind>();
        /// <summary>Pin and do-not-disturb of single chats, keyed "me|other".</summary>
        public static HashSet<string> SingleTop = new HashSet<string>(), SingleMute = new HashSet<string>();
        /// <summary>Envelopes kept for users who were away, with their utc, oldest first.</summary>
        public static Dictionary<string, List<KeyValuePair<long, string>>> Kept = new Dictionary<string, List<KeyValuePair<long, string>>>();
        static long lastUtc;

        class DataFile
        {
            public List<User> Users;
            public List<Dept> Departments;
            public List<Group> Groups;
            public List<Message> Messages;
            public List<Remind> Reminds;
        }

        public static void Load(string path)
        {
            var data = JsonConvert.DeserializeObject<DataFile>(File.ReadAllText(path));
            lock (Sync)
            {
                long now = Now();
                Users = data.Users ?? new List<User>();
                Depts = data.Departments ?? new List<Dept>();
                Groups = (data.Groups ?? new List<Group>()).ToDictionary(g => g.GroupId);
                Messages = data.Messages ?? new List<Message>();
                foreach (var m in Messages)
                {
                    var u = User(m.Uid);
                    m.Utc = now - m.MinutesAgo * 60000L;
                    m.Nick = m.Nick ?? u?.UserName;
                    m.Avatar = m.Avatar ?? u?.Avatar;
                    m.Length = m.Msg.Length;
                }
                Messages.Sort((a, b) => a.Utc.CompareTo(b.Utc));
                Reminds = data.Reminds ?? new List<Remind>();
                foreach (var r in Reminds) r.Unix = now - r.MinutesAgo * 60000L;
                SingleTop.Clear(); SingleMute.Clear(); Kept.Clear(); ServerStandIn.Offline.Clear();
            }
        }

        /// <summary>Server time in unix ms, strictly increasing so every stamp is unique.</summary>
        public static long Now()
        {
            lock (Sync)
                return lastUtc = Math.Max(lastUtc + 1, (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds);
        }

        public static User User(string uid) => Users.FirstOrDefault(u => u.UserId == uid);

        public static Group Group(string gid) => gid != null && Groups.TryGetValue(gid, out var g) ? g : null;

        public static Message Message(string id) => Messages.LastOrDefault(m => m.Id == id);

        /// <summary>Keeps an envelope for a user who is away; it is handed out by the offline pull.</summary>
        public static void Queue(string uid, long utc, string envelope)
        {
            lock (Sync)
            {
                if (!Kept.TryGetValue(uid, out var list)) Kept[uid] = list = new List<KeyValuePair<long, string>>();
                list.Add(new KeyValuePair<long, string>(utc, envelope));
            }
        }
    }
}
