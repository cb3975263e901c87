/*
 * Shows a fixed-size splash that, when the network is reachable, runs the update check and data
 * loading on background tasks and reports their progress in one label, then closes itself with
 * DialogResult.OK. The form subscribes to Main_Load callbacks for the update prompt, progress and
 * missing-account text, and removes them after closing and again in FormClosing; removing an
 * absent handler is a no-op, so the double removal is harmless. Each UI write from a worker goes
 * through Invoke. TipOk is a small notice that closes half a second after its text is set, using
 * one timer shared by all instances.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Customontrol;
using Valnetor.PCsKeeper.Logic.Customontrol.Left;
using Valnetor.PCsKeeper.Logic.IM;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Logic.Win32;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Resources;

namespace Valnetor.PCsKeeper.Controls
{
    public partial class StartForm : ShadowForm
    {
        public StartForm()
        {
            InitializeComponent();
            // This flag stays true while the splash is up; LoadData polls it and does not close
            // the form until it becomes false.
            GlobaVariable.IsShowStartFrom = true;
            this.IsShowInTaskbar = false;
            // Reparenting onto the picture box makes the Transparent back color show the splash
            // image instead of the form's white background.
            labelTips.Parent = pictureBoxImg;
            labelTips.BackColor = Color.Transparent;
            this.TopMost = true;
        }

        /// <summary>
        /// Holds the last progress value for the final stage; it starts at 75 because stages 1 to 3
        /// fill 0 to 75 percent, and stage 5 rewrites it.
        /// </summary>
        private double doubleInfo = 75;

        #region 窗体加载

        private void StartForm_Load(object sender, EventArgs e)
        {
            // Clips the window to a rounded rectangle with corner radius 12, matching TipOk.
            this.Region = RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12);
            // Without a network nothing is loaded, and the form stays open showing the message.
            Config.IsNetworkIsAvailable = Valnetor.PCsKeeper.Public.ComputerInfo.GetNetworkIsAvailable();
            if (!Config.IsNetworkIsAvailable)
            {
                if (labelTips.InvokeRequired)
                {
                    labelTips.Invoke(new Action(() => { labelTips.Text = "没有网络连接，请检查..."; }));
                }
                else
                {
                    labelTips.Text = "没有网络连接，请检查...";
                }
            }
            else 
            {
                Main_Load.ShowUpdateTipEvent += Main_Load_ShowUpdateTipEvent;
                Main_Load.OnStartFormLoadProgress += Main_Load_OnStartFormLoadProgress;
                Main_Load.AccountDoesNotExist += Main_Load_AccountDoesNotExist;

                // Runs off the UI thread so the splash keeps painting while the update check
                // blocks.
                TaskEx.Run(() =>
                {
                    Main_Load.LoadUpdateTcp(true);
                    // Polls every 5 ms until a latest version is known;
                    // Main_Load_ShowUpdateTipEvent sets it when the user cancels the prompt, so
                    // declining an update still lets loading continue.
                    while (Config.LatestVersion == string.Empty)
                    {
                        Thread.Sleep(5);
                    }
                    LoadData();
                });
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        void LoadData()
        {
            TaskEx.Run(() =>
           {
               // These two loads start without being awaited; the close below waits on the global
               // flags, not on these tasks.
               TaskEx.Run(() =>
               {
                   Main_Load._ListData = Left_load.Load();
               });

               TaskEx.Run(() =>
               {
                   IMBox_Load.Load();
               });

               // The wait above ends only once LatestVersion is set, so this shows the session
               // message rather than the version message.
               SetTips();

               // The close waits until IsShowStartFrom is false and IsSharpZipOk is true, checking
               // every 200 ms.
               while (GlobaVariable.IsShowStartFrom || !Valnetor.PCsKeeper.Logic.GlobaVariable.IsSharpZipOk)
               {
                   Thread.Sleep(200);
               }

               // This runs on a worker thread, so the close is marshaled to the UI thread with a
               // blocking Invoke.
               if (this.InvokeRequired)
               {
                   this.Invoke(new Action(() =>
                   {
                       Visibility(false);
                       this.DialogResult = DialogResult.OK;
                       this.Close();
                   }));
               }
               else
               {
                   Visibility(false);
                   this.DialogResult = DialogResult.OK;
                   this.Close();
               }


               // Runs after Invoke returns, so the handlers are dropped only once the form has
               // closed.
               Main_Load.ShowUpdateTipEvent -= Main_Load_ShowUpdateTipEvent;
               Main_Load.OnStartFormLoadProgress -= Main_Load_OnStartFormLoadProgress;
               Main_Load.AccountDoesNotExist -= Main_Load_AccountDoesNotExist;
           });
        }
        private void SetTips()
        {
            string strTips = "正在获取最新版本信息...";
            if (Config.LatestVersion != string.Empty)
            {
                strTips = "正在远程获取会话信息...";
            }
            if (labelTips.InvokeRequired)
            {
                labelTips.Invoke(new Action(() => { labelTips.Text = strTips; }));
            }
            else 
            {
                labelTips.Text = strTips;
            }
        }
        private void SetTips(string strText)
        {
            if (labelTips.InvokeRequired)
            {
                labelTips.Invoke(new Action(() => { labelTips.Text = strText; }));
            }
            else
            {
                labelTips.Text = strText;
            }
        }
        private void Main_Load_AccountDoesNotExist(string strText)
        {
            SetTips(strText);
        }

        private DialogResult Main_Load_ShowUpdateTipEvent(ClientUpdateInfo clientUpdateInfo)
        {
            // Clears TopMost so the modal update dialog can come in front of the splash.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { this.TopMost = false; }));
            }
            else
            {
                this.TopMost = false;
            }
            // ShowDialog blocks the calling thread until the user answers, and the result goes
            // back to the loader. The prompt is built and shown on the splash's thread: under Mono,
            // windows drawn from two threads at once corrupt the heap.
            DialogResult r = (DialogResult)this.Invoke(new Func<DialogResult>(() =>
            {
                UpdateTip updateTip = new UpdateTip();
                updateTip.SetTips(clientUpdateInfo);
                return updateTip.ShowDialog();
            }));
            if (r == DialogResult.Cancel)
            {
                Config.LatestVersion = clientUpdateInfo.VersionNo;
            }
            return r;
        }

        #endregion 窗体加载

        #region

        /// <summary>
        /// Sending WM_SYSCOMMAND with SC_MOVE + HTCAPTION asks Windows to start a move as if the
        /// caption were dragged.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MOVE = 0xF010;
        private const int HTCAPTION = 0x0002;
        #endregion

        /// <summary>
        /// 鼠标左键拖动窗体事件
        /// </summary>
        private void pictureBoxImg_MouseDown(object sender, MouseEventArgs e)
        {
            // Releasing mouse capture first lets the system move loop take over the mouse.
            Win32API.ReleaseCapture();
            Win32API.SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }

        private void StartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Main_Load.ShowUpdateTipEvent -= Main_Load_ShowUpdateTipEvent;
            Main_Load.OnStartFormLoadProgress -= Main_Load_OnStartFormLoadProgress;
            Main_Load.AccountDoesNotExist -= Main_Load_AccountDoesNotExist;
        }

        /// <summary>
        /// 显示当前进度
        /// </summary>
        private void Main_Load_OnStartFormLoadProgress(int fofNo, bool isDataBase, int currentItem, int totalItem)
        {
            // Stages 1, 2, 3 and 5 each fill a quarter of the bar: they show (current/total*100)/4
            // plus 0, 25, 50 or 75. For example, stage 2 with 3 of 6 items gives 50/4 + 25 =
            // 37.50%. Stage 4 repeats the stored value, and unknown stage numbers change nothing.
            switch (fofNo)
            {
                case 1: SetTips("初始化数据 进度:" + (GetProgress(currentItem, totalItem) / 4).ToString("F") + "%"); break;
                case 2: SetTips("初始化数据 进度:" + ((GetProgress(currentItem, totalItem) / 4) + 25).ToString("F") + "%"); break;
                case 3: SetTips("初始化数据 进度:" + ((GetProgress(currentItem, totalItem) / 4) + 50).ToString("F") + "%"); break;
                // Adds 0.0001 and rounds to two decimals before showing the value; for example, a
                // stored 87.5 shows as 87.50.
                case 4: decimal d = decimal.Round((decimal)(doubleInfo + 0.0001), 2); doubleInfo = (double)d;
                    SetTips("初始化数据 进度:" + d + "%"); break;
                // Stores the stage-5 value so that a later stage-4 call shows it again.
                case 5: doubleInfo = (GetProgress(currentItem, totalItem) / 4) + 75; 
                    SetTips("初始化数据 进度:" + ((GetProgress(currentItem, totalItem) / 4) + 75).ToString("F") + "%"); break;
            }
        }

        private double GetProgress(int currentItem, int totalItem)
        {
            // The division is done in double, so a totalItem of 0 yields Infinity, or NaN when
            // currentItem is also 0, rather than an exception.
            return (double)((double)currentItem / (double)totalItem) * 100;
        }
    }

    public partial class TipOk : ShadowForm
    {
        /// <summary>
        /// The timer is static, so all TipOk instances share it and its Elapsed subscriptions.
        /// </summary>
        static System.Timers.Timer aTimer = new System.Timers.Timer();
        public TipOk()
        {
            InitializeComponent();
            this.IsShowInTaskbar = false;
            this.FormClosed += (s, e) => { aTimer.Elapsed -= new System.Timers.ElapsedEventHandler(TimersElapsedEventHandler); };
        }

        #region 属性

        private string _TipText;
        public string TipText
        {
            get { return _TipText; }
            // Setting the text starts the half-second countdown that closes the notice.
            set { _TipText = value; LabTip.Text = _TipText; StartTimer(); }
        }

        public void SetParetLocation(Rectangle rectangle)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    // Centers the notice on the given rectangle; for example, a 400x300 rectangle
                    // at (100,100) with a 110x110 form gives (245,195).
                    this.Location = new Point(rectangle.X + (rectangle.Width - this.Width) / 2,
                        rectangle.Y + (rectangle.Height - this.Height) / 2);
                }));
            }
            else
            {
                this.Location = new Point(rectangle.X + (rectangle.Width - this.Width) / 2,
                        rectangle.Y + (rectangle.Height - this.Height) / 2);
            }
        }

        #endregion

        private void TipOk_Paint(object sender, PaintEventArgs e)
        {
            // Reapplied on each paint so the rounded clip follows the current size.
            this.Region = RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12);
        }

        private void TipOk_Load(object sender, EventArgs e)
        {
            PicTipImags.Image = ResourceSkpeeperManager.GetImage("i_right_warning");
        }

        private void StartTimer()
        {
            aTimer.Elapsed -= new System.Timers.ElapsedEventHandler(TimersElapsedEventHandler);
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(TimersElapsedEventHandler);
            // Elapsed fires on a thread-pool thread after 500 ms; the handler stops the timer, so
            // AutoReset does not make it close the notice again.
            aTimer.Interval = 500;
            aTimer.AutoReset = true;
            aTimer.Enabled = true;
        }

        private void StopTimer()
        {
            aTimer.Elapsed -= new System.Timers.ElapsedEventHandler(TimersElapsedEventHandler);
            aTimer.Interval = 500;
            aTimer.AutoReset = false;
            aTimer.Enabled = false;
        }

        private void TimersElapsedEventHandler(Object source, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed runs off the UI thread, so stopping the timer and closing the form are
            // marshaled through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    StopTimer();
                    this.DialogResult = DialogResult.OK;
                    this.Visibility(false);
                    this.Close();
                }));
            }
            else
            {
                StopTimer();
                this.DialogResult = DialogResult.OK;
                this.Visibility(false);
                this.Close();
            }
        }


    }
}
