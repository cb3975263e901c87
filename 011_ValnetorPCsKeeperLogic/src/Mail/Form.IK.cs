/*
 * A hidden, borderless form that owns the tray icon, its one-item exit menu and the icon blinking
 * used as a new-message alert. Init must run first: it loads the language strings, builds the
 * menu, loads the logo and blank icons from the assembly resources, shows the icon and checks once
 * whether the alert sound file exists. Play plays the sound on a background task and, on the first
 * call since the last stop, starts a 600 ms repeating timer whose ticks swap the icon between logo
 * and blank. A click, a double-click or Stop shows the main window (unless a photo tip is
 * pending), halts the timer and restores the logo. The icon, timer and flags are static, so every
 * instance shares them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Logic.Common;
using Valnetor.PCsKeeper.Public;
using NotifyIcon = System.Windows.Forms.NotifyIcon;

namespace Valnetor.PCsKeeper.Logic.Mail
{
    public class NotifyIconHelper : Form
    {
        private System.Windows.Forms.ContextMenuStrip NotifycontextMenuStrip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;

        /// <summary>
        /// The tray icon is registered in this static container, so disposing the container also
        /// disposes the icon.
        /// </summary>
        private static System.ComponentModel.IContainer _Components = new System.ComponentModel.Container();
        private static System.Timers.Timer _ExecTimer = new System.Timers.Timer();
        private static NotifyIcon _NotifyIcon = new NotifyIcon(_Components);

        /// <summary>
        ///     语言
        /// </summary>
        private static Language.Logic.NotifyIconHelper _language { get; set; }
        /// <summary>
        /// 空白图片
        /// </summary>
        private static Icon _BlankIco { get; set; }
        /// <summary>
        /// Logo图片
        /// </summary>
        private static Icon _LogonIco { get; set; }

        /// <summary>
        /// 空白ICO标识
        /// </summary>
        private static bool _ISNoIco { get; set; } = false;

        /// <summary>
        /// 是否提醒
        /// </summary>
        private static bool _IsRemind { get; set; }

        private static readonly object _RemindLock = new object();

        /// <summary>
        /// 是否存在声音文件
        /// </summary>
        private static bool _IsSoundFileExists { get; set; }
        /// <summary>
        /// Disposes the static container rather than the instance one, so disposing any instance
        /// removes the shared tray icon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_Components != null)) _Components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NotifycontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NotifycontextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // NotifycontextMenuStrip
            // 
            this.NotifycontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExitToolStripMenuItem});
            this.NotifycontextMenuStrip.Name = "NotifycontextMenuStrip";
            this.NotifycontextMenuStrip.Size = new System.Drawing.Size(181, 48);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ExitToolStripMenuItem.Text = "退出K信";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // NotifyIconHelper
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NotifyIconHelper";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NotifyIconHelper_FormClosing);
            this.NotifycontextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        ///     初始化
        /// </summary>
        public void Init()
        {
            // The result may be null; the tooltip text below is set only when it is not.
            _language = Language.LanguageLogic.GetLanguage<Language.Logic.NotifyIconHelper>();

            // The context menu must exist before it is attached to the tray icon further down.
            InitializeComponent();

            Assembly assembly = global::System.Reflection.Assembly.Load("Valnetor.PCsKeeper.Logic");
            System.Resources.ResourceManager r = new System.Resources.ResourceManager("Valnetor.PCsKeeper.Logic.Mail.Resources", assembly);
            _BlankIco = (Icon)r.GetObject("blank");
            _LogonIco = (Icon)r.GetObject("logo");

            _NotifyIcon.ContextMenuStrip = this.NotifycontextMenuStrip;
            _NotifyIcon.MouseClick += _NotifyIcon_Click;
            _NotifyIcon.DoubleClick += _NotifyIcon_DoubleClick;
            _NotifyIcon.Icon = _LogonIco;
            _NotifyIcon.Visible = true;
            // Checked only here; Play relies on this flag and never looks at the file again.
            _IsSoundFileExists = File.Exists(Config.RemindSound);
            if (!_IsSoundFileExists) Main_Load.ErrorTip(ErrorEnum.NotSoundFileExists);
            if (_language != null) _NotifyIcon.Text = _language.Title;
            _IsRemind = false;
        }

        /// <summary>
        ///     播放声音
        /// </summary>
        public void Play()
        {
            // Runs on a background task so Play returns at once; the sound and taskbar flash
            // happen only if the sound file existed at Init.
            TaskEx.Run(() =>
            {
                if (_IsSoundFileExists)
                {
                    ComputerInfo.playsound(Config.RemindSound);
                    //闪动任务栏
                    Main_Load.GetForegroundWindowFun();
                }
                // _IsRemind gates the timer, so further messages that arrive while the icon is
                // already blinking do not start it again.
                lock (_RemindLock)
                {
                    if (!_IsRemind)
                    {
                        _IsRemind = true;
                        //闪动通知小图标
                        StartTimer();
                    }
                }

            });

        }

        /// <summary>
        ///     停止播放
        /// </summary>
        public void Stop()
        {
            if (_IsRemind)
            {
                _IsRemind = false;
                // Reuses the double-click path with null arguments, which that handler ignores.
                _NotifyIcon_DoubleClick(this, null);
            }
        }

        /// <summary>
        ///     开始计时
        /// </summary>
        private void StartTimer()
        {
            // The handler is attached on every start and detached in StopTimer; each 600 ms tick
            // swaps the icon once.
            _ExecTimer.Elapsed += TimersElapsedEventHandler;
            _ExecTimer.Interval = 600;
            _ExecTimer.AutoReset = true;
            _ExecTimer.Enabled = true;
            // Toggles once immediately, so the icon goes blank without waiting for the first tick.
            StarNotify();
        }

        /// <summary>
        ///     停止计时
        /// </summary>
        private void StopTimer()
        {
            _ExecTimer.Elapsed -= TimersElapsedEventHandler;
            _IsRemind = false;
            _ExecTimer.Interval = 600;
            _ExecTimer.AutoReset = false;
            _ExecTimer.Enabled = false;
            StopNotify();
        }

        /// <summary>
        ///     计时事件触发
        /// </summary>
        /// <param name="source"> </param>
        /// <param name="e"> </param>
        private void TimersElapsedEventHandler(object source, ElapsedEventArgs e)
        {
            StarNotify();
        }

        // 通知图标单击   
        private void _NotifyIcon_Click(object sender, EventArgs e)
        {
            var me = (MouseEventArgs)e;

            // Only the left button acts here; the right button is left to the context menu.
            if (me.Button == MouseButtons.Left)
            {
                if (!GlobaVariable.IsSendPhotoTip) Main_Load.ShowMainWindowFun();
                StopTimer();
            }
        }

        private void _NotifyIcon_DoubleClick(object sender, EventArgs e) {
            if (!GlobaVariable.IsSendPhotoTip) Main_Load.ShowMainWindowFun();
            StopTimer();
        }

        /// <summary>
        /// Detaches the click handlers, restores the logo and disposes the shared icon so it leaves
        /// the tray.
        /// </summary>
        private void NotifyIconHelper_FormClosing(object sender, FormClosingEventArgs e)
        {
            _NotifyIcon.DoubleClick -= _NotifyIcon_DoubleClick;
            _NotifyIcon.MouseClick -= _NotifyIcon_Click;
            StopNotify();
            _NotifyIcon.Dispose();
        }

        /// <summary>
        ///     开启图标闪动
        /// </summary>
        private void StarNotify()
        {
            // Timer ticks may arrive off the UI thread, so the swap is marshalled through Invoke.
            // Example: _ISNoIco false gives the blank icon, and the next tick gives the logo, so
            // one full blink takes 1.2 s.
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    if (_ISNoIco)
                    {
                        _ISNoIco = false;
                        _NotifyIcon.Icon = _LogonIco;
                    }
                    else
                    {
                        _ISNoIco = true;
                        _NotifyIcon.Icon = _BlankIco;
                    }
                }));
            }
            else
            {
                if (_ISNoIco)
                {
                    _ISNoIco = false;
                    _NotifyIcon.Icon = _LogonIco;
                }
                else
                {
                    _ISNoIco = true;
                    _NotifyIcon.Icon = _BlankIco;
                }
            }
        }

        /// <summary>
        ///     停止图标闪动
        /// </summary>
        private void StopNotify()
        {
            // Any exception from restoring the icon, including from Invoke, is passed to the
            // shared error handler as non-terminating instead of propagating.
            try
            {

                if (InvokeRequired)
                {
                    Invoke(new Action(() =>
                    {
                        _ISNoIco = false;
                        _NotifyIcon.Icon = _LogonIco;
                    }));
                }
                else
                {
                    _ISNoIco = false;
                    _NotifyIcon.Icon = _LogonIco;
                }
            }
            catch (Exception Ex)
            {
                UnhandledExceptionEventArgs e = new UnhandledExceptionEventArgs(Ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(this, e);
            }


        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Main_Load.CloseMainWindow();
        }
    }
}
