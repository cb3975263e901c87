/*
 * Server stand-in: one small program that stands in for the servers the chat client, the update
 * service and the updater talk to, which can't be had here (the company chat server's IM HTTP API,
 * its IM TCP server and its object store, plus the parts other files add). Loopback only.
 * Run it with `mono ServerStandIn.exe [data.json]`; tests run it in-process through Start/Stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ServerStandIn
{
    public static class Program
    {
        /// <summary>Stops of the parts started by Start, run in reverse order by Stop.</summary>
        static readonly List<Action> Stops = new List<Action>();

        public static void Main(string[] args)
        {
            var quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            Start(args.Length > 0 ? args[0] : null);
            Console.WriteLine("ServerStandIn: IM HTTP http://127.0.0.1:{0}/, object store http://127.0.0.1:{1}/, IM TCP 127.0.0.1:{2} (Ctrl+C stops)",
                ImHttp.Port, ObjectStore.Port, ImTcp.Port);
            quit.WaitOne();
            Stop();
        }

        /// <summary>Loads the data file (default: data.json beside the program) and starts every part; does nothing if running.</summary>
        public static void Start(string dataFile = null)
        {
            lock (Stops)
            {
                if (Stops.Count > 0) return;
                Store.Load(dataFile ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
                ObjectStoreUpdates.Publish();
                Stops.Add(ObjectStore.Start());
                Stops.Add(ImHttp.Start());
                Stops.Add(ImTcp.Start());
                Stops.Add(UpdateServer.Start());
            }
        }

        public static void Stop()
        {
            lock (Stops)
            {
                for (int i = Stops.Count - 1; i >= 0; i--)
                    try { Stops[i](); } catch (Exception e) { Console.WriteLine("ServerStandIn: stop: " + e.Message); }
                Stops.Clear();
            }
        }
    }
}
