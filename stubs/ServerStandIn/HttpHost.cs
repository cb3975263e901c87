/*
 * Server stand-in: the small HTTP host the stand-in's web parts share (one HttpListener on a
 * 127.0.0.1 port, each request handled on the thread pool) and the reply helpers.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace ServerStandIn
{
    public static class HttpHost
    {
        /// <summary>Serves http://127.0.0.1:port/ with the handler; returns the action that stops it.</summary>
        public static Action Serve(int port, Action<HttpListenerContext> handler)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { break; }
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try { handler(ctx); }
                        catch (Exception e)
                        {
                            Console.WriteLine("ServerStandIn: " + ctx.Request.Url + ": " + e);
                            try { Send(ctx, 500, Encoding.UTF8.GetBytes(e.Message), "text/plain"); } catch { }
                        }
                        finally { try { ctx.Response.Close(); } catch { } }
                    });
                }
            }) { IsBackground = true, Name = "http:" + port }.Start();
            return () => { listener.Stop(); listener.Close(); };
        }

        public static void Send(HttpListenerContext ctx, int status, byte[] body, string contentType)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }

        public static void SendJson(HttpListenerContext ctx, object value, int status = 200)
        {
            Send(ctx, status, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), "application/json; charset=utf-8");
        }
    }
}
