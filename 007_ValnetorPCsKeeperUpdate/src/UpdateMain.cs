/*
 * Runs the updater's progress window through the whole update: waiting for the update lists,
 * downloading files, then unpacking and installing them. On load it exits silently unless
 * Data\UpdateClientConfig.xml exists under the application directory; otherwise it subscribes to
 * the static UpdateHelper events and starts a 100 ms timer. That timer advances a placeholder bar
 * until UpdateHelper has both info objects and a non-empty file list, then stops and starts the
 * download. UpdateHelper's events then drive three bars: overall files, current file, and install.
 * Any failure resets the window, re-initialises UpdateHelper and restarts the timer.
 */
namespace Valnetor.PCsKeeper.Update
{
    using Valnetor.PCsKeeper.Update.Logic;
    using Valnetor.PCsKeeper.Update.Public;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Timers;
    using System.Windows.Forms;

    public class UpdateMain : ShadowForm
    {
        /// <summary>
        /// Every control change in this form goes through this object, because System.Timers.Timer
        /// raises Elapsed on a thread-pool thread rather than the UI thread.
        /// </summary>
        private Valnetor.PCsKeeper.Update.Logic.ThreadEntrustment ThreadEntrust;

        /// <summary>
        /// Placeholder percentage for the waiting phase: it grows by 5 on each tick and reaches 100
        /// after 20 ticks, about two seconds.
        /// </summary>
        private int TimerValue;

        private System.Timers.Timer UpdateListTimer;

        private readonly object TimerLock = new object();

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel TitlePanel;

        private System.Windows.Forms.Label TxtTitle;

        private System.Windows.Forms.Panel StatusPanel;

        private System.Windows.Forms.Label statusText;

        private System.Windows.Forms.Panel ConfigPanel;

        private System.Windows.Forms.Label ConfigText;

        private System.Windows.Forms.Panel BlueSplitPanel;

        private System.Windows.Forms.Panel DownBlueSplit;

        /// <summary>
        /// Per-file download bar; DownUpdateBar shows overall progress across files and
        /// downUpdatePli2 shows unpack/install progress.
        /// </summary>
        private System.Windows.Forms.PictureBox downUpdateBar2;

        private System.Windows.Forms.PictureBox DownUpdateBar;

        private System.Windows.Forms.Panel DownUpdatePliPanel;

        private System.Windows.Forms.Label downUpdatePli;

        private System.Windows.Forms.Panel DownUpdateOkPanel;

        private System.Windows.Forms.Label DownUpdateOk;

        private System.Windows.Forms.Panel DownUpdateOkToPressPanel;

        private System.Windows.Forms.Label DownUpdateOkToPress;

        private System.Windows.Forms.Panel DownUpdateNowPli2Panel;

        private System.Windows.Forms.Panel DownUpdateNowPliPanel;

        private System.Windows.Forms.Label DownUpdateNowPli;

        private System.Windows.Forms.PictureBox downUpdatePli2;

        private System.Windows.Forms.Panel DownUpdateNowPanel;

        private System.Windows.Forms.Label DownUpdateNow;

        private Valnetor.PCsKeeper.Update.Logic.ThreadEntrustment GetThreadEntrust()
        {
            return ThreadEntrust;
        }

        private void SetThreadEntrust(Valnetor.PCsKeeper.Update.Logic.ThreadEntrustment value)
        {
            ThreadEntrust = value;
        }

        private int GetTimerValue()
        {
            return TimerValue;
        }

        private void SetTimerValue(int value)
        {
            TimerValue = value;
        }

        public UpdateMain()
        {
            InitializeComponent();
            this.IsShowInTaskbar = false;
            // Created after InitializeComponent so that it wraps a form whose controls already
            // exist.
            SetThreadEntrust(new Logic.ThreadEntrustment(this));
            this.TopMost = true;
        }

        private void PluginUpdateMain_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateHelper.Init();

                // The update settings file must exist before anything starts; without it the
                // window hides and closes without touching the network.
                string currentPath = AppDomain.CurrentDomain.BaseDirectory + @"Data\";
                string loadFile = @"UpdateClientConfig.xml";
                if (!File.Exists(Path.Combine(currentPath, loadFile)))
                {
                    Visibility(false);
                    this.Close();
                    return;
                }
                Visibility(true);
                // Gives the borderless window rounded corners with radius 12 sized to the form.
                GetThreadEntrust().SetControlRegion(this, RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12));

                UpdateHelper.DownFileInfo += new Logic.UpdateHelper.DownFileInfoEventHelper(UpdateHelper_DownFileInfo);
                UpdateHelper.UpdateProgressState += new Logic.UpdateHelper.UpdateProgressStateEventHelper(UpdateHelper_UpdateProgressState);
                UpdateHelper.UpdateOkEveent += new Logic.UpdateHelper.UpdateOkEveentHelper(UpdateHelper_UpdateOk);
                UpdateHelper.InstallationProgressEvent += new UpdateHelper.InstallationProgressEventHelper(UpdateHelper_InstallationProgress);
                UpdateHelper.ReInstallationEvent += new UpdateHelper.ReInstallationEventHelper(UpdateHelper_ReInstallation);

                // The first tick comes 100 ms after the timer starts, so resetting the counter on
                // the next line still takes effect before any tick reads it.
                TimerInit();
                SetTimerValue(0);
            }
            catch (Exception ex)
            {
                // Both handlers get the same non-terminating event args, and then the window
                // resets and retries instead of closing.
                UnhandledExceptionEventArgs eventArgs = new UnhandledExceptionEventArgs(ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(this, eventArgs);
                UpdateHelper.CurrentDomain_UnhandledException(this, eventArgs);
                ErrorUpdateGui();
            }
        }

        private void UpdateMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing a freshly built delegate still detaches the handler added in Load, because
            // delegate equality compares target and method.
            UpdateHelper.DownFileInfo -= new Logic.UpdateHelper.DownFileInfoEventHelper(UpdateHelper_DownFileInfo);
            UpdateHelper.UpdateProgressState -= new Logic.UpdateHelper.UpdateProgressStateEventHelper(UpdateHelper_UpdateProgressState);
            UpdateHelper.UpdateOkEveent -= new Logic.UpdateHelper.UpdateOkEveentHelper(UpdateHelper_UpdateOk);
            UpdateHelper.InstallationProgressEvent -= new UpdateHelper.InstallationProgressEventHelper(UpdateHelper_InstallationProgress);
            UpdateHelper.ReInstallationEvent -= new UpdateHelper.ReInstallationEventHelper(UpdateHelper_ReInstallation);
            UpdateHelper.Close();
        }

        private void TimerInit()
        {
            // The timer is created only once; later calls re-attach its Elapsed handler and re-arm it.
            if (UpdateListTimer == null)
            {
                UpdateListTimer = new System.Timers.Timer();
            }
            UpdateListTimer.Elapsed -= new System.Timers.ElapsedEventHandler(UpdateListTimer_Elapsed);
            UpdateListTimer.Elapsed += new System.Timers.ElapsedEventHandler(UpdateListTimer_Elapsed);
            UpdateListTimer.AutoReset = true;
            // 100 ms interval; with +5 per tick this sets the two-second placeholder cycle.
            UpdateListTimer.Interval = 100;
            UpdateListTimer.Enabled = true;
            UpdateListTimer.Start();
        }

        private void TimerStop()
        {
            if (UpdateListTimer != null)
            {
                // Detaches the handler as well as stopping the timer, so a tick already queued
                // cannot start a second download.
                UpdateListTimer.Elapsed -= new System.Timers.ElapsedEventHandler(UpdateListTimer_Elapsed);
                UpdateListTimer.AutoReset = false;
                UpdateListTimer.Interval = 100;
                UpdateListTimer.Enabled = false;
                UpdateListTimer.Stop();
            }
        }

        private void UpdateListTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (TimerLock)
                {
                    if (!UpdateListTimer.Enabled)
                    {
                        return;
                    }
                    SetTimerValue(GetTimerValue() + 5);
                    ShowBarData(GetTimerValue(), GetTimerValue(), 100);
                    // Once the placeholder reaches 100, it downloads only when both info objects exist
                    // and FileList has entries. If either object is missing, the counter drops to 0
                    // and the cycle repeats. If FileList is empty, neither branch runs and the counter
                    // keeps climbing past 100, rechecking on every tick.
                    if (GetTimerValue() >= 100)
                    {
                        if (UpdateHelper._ClientUpdateInfo != null && UpdateHelper._UpdateInfo != null)
                        {
                            if (UpdateHelper._UpdateInfo.FileList.Count > 0)
                            {
                                TimerStop();
                                DownFile();
                            }
                        }
                        else
                        {
                            SetTimerValue(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UnhandledExceptionEventArgs eventArgs = new UnhandledExceptionEventArgs(ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(this, eventArgs);
                UpdateHelper.CurrentDomain_UnhandledException(this, eventArgs);
            }
        }

        private void ShowBarData(int _DownProgress, int _NowProgress, int status)
        {
            // The bar boxes are 300 px wide, so a percentage is scaled by 3; for example, 40 gives
            // 120.
            GetThreadEntrust().SetPictureBoxImage(DownUpdateBar, new Valnetor.PCsKeeper.Update.Logic.UploadProgress(_DownProgress * 3).PressImg);
            GetThreadEntrust().SetLabelText(downUpdatePli, _NowProgress.ToString());
            GetThreadEntrust().SetLabelText(DownUpdateOk, "/" + status.ToString());
        }

        private void UpdateHelper_UpdateProgressState(double e)
        {
            UploadFileProgress(e);
        }

        private void UploadFileProgress(double e)
        {
            // The fraction is kept until after scaling: 37.5% gives (int)112.5 = 112, and the
            // label shows "37.50%".
            GetThreadEntrust().SetPictureBoxImage(downUpdateBar2, new Valnetor.PCsKeeper.Update.Logic.UploadProgress((int)(e * 3)).PressImg);
            GetThreadEntrust().SetControlVisibleandEnabled(DownUpdateOkToPressPanel, true);
            GetThreadEntrust().SetLabelText(DownUpdateOkToPress, e.ToString("0.00") + "%");
        }

        private void DownFile()
        {
            try
            {
                // After this call, progress arrives only through the UpdateHelper events
                // subscribed in Load.
                UpdateHelper.DownFile();
            }
            catch (Exception ex)
            {
                UnhandledExceptionEventArgs eventArgs = new UnhandledExceptionEventArgs(ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(this, eventArgs);
                UpdateHelper.CurrentDomain_UnhandledException(this, eventArgs);
                ErrorUpdateGui();
            }
        }

        private void UpdateHelper_DownFileInfo(string File, int Count, int NowFileCount)
        {
            // The status text shows the total count first and the current file number second.
            GetThreadEntrust().SetLabelText(statusText, string.Format("进度：{0}/{1}", Count, NowFileCount));
            // Called once per file. The cast in the next line truncates the percentage before the
            // ×3 scaling: file 2 of 3 gives 66.67, then 66, then 198.
            double value = ((double)NowFileCount / Count) * 100;

            GetThreadEntrust().SetPictureBoxImage(DownUpdateBar, new Valnetor.PCsKeeper.Update.Logic.UploadProgress((int)value * 3).PressImg);
            GetThreadEntrust().SetLabelText(downUpdatePli, NowFileCount.ToString());
            GetThreadEntrust().SetLabelText(DownUpdateOk, "/" + Count);
            GetThreadEntrust().SetLabelText(ConfigText, "正在下载:" + File);
            // Clears the per-file bar so that each new file starts from zero.
            UploadFileProgress(0);
        }

        private void UpdateHelper_InstallationProgress(string info, int NowPercentage, int percentage, bool flag)
        {
            // flag false means the unpacking stage and true means the installing stage; both share
            // the same bar and label.
            if (!flag)
            {
                GetThreadEntrust().SetLabelText(DownUpdateNow, "正在解压:" + info);
            }
            else
            {
                GetThreadEntrust().SetLabelText(DownUpdateNow, "正在安装:" + info);
            }

            // Same truncation as the download bar: 3 of 8 gives 37.5, which draws 37×3 = 111 px
            // while the label still reads "37.50%".
            double installPercent = ((double)NowPercentage / percentage) * 100;

            GetThreadEntrust().SetPictureBoxImage(downUpdatePli2, new Valnetor.PCsKeeper.Update.Logic.UploadProgress((int)installPercent * 3).PressImg);
            GetThreadEntrust().SetLabelText(DownUpdateNowPli, installPercent.ToString("0.00") + "%");
            GetThreadEntrust().SetControlVisibleandEnabled(DownUpdateNowPliPanel, true);
        }

        /// <summary>
        /// Shared recovery path: it empties all three bars, hides the counters, shows the error
        /// text, then re-initialises UpdateHelper and restarts the waiting timer, so the whole
        /// update runs again from the start.
        /// </summary>
        private void ErrorUpdateGui()
        {
            GetThreadEntrust().SetLabelText(statusText, "下载远程资源发生错误，请尝试重新启动客户端再次执行");
            GetThreadEntrust().SetLabelText(ConfigText, "发生错误，请尝试重新启动。");
            GetThreadEntrust().SetPictureBoxImage(DownUpdateBar, new Valnetor.PCsKeeper.Update.Logic.UploadProgress(0).PressImg);
            GetThreadEntrust().SetPictureBoxImage(downUpdateBar2, new Valnetor.PCsKeeper.Update.Logic.UploadProgress(0).PressImg);
            GetThreadEntrust().SetControlVisibleandEnabled(DownUpdatePliPanel, false);
            GetThreadEntrust().SetControlVisibleandEnabled(DownUpdateOkPanel, false);
            GetThreadEntrust().SetControlVisibleandEnabled(DownUpdateOkToPressPanel, false);
            GetThreadEntrust().SetLabelText(DownUpdateNow, "使用临时目录配置文件");
            GetThreadEntrust().SetPictureBoxImage(downUpdatePli2, new Valnetor.PCsKeeper.Update.Logic.UploadProgress(0).PressImg);
            GetThreadEntrust().SetControlVisibleandEnabled(DownUpdateNowPliPanel, false);
            SetTimerValue(0);
            UpdateHelper.Init();
            TimerInit();
        }

        private void UpdateHelper_ReInstallation()
        {
            // The message box blocks this handler until dismissed, and only then does the reset
            // run.
            MessageBox.Show("重启到更新目录失败。");
            ErrorUpdateGui();
        }

        private void UpdateHelper_UpdateOk()
        {
            // The window is hidden before the completion dialog; ShowDialog blocks the calling
            // thread until that dialog closes.
            Visibility(false);
            UpdateOk okForm = new UpdateOk();
            okForm.ShowDialog();
        }

        private void UpdateMain_MouseDown(object sender, MouseEventArgs e)
        {
            // The form and every panel, label and picture box route MouseDown here, so a press
            // anywhere on the window triggers this.
            Valnetor.PCsKeeper.Update.Logic.Win32.Win32API.ReleaseCapture();
            Valnetor.PCsKeeper.Update.Logic.Win32.Win32API.SendMessage(this.Handle, 274, 61458, 0);
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form, so only the base disposal does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed 420×200 window of panels docked to the top. The panels are added to
        /// Controls in reverse order because WinForms docks the last-added control first, which
        /// puts TitlePanel at the top. The "111%" and "/100%" texts are design-time placeholders
        /// that get overwritten during the update.
        /// </summary>
        private void InitializeComponent()
        {
            this.TitlePanel = new System.Windows.Forms.Panel();
            this.TxtTitle = new System.Windows.Forms.Label();
            this.StatusPanel = new System.Windows.Forms.Panel();
            this.statusText = new System.Windows.Forms.Label();
            this.ConfigPanel = new System.Windows.Forms.Panel();
            this.ConfigText = new System.Windows.Forms.Label();
            this.BlueSplitPanel = new System.Windows.Forms.Panel();
            this.DownUpdateOkToPressPanel = new System.Windows.Forms.Panel();
            this.DownUpdateOkToPress = new System.Windows.Forms.Label();
            this.downUpdateBar2 = new System.Windows.Forms.PictureBox();
            this.DownBlueSplit = new System.Windows.Forms.Panel();
            this.DownUpdateOkPanel = new System.Windows.Forms.Panel();
            this.DownUpdateOk = new System.Windows.Forms.Label();
            this.DownUpdatePliPanel = new System.Windows.Forms.Panel();
            this.downUpdatePli = new System.Windows.Forms.Label();
            this.DownUpdateBar = new System.Windows.Forms.PictureBox();
            this.DownUpdateNowPli2Panel = new System.Windows.Forms.Panel();
            this.DownUpdateNowPliPanel = new System.Windows.Forms.Panel();
            this.DownUpdateNowPli = new System.Windows.Forms.Label();
            this.downUpdatePli2 = new System.Windows.Forms.PictureBox();
            this.DownUpdateNowPanel = new System.Windows.Forms.Panel();
            this.DownUpdateNow = new System.Windows.Forms.Label();
            this.TitlePanel.SuspendLayout();
            this.StatusPanel.SuspendLayout();
            this.ConfigPanel.SuspendLayout();
            this.BlueSplitPanel.SuspendLayout();
            this.DownUpdateOkToPressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.downUpdateBar2)).BeginInit();
            this.DownBlueSplit.SuspendLayout();
            this.DownUpdateOkPanel.SuspendLayout();
            this.DownUpdatePliPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DownUpdateBar)).BeginInit();
            this.DownUpdateNowPli2Panel.SuspendLayout();
            this.DownUpdateNowPliPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.downUpdatePli2)).BeginInit();
            this.DownUpdateNowPanel.SuspendLayout();
            this.SuspendLayout();
            TitlePanel.Controls.Add(TxtTitle);
            TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            TitlePanel.Location = new System.Drawing.Point(0, 0);
            TitlePanel.Margin = new System.Windows.Forms.Padding(0);
            TitlePanel.Name = "TitlePanel";
            TitlePanel.Size = new System.Drawing.Size(420, 40);
            TitlePanel.TabIndex = 1;
            TitlePanel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            TxtTitle.AutoSize = true;
            TxtTitle.Font = new System.Drawing.Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            TxtTitle.Location = new System.Drawing.Point(12, 9);
            TxtTitle.Margin = new System.Windows.Forms.Padding(0);
            TxtTitle.Name = "TxtTitle";
            TxtTitle.Size = new System.Drawing.Size(60, 20);
            TxtTitle.TabIndex = 1;
            TxtTitle.Text = "更新状态";
            TxtTitle.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            StatusPanel.Controls.Add(statusText);
            StatusPanel.Dock = System.Windows.Forms.DockStyle.Top;
            StatusPanel.Location = new System.Drawing.Point(0, 40);
            StatusPanel.Margin = new System.Windows.Forms.Padding(0);
            StatusPanel.Name = "StatusPanel";
            StatusPanel.Size = new System.Drawing.Size(420, 25);
            StatusPanel.TabIndex = 2;
            StatusPanel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            statusText.AutoSize = true;
            statusText.Font = new System.Drawing.Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            statusText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(120)))), ((int)(((byte)(133)))));
            statusText.Location = new System.Drawing.Point(20, 3);
            statusText.Margin = new System.Windows.Forms.Padding(0);
            statusText.Name = "statusText";
            statusText.Size = new System.Drawing.Size(139, 19);
            statusText.TabIndex = 1;
            statusText.Text = "等待启动";
            statusText.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            ConfigPanel.Controls.Add(ConfigText);
            ConfigPanel.Dock = System.Windows.Forms.DockStyle.Top;
            ConfigPanel.Location = new System.Drawing.Point(0, 93);
            ConfigPanel.Margin = new System.Windows.Forms.Padding(0);
            ConfigPanel.Name = "ConfigPanel";
            ConfigPanel.Size = new System.Drawing.Size(420, 25);
            ConfigPanel.TabIndex = 4;
            ConfigPanel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            ConfigText.AutoSize = true;
            ConfigText.Font = new System.Drawing.Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            ConfigText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(120)))), ((int)(((byte)(133)))));
            ConfigText.Location = new System.Drawing.Point(20, 5);
            ConfigText.Margin = new System.Windows.Forms.Padding(0);
            ConfigText.MaximumSize = new System.Drawing.Size(350, 19);
            ConfigText.MinimumSize = new System.Drawing.Size(64, 19);
            ConfigText.Name = "ConfigText";
            ConfigText.Size = new System.Drawing.Size(64, 19);
            ConfigText.TabIndex = 1;
            ConfigText.Text = "正在获取服务器";
            ConfigText.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            BlueSplitPanel.Controls.Add(DownUpdateOkToPressPanel);
            BlueSplitPanel.Controls.Add(downUpdateBar2);
            BlueSplitPanel.Dock = System.Windows.Forms.DockStyle.Top;
            BlueSplitPanel.Location = new System.Drawing.Point(0, 118);
            BlueSplitPanel.Margin = new System.Windows.Forms.Padding(0);
            BlueSplitPanel.Name = "BlueSplitPanel";
            BlueSplitPanel.Size = new System.Drawing.Size(420, 25);
            BlueSplitPanel.TabIndex = 5;
            BlueSplitPanel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateOkToPressPanel.Controls.Add(DownUpdateOkToPress);
            DownUpdateOkToPressPanel.Location = new System.Drawing.Point(334, 4);
            DownUpdateOkToPressPanel.Margin = new System.Windows.Forms.Padding(0);
            DownUpdateOkToPressPanel.Name = "DownUpdateOkToPressPanel";
            DownUpdateOkToPressPanel.Size = new System.Drawing.Size(65, 19);
            DownUpdateOkToPressPanel.TabIndex = 9;
            DownUpdateOkToPressPanel.Visible = false;
            DownUpdateOkToPressPanel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateOkToPress.AutoSize = true;
            DownUpdateOkToPress.Dock = System.Windows.Forms.DockStyle.Right;
            DownUpdateOkToPress.Font = new System.Drawing.Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            DownUpdateOkToPress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(120)))), ((int)(((byte)(133)))));
            DownUpdateOkToPress.Location = new System.Drawing.Point(28, 0);
            DownUpdateOkToPress.Margin = new System.Windows.Forms.Padding(0);
            DownUpdateOkToPress.Name = "DownUpdateOkToPress";
            DownUpdateOkToPress.Size = new System.Drawing.Size(37, 20);
            DownUpdateOkToPress.TabIndex = 6;
            DownUpdateOkToPress.Text = "/100%";
            DownUpdateOkToPress.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            downUpdateBar2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(221)))));
            downUpdateBar2.Location = new System.Drawing.Point(20, 10);
            downUpdateBar2.Margin = new System.Windows.Forms.Padding(0);
            downUpdateBar2.MaximumSize = new System.Drawing.Size(300, 3);
            downUpdateBar2.MinimumSize = new System.Drawing.Size(300, 3);
            downUpdateBar2.Name = "downUpdateBar2";
            downUpdateBar2.Size = new System.Drawing.Size(300, 3);
            downUpdateBar2.TabIndex = 7;
            downUpdateBar2.TabStop = false;
            downUpdateBar2.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownBlueSplit.Controls.Add(DownUpdateOkPanel);
            DownBlueSplit.Controls.Add(DownUpdatePliPanel);
            DownBlueSplit.Controls.Add(DownUpdateBar);
            DownBlueSplit.Dock = System.Windows.Forms.DockStyle.Top;
            DownBlueSplit.Location = new System.Drawing.Point(0, 65);
            DownBlueSplit.Margin = new System.Windows.Forms.Padding(0);
            DownBlueSplit.Name = "DownBlueSplit";
            DownBlueSplit.Size = new System.Drawing.Size(420, 28);
            DownBlueSplit.TabIndex = 3;
            DownBlueSplit.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateOkPanel.Controls.Add(DownUpdateOk);
            DownUpdateOkPanel.Location = new System.Drawing.Point(371, 5);
            DownUpdateOkPanel.Margin = new System.Windows.Forms.Padding(0);
            DownUpdateOkPanel.Name = "DownUpdateOkPanel";
            DownUpdateOkPanel.Size = new System.Drawing.Size(41, 19);
            DownUpdateOkPanel.TabIndex = 8;
            DownUpdateOkPanel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateOk.AutoSize = true;
            DownUpdateOk.Dock = System.Windows.Forms.DockStyle.Left;
            DownUpdateOk.Font = new System.Drawing.Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            DownUpdateOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(120)))), ((int)(((byte)(133)))));
            DownUpdateOk.Location = new System.Drawing.Point(0, 0);
            DownUpdateOk.Margin = new System.Windows.Forms.Padding(0);
            DownUpdateOk.Name = "DownUpdateOk";
            DownUpdateOk.Size = new System.Drawing.Size(39, 20);
            DownUpdateOk.TabIndex = 6;
            DownUpdateOk.Text = "100%";
            DownUpdateOk.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdatePliPanel.Controls.Add(downUpdatePli);
            DownUpdatePliPanel.Location = new System.Drawing.Point(334, 5);
            DownUpdatePliPanel.Name = "DownUpdatePliPanel";
            DownUpdatePliPanel.Size = new System.Drawing.Size(41, 19);
            DownUpdatePliPanel.TabIndex = 7;
            DownUpdatePliPanel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            downUpdatePli.AutoSize = true;
            downUpdatePli.Dock = System.Windows.Forms.DockStyle.Right;
            downUpdatePli.Font = new System.Drawing.Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            downUpdatePli.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(165)))), ((int)(((byte)(89)))));
            downUpdatePli.Location = new System.Drawing.Point(8, 0);
            downUpdatePli.Margin = new System.Windows.Forms.Padding(0);
            downUpdatePli.Name = "downUpdatePli";
            downUpdatePli.Size = new System.Drawing.Size(33, 20);
            downUpdatePli.TabIndex = 0;
            downUpdatePli.Text = "111%";
            downUpdatePli.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(221)))));
            DownUpdateBar.Location = new System.Drawing.Point(20, 14);
            DownUpdateBar.MaximumSize = new System.Drawing.Size(300, 3);
            DownUpdateBar.MinimumSize = new System.Drawing.Size(300, 3);
            DownUpdateBar.Name = "DownUpdateBar";
            DownUpdateBar.Size = new System.Drawing.Size(300, 3);
            DownUpdateBar.TabIndex = 6;
            DownUpdateBar.TabStop = false;
            DownUpdateBar.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateNowPli2Panel.Controls.Add(DownUpdateNowPliPanel);
            DownUpdateNowPli2Panel.Controls.Add(downUpdatePli2);
            DownUpdateNowPli2Panel.Dock = System.Windows.Forms.DockStyle.Top;
            DownUpdateNowPli2Panel.Location = new System.Drawing.Point(0, 168);
            DownUpdateNowPli2Panel.Margin = new System.Windows.Forms.Padding(0);
            DownUpdateNowPli2Panel.Name = "DownUpdateNowPli2Panel";
            DownUpdateNowPli2Panel.Size = new System.Drawing.Size(420, 25);
            DownUpdateNowPli2Panel.TabIndex = 7;
            DownUpdateNowPli2Panel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateNowPliPanel.Controls.Add(DownUpdateNowPli);
            DownUpdateNowPliPanel.Location = new System.Drawing.Point(334, 4);
            DownUpdateNowPliPanel.Margin = new System.Windows.Forms.Padding(0);
            DownUpdateNowPliPanel.Name = "DownUpdateNowPliPanel";
            DownUpdateNowPliPanel.Size = new System.Drawing.Size(65, 19);
            DownUpdateNowPliPanel.TabIndex = 9;
            DownUpdateNowPliPanel.Visible = false;
            DownUpdateNowPliPanel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateNowPli.AutoSize = true;
            DownUpdateNowPli.Dock = System.Windows.Forms.DockStyle.Right;
            DownUpdateNowPli.Font = new System.Drawing.Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            DownUpdateNowPli.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(120)))), ((int)(((byte)(133)))));
            DownUpdateNowPli.Location = new System.Drawing.Point(28, 0);
            DownUpdateNowPli.Margin = new System.Windows.Forms.Padding(0);
            DownUpdateNowPli.Name = "DownUpdateNowPli";
            DownUpdateNowPli.Size = new System.Drawing.Size(37, 20);
            DownUpdateNowPli.TabIndex = 6;
            DownUpdateNowPli.Text = "/100%";
            DownUpdateNowPli.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            downUpdatePli2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(221)))));
            downUpdatePli2.Location = new System.Drawing.Point(20, 10);
            downUpdatePli2.Margin = new System.Windows.Forms.Padding(0);
            downUpdatePli2.MaximumSize = new System.Drawing.Size(300, 3);
            downUpdatePli2.MinimumSize = new System.Drawing.Size(300, 3);
            downUpdatePli2.Name = "downUpdatePli2";
            downUpdatePli2.Size = new System.Drawing.Size(300, 3);
            downUpdatePli2.TabIndex = 7;
            downUpdatePli2.TabStop = false;
            downUpdatePli2.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateNowPanel.Controls.Add(DownUpdateNow);
            DownUpdateNowPanel.Dock = System.Windows.Forms.DockStyle.Top;
            DownUpdateNowPanel.Location = new System.Drawing.Point(0, 143);
            DownUpdateNowPanel.Margin = new System.Windows.Forms.Padding(0);
            DownUpdateNowPanel.Name = "DownUpdateNowPanel";
            DownUpdateNowPanel.Size = new System.Drawing.Size(420, 25);
            DownUpdateNowPanel.TabIndex = 6;
            DownUpdateNowPanel.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            DownUpdateNow.AutoSize = true;
            DownUpdateNow.Font = new System.Drawing.Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            DownUpdateNow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(120)))), ((int)(((byte)(133)))));
            DownUpdateNow.Location = new System.Drawing.Point(20, 5);
            DownUpdateNow.Margin = new System.Windows.Forms.Padding(0);
            DownUpdateNow.MaximumSize = new System.Drawing.Size(350, 19);
            DownUpdateNow.MinimumSize = new System.Drawing.Size(64, 19);
            DownUpdateNow.Name = "DownUpdateNow";
            DownUpdateNow.Size = new System.Drawing.Size(64, 19);
            DownUpdateNow.TabIndex = 1;
            DownUpdateNow.Text = "等待启动";
            DownUpdateNow.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 200);
            this.ControlBox = false;
            this.Controls.Add(DownUpdateNowPli2Panel);
            this.Controls.Add(DownUpdateNowPanel);
            this.Controls.Add(BlueSplitPanel);
            this.Controls.Add(ConfigPanel);
            this.Controls.Add(DownBlueSplit);
            this.Controls.Add(StatusPanel);
            this.Controls.Add(TitlePanel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(420, 200);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 200);
            this.Name = "UpdateMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新";
            this.FormClosing += new FormClosingEventHandler(UpdateMain_FormClosing);
            this.Load += new System.EventHandler(PluginUpdateMain_Load);
            this.MouseDown += new MouseEventHandler(UpdateMain_MouseDown);
            TitlePanel.ResumeLayout(false);
            TitlePanel.PerformLayout();
            StatusPanel.ResumeLayout(false);
            StatusPanel.PerformLayout();
            ConfigPanel.ResumeLayout(false);
            ConfigPanel.PerformLayout();
            BlueSplitPanel.ResumeLayout(false);
            DownUpdateOkToPressPanel.ResumeLayout(false);
            DownUpdateOkToPressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(downUpdateBar2)).EndInit();
            DownBlueSplit.ResumeLayout(false);
            DownUpdateOkPanel.ResumeLayout(false);
            DownUpdateOkPanel.PerformLayout();
            DownUpdatePliPanel.ResumeLayout(false);
            DownUpdatePliPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(DownUpdateBar)).EndInit();
            DownUpdateNowPli2Panel.ResumeLayout(false);
            DownUpdateNowPliPanel.ResumeLayout(false);
            DownUpdateNowPliPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(downUpdatePli2)).EndInit();
            DownUpdateNowPanel.ResumeLayout(false);
            DownUpdateNowPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
