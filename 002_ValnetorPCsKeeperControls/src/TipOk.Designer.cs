using System;
namespace Valnetor.PCsKeeper.Controls
{
    partial class TipOk
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.PicTipImags = new System.Windows.Forms.PictureBox();
            this.LabTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PicTipImags)).BeginInit();
            this.SuspendLayout();
            // 
            // PicTipImags
            // 
            this.PicTipImags.Location = new System.Drawing.Point(37, 23);
            this.PicTipImags.Margin = new System.Windows.Forms.Padding(0);
            this.PicTipImags.Name = "PicTipImags";
            this.PicTipImags.Size = new System.Drawing.Size(36, 36);
            this.PicTipImags.TabIndex = 0;
            this.PicTipImags.TabStop = false;
            // 
            // LabTip
            // 
            this.LabTip.AutoSize = true;
            this.LabTip.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabTip.Location = new System.Drawing.Point(16, 68);
            this.LabTip.Name = "LabTip";
            this.LabTip.Size = new System.Drawing.Size(74, 21);
            this.LabTip.TabIndex = 1;
            this.LabTip.Text = "标注成功";
            // 
            // TipOk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(55, 58, 65);
            this.ClientSize = new System.Drawing.Size(110, 110);
            this.ControlBox = false;
            this.Controls.Add(this.LabTip);
            this.Controls.Add(this.PicTipImags);
            this.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipOk";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TipOk";
            this.Load += new System.EventHandler(this.TipOk_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TipOk_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.PicTipImags)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox PicTipImags;
        private System.Windows.Forms.Label LabTip;

    }
}
