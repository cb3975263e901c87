/*
 * Stand-in for ChromiumFX (Chromium.WebBrowser / Chromium.Remote.Event), the CEF browser control the
 * chat pages run in; it is not served here. A plain control: it keeps the pages it loads, the
 * scripts it is asked to run (painted as lines of text, so a screen shows them) and the JS functions
 * registered on its GlobalObject. A loaded page's <body onload="f()"> calls the registered function f
 * as the page's own script would: off the UI thread, once f has a handler (as with CEF, the page loads
 * after the caller has registered its functions).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Chromium.Remote.Event;

namespace Chromium.Remote.Event
{
    public delegate void CfrV8HandlerExecuteEventHandler(object sender, CfrV8HandlerExecuteEventArgs e);

    public class CfrV8HandlerExecuteEventArgs : EventArgs
    {
        public CfrV8HandlerExecuteEventArgs(object[] arguments) { Arguments = arguments; }
        public object[] Arguments { get; }
    }
}

namespace Chromium.WebBrowser
{
    public class JSFunction
    {
        public event CfrV8HandlerExecuteEventHandler Execute;
        internal bool Bound => Execute != null;
        internal void Call(object sender, object[] args) => Execute?.Invoke(sender, new CfrV8HandlerExecuteEventArgs(args));
    }

    public class JSObject
    {
        public Dictionary<string, JSFunction> Functions { get; } = new Dictionary<string, JSFunction>();
        public JSFunction AddFunction(string name) { lock (Functions) return Functions[name] = new JSFunction(); }
        internal JSFunction Bound(string name) { lock (Functions) return Functions.TryGetValue(name, out JSFunction f) && f.Bound ? f : null; }
    }

    public class ChromiumWebBrowser : Control
    {
        public JSObject GlobalObject { get; } = new JSObject();
        public List<string> Pages { get; } = new List<string>();
        public List<string> Scripts { get; } = new List<string>();

        public ChromiumWebBrowser() { BackColor = Color.White; DoubleBuffered = true; }

        public void LoadUrl(string url)
        {
            lock (Pages) Pages.Add(url);
            Repaint();
            string page = File.Exists(url) ? File.ReadAllText(url) : "";
            Match onload = Regex.Match(page, @"<body[^>]*onload=""(\w+)\(\)""");
            if (onload.Success)
                Task.Run(() =>
                {
                    JSFunction f = null;
                    for (int i = 0; i < 500 && (f = GlobalObject.Bound(onload.Groups[1].Value)) == null; i++)
                        Thread.Sleep(10);
                    if (f != null && !IsDisposed) f.Call(this, new object[0]);
                });
        }

        public void ExecuteJavascript(string code)
        {
            lock (Pages) Scripts.Add(code);
            Repaint();
        }

        void Repaint()
        {
            if (IsHandleCreated && !IsDisposed) BeginInvoke(new Action(Invalidate));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var lines = new List<string>();
            lock (Pages)
            {
                if (Pages.Count > 0) lines.Add(Pages[Pages.Count - 1]);
                lines.AddRange(Scripts);
            }
            int first = Math.Max(0, lines.Count - Math.Max(1, Height / Font.Height));
            for (int i = first; i < lines.Count; i++)
            {
                string s = lines[i].Length > 300 ? lines[i].Substring(0, 300) + "..." : lines[i];
                e.Graphics.DrawString(s, Font, Brushes.Black, 4, (i - first) * Font.Height);
            }
        }
    }
}
