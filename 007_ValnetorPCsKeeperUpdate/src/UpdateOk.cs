/*
 * Shows a fixed-size, always-on-top confirmation popup with an icon and a completion label, then
 * reports completion to the updater once. The constructor builds the controls and hides the window
 * from the taskbar, and the Load handler clips the window to rounded corners and starts a
 * 2.5-second timer. On the first tick, the timer is stopped and unhooked before
 * UpdateHelper.SendUpdateOk is called. Because this is a System.Timers.Timer, that handler runs on
 * a thread-pool thread, not the UI thread.
 */
using Valnetor.PCsKeeper.Update.Logic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace Valnetor.PCsKeeper.Update {
  public class UpdateOk : ShadowForm {
        /// <summary>
        /// Created on first use by StartTimer and reused on later calls; it stays null until the
        /// form loads.
        /// </summary>
        private Timer closeTimer;
        private IContainer components;
        private PictureBox pbox;
        private Label lbok;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateOk () {
      InitializeComponent();
      this.IsShowInTaskbar = false;
      this.TopMost = true;
    }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateOk_Load (object e, EventArgs o) {
            this.TopMost = true;

            this.Visibility(true);
            // 创建圆角窗体
            this.Region = RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12);

            this.StartTimer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartTimer() {
            // The null check attaches the Elapsed handler only once, even if StartTimer runs
            // again.
            if (this.closeTimer == null) {
                this.closeTimer = new Timer();
                this.closeTimer.Elapsed += this.CloseTimer_Elapsed;
            }

            // With AutoReset true the timer would fire every 2500 ms, but CloseTimer_Elapsed stops
            // it on the first tick, so the report is sent after one interval.
            this.closeTimer.AutoReset = true;
            this.closeTimer.Interval = 2500d;
            this.closeTimer.Enabled = true;
            this.closeTimer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopTimer() {
            if (this.closeTimer != null) {
                // The handler is detached first, so a later tick cannot call SendUpdateOk a second
                // time.
                this.closeTimer.Elapsed -= this.CloseTimer_Elapsed;
                this.closeTimer.AutoReset = false;
                this.closeTimer.Interval = 2500d;
                this.closeTimer.Enabled = false;
                this.closeTimer.Stop();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseTimer_Elapsed(object e, ElapsedEventArgs o) {
            // The timer is stopped before the send, so a slow SendUpdateOk does not overlap the
            // next 2500 ms tick.
            this.StopTimer();

            UpdateHelper.SendUpdateOk();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent () {
            this.pbox = new PictureBox();
            this.lbok = new Label();
            ((ISupportInitialize)(this.pbox)).BeginInit();
            this.SuspendLayout();
            this.pbox.Image = Properties.Resources.GetIconBitmap();
            // The icon and label are centred on the 280-pixel width: 117 + 44/2 = 139 and 102 +
            // 74/2 = 139.
            this.pbox.Location = new Point(117, 50);
            this.pbox.Margin = new Padding(0);
            this.pbox.MaximumSize = new Size(44, 44);
            this.pbox.MinimumSize = new Size(44, 44);
            this.pbox.Name = "pbox";
            this.pbox.Size = new Size(44, 44);
            this.pbox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbox.TabIndex = 0;
            this.pbox.TabStop = false;
            this.lbok.AutoSize = true;
            this.lbok.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.lbok.Location = new Point(102, 114);
            this.lbok.Name = "lbok";
            this.lbok.Size = new Size(74, 21);
            this.lbok.TabIndex = 1;
            this.lbok.Text = "更新完成";
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(280, 180);
            this.ControlBox = false;
            this.Controls.Add(this.lbok);
            this.Controls.Add(this.pbox);
            this.MaximizeBox = false;
            // Equal minimum and maximum sizes hold the window at one size, so the rounded region
            // built from Width and Height on load always matches it.
            this.MaximumSize = new Size(280, 180);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(280, 180);
            this.Name = "update-ok";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "update-ok";
            // Load is the only path that starts the timer, so the completion report is sent only
            // after the form is shown.
            this.Load += this.UpdateOk_Load;
            ((ISupportInitialize)(this.pbox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
