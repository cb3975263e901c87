using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Valnetor.PCsKeeper.Logic; 

namespace Valnetor.PCsKeeper.Controls
{
    partial class UserPhoto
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPhoto));
            this.MainPicture = new System.Windows.Forms.PictureBox();
            this.NextPicture = new System.Windows.Forms.PictureBox();
            this.PrePicture = new System.Windows.Forms.PictureBox();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.DownLoadPicture = new System.Windows.Forms.PictureBox();
            this.SmallPicture = new System.Windows.Forms.PictureBox();
            this.BigPicture = new System.Windows.Forms.PictureBox();
            this.ClosePicture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.MainPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NextPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrePicture)).BeginInit();
            this.BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DownLoadPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BigPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClosePicture)).BeginInit();
            this.SuspendLayout();
            // 
            // MainPicture
            // 
            this.MainPicture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(45)))), ((int)(((byte)(53)))));
            this.MainPicture.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.MainPicture.Location = new System.Drawing.Point(558, 277);
            this.MainPicture.Name = "MainPicture";
            this.MainPicture.Size = new System.Drawing.Size(100, 50);
            this.MainPicture.TabIndex = 2;
            this.MainPicture.TabStop = false;
            this.MainPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainPicture_MouseDown);
            this.MainPicture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainPicture_MouseMove);
            this.MainPicture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainPicture_MouseUp);
            // 
            // NextPicture
            // 
            this.NextPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NextPicture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(45)))), ((int)(((byte)(53)))));
            this.NextPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.NextPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NextPicture.Location = new System.Drawing.Point(725, 186);
            this.NextPicture.Margin = new System.Windows.Forms.Padding(0);
            this.NextPicture.MaximumSize = new System.Drawing.Size(64, 64);
            this.NextPicture.MinimumSize = new System.Drawing.Size(64, 64);
            this.NextPicture.Name = "NextPicture";
            this.NextPicture.Size = new System.Drawing.Size(64, 64);
            this.NextPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.NextPicture.TabIndex = 1;
            this.NextPicture.TabStop = false;
            this.NextPicture.Click += new System.EventHandler(this.NextPicture_Click);
            this.NextPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.NextPicture_Paint);
            this.NextPicture.MouseEnter += new System.EventHandler(this.NextPicture_MouseEnter);
            this.NextPicture.MouseLeave += new System.EventHandler(this.NextPicture_MouseLeave);
            this.NextPicture.MouseHover += new System.EventHandler(this.NextPicture_MouseHover);
            // 
            // PrePicture
            // 
            this.PrePicture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.PrePicture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(45)))), ((int)(((byte)(53)))));
            this.PrePicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrePicture.Location = new System.Drawing.Point(10, 172);
            this.PrePicture.Margin = new System.Windows.Forms.Padding(0);
            this.PrePicture.MaximumSize = new System.Drawing.Size(64, 64);
            this.PrePicture.MinimumSize = new System.Drawing.Size(64, 64);
            this.PrePicture.Name = "PrePicture";
            this.PrePicture.Size = new System.Drawing.Size(64, 64);
            this.PrePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PrePicture.TabIndex = 0;
            this.PrePicture.TabStop = false;
            this.PrePicture.Click += new System.EventHandler(this.PrePicture_Click);
            this.PrePicture.Paint += new System.Windows.Forms.PaintEventHandler(this.PrePicture_Paint);
            this.PrePicture.MouseEnter += new System.EventHandler(this.PrePicture_MouseEnter);
            this.PrePicture.MouseLeave += new System.EventHandler(this.PrePicture_MouseLeave);
            this.PrePicture.MouseHover += new System.EventHandler(this.PrePicture_MouseHover);
            // 
            // BottomPanel
            // 
            this.BottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.BottomPanel.Controls.Add(this.DownLoadPicture);
            this.BottomPanel.Controls.Add(this.SmallPicture);
            this.BottomPanel.Controls.Add(this.BigPicture);
            this.BottomPanel.Location = new System.Drawing.Point(293, 399);
            this.BottomPanel.Margin = new System.Windows.Forms.Padding(0);
            this.BottomPanel.MaximumSize = new System.Drawing.Size(133, 42);
            this.BottomPanel.MinimumSize = new System.Drawing.Size(133, 42);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(133, 42);
            this.BottomPanel.TabIndex = 7;
            // 
            // DownLoadPicture
            // 
            this.DownLoadPicture.Location = new System.Drawing.Point(97, 10);
            this.DownLoadPicture.Margin = new System.Windows.Forms.Padding(0);
            this.DownLoadPicture.Name = "DownLoadPicture";
            this.DownLoadPicture.Size = new System.Drawing.Size(24, 24);
            this.DownLoadPicture.TabIndex = 6;
            this.DownLoadPicture.TabStop = false;
            this.DownLoadPicture.Click += new System.EventHandler(this.DownLoadPicture_Click);
            this.DownLoadPicture.MouseEnter += new System.EventHandler(this.DownLoadPicture_MouseEnter);
            this.DownLoadPicture.MouseLeave += new System.EventHandler(this.DownLoadPicture_MouseLeave);
            this.DownLoadPicture.MouseHover += new System.EventHandler(this.DownLoadPicture_MouseHover);
            // 
            // SmallPicture
            // 
            this.SmallPicture.Location = new System.Drawing.Point(56, 10);
            this.SmallPicture.Margin = new System.Windows.Forms.Padding(0);
            this.SmallPicture.Name = "SmallPicture";
            this.SmallPicture.Size = new System.Drawing.Size(24, 24);
            this.SmallPicture.TabIndex = 4;
            this.SmallPicture.TabStop = false;
            this.SmallPicture.Click += new System.EventHandler(this.SmallPicture_Click);
            this.SmallPicture.MouseEnter += new System.EventHandler(this.SmallPicture_MouseEnter);
            this.SmallPicture.MouseLeave += new System.EventHandler(this.SmallPicture_MouseLeave);
            this.SmallPicture.MouseHover += new System.EventHandler(this.SmallPicture_MouseHover);
            // 
            // BigPicture
            // 
            this.BigPicture.Location = new System.Drawing.Point(12, 10);
            this.BigPicture.Margin = new System.Windows.Forms.Padding(0);
            this.BigPicture.Name = "BigPicture";
            this.BigPicture.Size = new System.Drawing.Size(24, 24);
            this.BigPicture.TabIndex = 3;
            this.BigPicture.TabStop = false;
            this.BigPicture.Click += new System.EventHandler(this.BigPicture_Click);
            this.BigPicture.MouseEnter += new System.EventHandler(this.BigPicture_MouseEnter);
            this.BigPicture.MouseLeave += new System.EventHandler(this.BigPicture_MouseLeave);
            this.BigPicture.MouseHover += new System.EventHandler(this.BigPicture_MouseHover);
            // 
            // ClosePicture
            // 
            this.ClosePicture.Location = new System.Drawing.Point(771, 3);
            this.ClosePicture.Name = "ClosePicture";
            this.ClosePicture.Size = new System.Drawing.Size(24, 24);
            this.ClosePicture.TabIndex = 8;
            this.ClosePicture.TabStop = false;
            this.ClosePicture.Click += new System.EventHandler(this.ClosePicture_Click);
            this.ClosePicture.MouseEnter += new System.EventHandler(this.ClosePicture_MouseEnter);
            this.ClosePicture.MouseLeave += new System.EventHandler(this.ClosePicture_MouseLeave);
            this.ClosePicture.MouseHover += new System.EventHandler(this.ClosePicture_MouseHover);
            // 
            // UserPhoto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(45)))), ((int)(((byte)(53)))));
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.PrePicture);
            this.Controls.Add(this.ClosePicture);
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(this.NextPicture);
            this.Controls.Add(this.MainPicture);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserPhoto";
            this.Opacity = 0.96D;
            this.Text = "图片查看器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserPhoto_FormClosing);
            this.Load += new System.EventHandler(this.UserPhoto_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserPhoto_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.MainPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NextPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrePicture)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DownLoadPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BigPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClosePicture)).EndInit();

            this.ResumeLayout(false);
        }

        #endregion

        private PictureBox MainPicture;
        private PictureBox NextPicture;
        private PictureBox PrePicture;
        private Panel BottomPanel;
        private PictureBox DownLoadPicture;
        private PictureBox SmallPicture;
        private PictureBox BigPicture;
        private PictureBox ClosePicture;
    }
}
