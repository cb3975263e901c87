/*
 * Test driver of the chat client (tests/ClientTests.cs), copied beside the program with the program's
 * config: it runs the client's own start (Program.Main) in this process and, one command a line on stdin,
 * reads its windows or acts on them on their UI thread as the user, the hook or the tray menu would,
 * answering each command with one line on stdout.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Chromium.WebBrowser;
using Valnetor.PCsKeeper.Controls;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Mail;

static class Driver
{
    static Thread program;

    static void Main()
    {
        program = new Thread(() => typeof(Valnetor.PCsKeeper.Main).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
        program.SetApartmentState(ApartmentState.STA);
        program.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string answer;
            try { answer = Do(line.Split(' ')); }
            catch (Exception e) { answer = "error " + e.GetType().Name + " " + e.Message; }
            Console.WriteLine(answer.Replace('\n', ' '));
        }
    }

    static Form Open(string type) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type);

    // Kept once found.
    static Form main;

    static Form MainForm => main ?? (main = Open("Main"));

    static Control Find(string name) => MainForm.Controls.Find(name, true).First();

    static string Ui(Control control, Func<string> read) => (string)control.Invoke(read);

    static string Do(string[] c)
    {
        Form main = MainForm;
        switch (c[0])
        {
            case "open": return ((c[1] == "Main" ? MainForm : Open(c[1]))?.Visible == true).ToString();
            // The window's title, the title bar's and the title bar's tip.
            case "title": return Ui(main, () => main.Text + "|" + Find("LabTitle").Text + "|" + Find("labelTip").Text);
            case "images": return Ui(main, () => (main.Icon != null && ((PictureBox)Find("PicLess")).Image != null && ((PictureBox)Find("PicClose")).Image != null).ToString());
            case "rows": return Ui(main, () => string.Join(",", Find("FlConversationBox").Controls.Cast<Control>().Select(x => x.Name)));
            case "config": return Config.LatestVersion + "|" + Config.ZipCachePath;
            case "area": return $"{Screen.PrimaryScreen.WorkingArea.Width}x{Screen.PrimaryScreen.WorkingArea.Height}";
            // Window state, taskbar, size and whether the title bar counts the window as maximised.
            case "state": return Ui(main, () => $"{main.WindowState} {main.ShowInTaskbar} {main.Width}x{main.Height} {((Top)Find("MainTop")).IsMax}");
            // Where a control's centre is on the screen.
            case "at": return Ui(main, () => { Control x = Find(c[1]); Point p = x.PointToScreen(new Point(x.Width / 2, x.Height / 2)); return p.X + " " + p.Y; });
            case "unread": return Ui(main, () => ((SingleTalkControl)Find("SingleTalkControl_" + c[1])).NoReadRecordCount.ToString());
            // The scripts given to the chat pages.
            case "page": return Ui(main, () => string.Join(" ", Valnetor.PCsKeeper.Tests.Desktop.All(main).OfType<ChromiumWebBrowser>().SelectMany(page => page.Scripts)));
            case "click":
                Control target = Find(c[1]);
                return Ui(main, () => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { EventArgs.Empty }) + "ok");
            // A key combination as the global hook reports it: each key down, then each key up.
            case "press":
                Keys[] keys = c.Skip(1).Select(k => (Keys)Enum.Parse(typeof(Keys), k)).ToArray();
                return Ui(main, () =>
                {
                    foreach (Keys key in keys) HooKHelper.hook_MainKeyDown(null, new KeyEventArgs(key));
                    foreach (Keys key in keys) HooKHelper.hook_MainKeyUp(null, new KeyEventArgs(key));
                    return "ok";
                });
            // The main window's controls out of reach of a click.
            case "unclickable": return string.Join(" / ", Valnetor.PCsKeeper.Tests.Desktop.Unclickable(main));
            // A left click on the tray icon, as Mono raises it (Click with plain EventArgs, then MouseClick).
            case "tray-click":
                var icon = (NotifyIcon)typeof(NotifyIconHelper).GetField("_NotifyIcon", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                return Ui(main, () => typeof(NotifyIcon).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(icon, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }) + "ok");
            // The tray menu's "退出K信".
            case "tray-exit":
                Ui(main, () => { Main_Load.CloseMainWindow(); return ""; });
                return program.Join(10000) ? "exited" : "running";
            case "tip":
                Form tip = Open("UpdateTip");
                return Ui(tip, () => string.Join("|", tip.Controls.Cast<Control>().Select(x => x.Text)));
            case "accept-update":
                Form offer = Open("UpdateTip");
                return Ui(offer, () => { offer.Controls.OfType<Button>().First(b => b.Text == "立即更新").PerformClick(); return "ok"; });
        }
        return "unknown";
    }
}
