namespace Valnetor.PCsKeeper.Controls
{
    partial class SendPhotoTip
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBoxSendImage = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.Btcan = new System.Windows.Forms.Panel();
            this.LabCan = new System.Windows.Forms.Label();
            this.BtOK = new System.Windows.Forms.Panel();
            this.LabOK = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSendImage)).BeginInit();
            this.panel4.SuspendLayout();
            this.Btcan.SuspendLayout();
            this.BtOK.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(562, 40);
            this.panel1.TabIndex = 0;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "发送图片";
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(242)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(562, 1);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pictureBoxSendImage);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 41);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(562, 424);
            this.panel3.TabIndex = 2;
            // 
            // pictureBoxSendImage
            // 
            this.pictureBoxSendImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxSendImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxSendImage.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxSendImage.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxSendImage.Name = "pictureBoxSendImage";
            this.pictureBoxSendImage.Size = new System.Drawing.Size(562, 424);
            this.pictureBoxSendImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxSendImage.TabIndex = 0;
            this.pictureBoxSendImage.TabStop = false;
            this.pictureBoxSendImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.Btcan);
            this.panel4.Controls.Add(this.BtOK);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 465);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(562, 56);
            this.panel4.TabIndex = 3;
            this.panel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // Btcan
            // 
            this.Btcan.Controls.Add(this.LabCan);
            this.Btcan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btcan.Location = new System.Drawing.Point(476, 16);
            this.Btcan.Margin = new System.Windows.Forms.Padding(0);
            this.Btcan.MaximumSize = new System.Drawing.Size(66, 24);
            this.Btcan.MinimumSize = new System.Drawing.Size(66, 24);
            this.Btcan.Name = "Btcan";
            this.Btcan.Size = new System.Drawing.Size(66, 24);
            this.Btcan.TabIndex = 3;
            this.Btcan.Click += new System.EventHandler(this.Btcan_Click);
            this.Btcan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseDown);
            this.Btcan.MouseEnter += new System.EventHandler(this.Btcan_MouseEnter);
            this.Btcan.MouseLeave += new System.EventHandler(this.Btcan_MouseLeave);
            this.Btcan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseUp);
            // 
            // LabCan
            // 
            this.LabCan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabCan.AutoSize = true;
            this.LabCan.BackColor = System.Drawing.Color.Transparent;
            this.LabCan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabCan.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabCan.Location = new System.Drawing.Point(17, 2);
            this.LabCan.Margin = new System.Windows.Forms.Padding(0);
            this.LabCan.Name = "LabCan";
            this.LabCan.Size = new System.Drawing.Size(35, 19);
            this.LabCan.TabIndex = 0;
            this.LabCan.Text = "取消";
            this.LabCan.Click += new System.EventHandler(this.Btcan_Click);
            this.LabCan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseDown);
            this.LabCan.MouseEnter += new System.EventHandler(this.Btcan_MouseEnter);
            this.LabCan.MouseLeave += new System.EventHandler(this.Btcan_MouseLeave);
            this.LabCan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseUp);
            // 
            // BtOK
            // 
            this.BtOK.Controls.Add(this.LabOK);
            this.BtOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtOK.Location = new System.Drawing.Point(397, 16);
            this.BtOK.Margin = new System.Windows.Forms.Padding(0);
            this.BtOK.MaximumSize = new System.Drawing.Size(66, 24);
            this.BtOK.MinimumSize = new System.Drawing.Size(66, 24);
            this.BtOK.Name = "BtOK";
            this.BtOK.Size = new System.Drawing.Size(66, 24);
            this.BtOK.TabIndex = 2;
            this.BtOK.Click += new System.EventHandler(this.LabOK_Click);
            this.BtOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtOK_MouseDown);
            this.BtOK.MouseEnter += new System.EventHandler(this.LabOK_MouseEnter);
            this.BtOK.MouseLeave += new System.EventHandler(this.LabOK_MouseLeave);
            this.BtOK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabOK_MouseUp);
            // 
            // LabOK
            // 
            this.LabOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabOK.AutoSize = true;
            this.LabOK.BackColor = System.Drawing.Color.Transparent;
            this.LabOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabOK.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabOK.ForeColor = System.Drawing.Color.White;
            this.LabOK.Location = new System.Drawing.Point(17, 2);
            this.LabOK.Margin = new System.Windows.Forms.Padding(0);
            this.LabOK.Name = "LabOK";
            this.LabOK.Size = new System.Drawing.Size(35, 19);
            this.LabOK.TabIndex = 0;
            this.LabOK.Text = "确定";
            this.LabOK.Click += new System.EventHandler(this.LabOK_Click);
            this.LabOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtOK_MouseDown);
            this.LabOK.MouseEnter += new System.EventHandler(this.LabOK_MouseEnter);
            this.LabOK.MouseLeave += new System.EventHandler(this.LabOK_MouseLeave);
            this.LabOK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabOK_MouseUp);
            // 
            // SendPhotoTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(562, 521);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendPhotoTip";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SendPhotoTip";
            this.Load += new System.EventHandler(this.SendPhotoTip_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSendImage)).EndInit();
            this.panel4.ResumeLayout(false);
            this.Btcan.ResumeLayout(false);
            this.Btcan.PerformLayout();
            this.BtOK.ResumeLayout(false);
            this.BtOK.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBoxSendImage;
        private System.Windows.Forms.Panel Btcan;
        private System.Windows.Forms.Label LabCan;
        private System.Windows.Forms.Panel BtOK;
        private System.Windows.Forms.Label LabOK;
    }
}
