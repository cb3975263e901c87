using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>
    /// The client's windows as a user sees them on a desktop: a window manager (openbox) on this process's X
    /// display, the order in which it stacks the windows (xprop, xwininfo) and the controls a click can reach.
    /// </summary>
    internal static class Desktop
    {
        /// <summary>Starts the window manager on the display given, else on this process's display (xvfb-run's).</summary>
        public static Process Start(string display = null)
        {
            var start = new ProcessStartInfo("openbox") { UseShellExecute = false };
            if (display != null) start.EnvironmentVariables["DISPLAY"] = display;
            Process manager = Process.Start(start);
            Thread.Sleep(1000);
            return manager;
        }

        /// <summary>Ends a program of the desktop (the window manager, the X server).</summary>
        public static void Stop(Process program)
        {
            if (program.HasExited) return;
            Process.Start("kill", program.Id.ToString()).WaitForExit();
            program.WaitForExit(5000);
        }

        /// <summary>
        /// Whether the window shows in front of the main window (the window manager stacks it above) and a click
        /// reaches each of its controls.
        /// </summary>
        public static bool InFront(Form window, Form main)
        {
            IntPtr[] handles = (IntPtr[])main.Invoke(new Func<IntPtr[]>(() => new[] { window.Handle, main.Handle }));
            List<long> stack = Regex.Matches(X("xprop", "-root _NET_CLIENT_LIST_STACKING"), "0x[0-9a-f]+").Cast<Match>().Select(m => Convert.ToInt64(m.Value, 16)).ToList();
            int above = stack.IndexOf(Managed(handles[0])), below = stack.IndexOf(Managed(handles[1]));
            return below >= 0 && above > below && Unclickable(window).Length == 0;
        }

        /// <summary>The window the manager keeps for a form: Mono's form handle is a child of it.</summary>
        private static long Managed(IntPtr handle) =>
            Convert.ToInt64(Regex.Match(X("xwininfo", "-children -id " + handle), @"Parent window id: (0x[0-9a-f]+)").Groups[1].Value, 16);

        private static string X(string tool, string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>The shown controls of a window whose centre lies outside the window or one of their containers.</summary>
        public static string[] Unclickable(Form window) =>
            (string[])window.Invoke(new Func<string[]>(() => All(window).Where(c => c.Controls.Count == 0 && c.Visible && !Reachable(c))
                .Select(c => $"{c.Name}:{c.GetType().Name}{c.Bounds} in {c.Parent.Name}{c.Parent.ClientSize} of {window.Size}").ToArray()));

        /// <summary>A control's controls, and theirs, all the way down.</summary>
        internal static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>The control's centre lies inside each container up to its window, or up to content that scrolls (larger than its container).</summary>
        private static bool Reachable(Control c)
        {
            Point centre = new Point(c.Left + c.Width / 2, c.Top + c.Height / 2);
            for (Control child = c, parent = c.Parent; parent != null; child = parent, parent = parent.Parent)
            {
                if (child != c && (child.Width > parent.ClientSize.Width || child.Height > parent.ClientSize.Height)) return true;
                if (!parent.ClientRectangle.Contains(centre)) return false;
                if (parent is Form) return true;
                centre.Offset(parent.Location);
            }
            return true;
        }
    }
}
