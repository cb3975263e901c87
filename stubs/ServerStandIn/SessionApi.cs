/*
 * Server stand-in: the session and token API that the update service's web launch calls (stands
 * in for the company's web platform). http://127.0.0.1:18128/, routed by the last path segment.
 * The service names routes and fields by hidden strings; these are their placeholders:
 *   GET  S1856 {S1804: session id, S1814: JWT}  -> ApiResult<StartupParameter> of the session's account
 *   POST S2316 {S2026: login name, S2044: password, ...} -> ApiResult<ApiToken> (the user's chat token)
 * Sessions and accounts come from UpdateServer.json, users and their tokens from the data file.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;

namespace ServerStandIn
{
    public static class SessionApi
    {
        public const int Port = 18128;

        public static Action Start(int port) => HttpHost.Serve(port, Handle);

        static void Handle(HttpListenerContext ctx)
        {
            NameValueCollection fields = Fields(ctx.Request);
            switch (ctx.Request.Url.Segments.Last())
            {
                case "S1856":
                    var session = UpdateServer.Data.Sessions.FirstOrDefault(s => s.SId == fields["S1804"]);
                    var owner = session == null ? null : UpdateServer.Data.Accounts.FirstOrDefault(a => a.UserId == session.UserId);
                    if (owner == null)
                        HttpHost.SendJson(ctx, new { Status = 0, Message = "session not found", Data = (object)null });
                    else
                        HttpHost.SendJson(ctx, new { Status = 1, Message = "", Data = new { session.SId, owner.UserId, UserName = UserName(owner.UserId), owner.LoginName, owner.PassWord } });
                    break;
                case "S2316":
                    var account = UpdateServer.Data.Accounts.FirstOrDefault(a => a.LoginName == fields["S2026"] && a.PassWord == fields["S2044"]);
                    User user;
                    lock (Store.Sync) user = account == null ? null : Store.User(account.UserId);
                    if (user == null)
                        HttpHost.SendJson(ctx, new { Status = 0, Message = "wrong login name or password", Data = (object)null });
                    else
                        HttpHost.SendJson(ctx, new { Status = 1, Message = "", Data = new { user.Token, user.UserId, user.UserName } });
                    break;
                default:
                    HttpHost.SendJson(ctx, new { Status = 0, Message = "no such route" }, 404);
                    break;
            }
        }

        static string UserName(string uid)
        {
            lock (Store.Sync) return Store.User(uid)?.UserName;
        }

        /// <summary>Query string and form body together.</summary>
        static NameValueCollection Fields(HttpListenerRequest request)
        {
            var fields = new NameValueCollection(request.QueryString);
            string body = new StreamReader(request.InputStream).ReadToEnd();
            foreach (string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                fields[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
            return fields;
        }
    }
}
