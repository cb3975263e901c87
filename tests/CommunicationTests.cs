using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using Valnetor.PCsKeeper.Communication.TCP;
using Valnetor.PCsKeeper.Communication.WebApi;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.Config;
using Xunit;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>The IM connection's framing and the API helpers' failure result, against the server stand-in.</summary>
    public class CommunicationTests
    {
        private class Link : IDisposable
        {
            public readonly TCPSocketClientHelper Tcp = new TCPSocketClientHelper();
            public readonly BlockingCollection<JObject> Inbox = new BlockingCollection<JObject>();
            /// <summary>
            /// Volatile so that the polling loop in the close test rereads it on each pass.
            /// </summary>
            public volatile bool Closed;

            public Link(string uid, string token)
            {
                Tcp.OnReceiveData += m => Inbox.Add(JObject.Parse(Encoding.UTF8.GetString(m)));
                Tcp.OnServerClosed += () => Closed = true;
                Assert.True(Tcp.Start());
                Assert.True(Send(6002, new { id = "login-" + uid, token, uid }));
            }

            /// <summary>
            /// Every frame uses this envelope: state "-1", empty err and pid, utc 0, with the
            /// payload under data.
            /// </summary>
            public bool Send(int code, object data) => Tcp.Send(new { code, state = "-1", err = "", pid = "", utc = 0, data });

            public JObject Expect(int code)
            {
                // The deadline is fixed once, and each TryTake waits only for the time left. That
                // wait is clamped to zero, so a passed deadline ends the loop. Frames with other
                // codes are taken and dropped.
                for (var end = DateTime.Now.AddSeconds(10); Inbox.TryTake(out var e, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds));)
                    if ((int)e["code"] == code) return e;
                throw new TimeoutException("no " + code);
            }

            public void Dispose() => Tcp.Disconnect();
        }

        public CommunicationTests()
        {
            ServerStandIn.Program.Start();
            AppConfig.IP = "127.0.0.1";
            AppConfig.PORT = 18159;
        }

        [Fact]
        public void Frames_CarryUtf8Json_BothWays()
        {
            // Two links of one user: the conversation-read notice (6034) goes to the user's other links only.
            using (var a = new Link("u1004", "tok-u1004"))
            using (var b = new Link("u1004", "tok-u1004"))
            {
                Assert.Equal("1", (string)a.Expect(6002)["state"]);
                Assert.Equal("1", (string)b.Expect(6002)["state"]);
                Assert.True(a.Send(6034, new { id = "frame-1", uid = "u1004", sid = "会话：赵六", code = "6003" }));
                var data = b.Expect(6034)["data"];
                // The relayed data may arrive as a JSON object or as a string that holds one, and
                // both forms are accepted.
                Assert.Equal("会话：赵六", (string)(data.Type == JTokenType.String ? JObject.Parse((string)data) : data)["sid"]);
            }
        }

        [Fact]
        public void ServerClose_IsReported_AndSendsFail()
        {
            var link = new Link("u1004", "wrong-token");
            Assert.Equal("4001", (string)link.Expect(6002)["err"]);
            // Polls every 20 ms, for at most 5 s, until the close handler has run.
            for (var end = DateTime.Now.AddSeconds(5); !link.Closed && DateTime.Now < end;) System.Threading.Thread.Sleep(20);
            Assert.True(link.Closed);
            Assert.False(link.Tcp.GetConnect());
            Assert.False(link.Send(6001, new { id = "beat", uid = "u1004" }));
        }

        [Fact]
        public void FailedApiCall_GivesNull()
        {
            var fields = new Dictionary<string, string> { { "UserId", "u1001" } };
            // Neither post gets a usable answer: port 1 has no listener, and the other post hits
            // noSuchRouteUrl. Both helpers return null instead of throwing.
            Assert.Null(new WebUtils(DataType.Json).DoPost<ApiResult>("http://127.0.0.1:1/api/valnetor/singleChatUrl", fields));
            Assert.Null(HttpUtils.Post<ApiResult>("http://127.0.0.1:18126/api/valnetor/noSuchRouteUrl", fields));
        }
    }
}
