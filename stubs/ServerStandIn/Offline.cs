/*
 * Server stand-in: the chat server's offline store (stands in for the service behind getOfflineUrl).
 * At login a user with kept envelopes gets 6013 {id, pubkey, token}; the pull that follows is signed
 * with im-hash = MD5(pubkey + JSON body + token) and pages through the kept envelopes newer than the
 * utc it names: state "1" while there are some, state "0" when none are left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace ServerStandIn
{
    public static class Offline
    {
        static readonly Dictionary<string, string[]> keys = new Dictionary<string, string[]>();
        static readonly Dictionary<string, long> pulled = new Dictionary<string, long>();

        /// <summary>New keys {pubkey, private key} for the user when envelopes wait that no pull has handed out; else null.</summary>
        public static string[] KeysIfPending(string uid)
        {
            lock (Store.Sync)
            {
                pulled.TryGetValue(uid, out var last);
                if (!Store.Kept.TryGetValue(uid, out var list) || !list.Any(i => i.Key > last)) return null;
                return keys[uid] = new[] { Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N") };
            }
        }

        /// <summary>One page of the offline pull; the hash may cover the body as sent or, for a form body, its JSON text.</summary>
        public static object Pull(string uid, string pubkey, string hash, string body, string utcText, string psizeText, string sourceText)
        {
            var json = "{\"psize\":" + JsonConvert.ToString(psizeText) + ",\"utc\":" + JsonConvert.ToString(utcText) + ",\"source\":" + JsonConvert.ToString(sourceText) + "}";
            lock (Store.Sync)
            {
                if (uid == null || !keys.TryGetValue(uid, out var k) || k[0] != pubkey
                    || !new[] { body, json }.Any(b => string.Equals(Md5(k[0] + b + k[1]), hash, StringComparison.OrdinalIgnoreCase)))
                    return new { state = "0", err = "4004", utc = 0L, total = 0, data = new string[0] };
                long.TryParse(utcText, out var utc);
                if (!int.TryParse(psizeText, out var psize) || psize <= 0) psize = 100;
                Store.Kept.TryGetValue(uid, out var list);
                var waiting = (list ?? new List<KeyValuePair<long, string>>()).Where(i => i.Key > utc).OrderBy(i => i.Key).ToList();
                if (waiting.Count == 0) return new { state = "0", err = "", utc, total = 0, data = new string[0] };
                var page = waiting.Take(psize).ToList();
                pulled.TryGetValue(uid, out var last);
                pulled[uid] = Math.Max(last, page.Last().Key);
                return new { state = "1", err = "", utc = page.Last().Key, total = waiting.Count, data = page.Select(i => i.Value).ToList() };
            }
        }

        static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        public static void Clear()
        {
            lock (Store.Sync) { keys.Clear(); pulled.Clear(); }
        }
    }
}
