namespace Valnetor.PCsKeeper.Controls
{
    partial class MessageControl
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.PanlTop = new System.Windows.Forms.Panel();
            this.PicViewTheDetails = new System.Windows.Forms.PictureBox();
            this.FlTitle = new System.Windows.Forms.FlowLayoutPanel();
            this.LabUserTitle = new System.Windows.Forms.Label();
            this.labNameInfo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.IMsplitContainerH5 = new System.Windows.Forms.SplitContainer();
            this.PanlH5 = new System.Windows.Forms.Panel();
            this.UsermessageSend = new Valnetor.PCsKeeper.Controls.Middle.MessageSendControl();
            this.PanlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicViewTheDetails)).BeginInit();
            this.FlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMsplitContainerH5)).BeginInit();
            this.IMsplitContainerH5.Panel1.SuspendLayout();
            this.IMsplitContainerH5.Panel2.SuspendLayout();
            this.IMsplitContainerH5.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanlTop
            // 
            this.PanlTop.BackColor = System.Drawing.Color.White;
            this.PanlTop.Controls.Add(this.PicViewTheDetails);
            this.PanlTop.Controls.Add(this.FlTitle);
            this.PanlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanlTop.Location = new System.Drawing.Point(0, 0);
            this.PanlTop.Name = "PanlTop";
            this.PanlTop.Size = new System.Drawing.Size(608, 48);
            this.PanlTop.TabIndex = 0;
            // 
            // PicViewTheDetails
            // 
            this.PicViewTheDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PicViewTheDetails.BackColor = System.Drawing.Color.White;
            this.PicViewTheDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicViewTheDetails.Location = new System.Drawing.Point(549, 0);
            this.PicViewTheDetails.Margin = new System.Windows.Forms.Padding(0);
            this.PicViewTheDetails.MaximumSize = new System.Drawing.Size(48, 48);
            this.PicViewTheDetails.MinimumSize = new System.Drawing.Size(48, 48);
            this.PicViewTheDetails.Name = "PicViewTheDetails";
            this.PicViewTheDetails.Size = new System.Drawing.Size(48, 48);
            this.PicViewTheDetails.TabIndex = 1;
            this.PicViewTheDetails.TabStop = false;
            this.PicViewTheDetails.Click += new System.EventHandler(this.PicViewTheDetails_Click);
            this.PicViewTheDetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicViewTheDetails_MouseDown);
            this.PicViewTheDetails.MouseEnter += new System.EventHandler(this.PicViewTheDetails_MouseEnter);
            this.PicViewTheDetails.MouseLeave += new System.EventHandler(this.PicViewTheDetails_MouseLeave);
            this.PicViewTheDetails.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicViewTheDetails_MouseUp);
            // 
            // FlTitle
            // 
            this.FlTitle.BackColor = System.Drawing.Color.White;
            this.FlTitle.Controls.Add(this.LabUserTitle);
            this.FlTitle.Controls.Add(this.labNameInfo);
            this.FlTitle.Location = new System.Drawing.Point(5, 0);
            this.FlTitle.Margin = new System.Windows.Forms.Padding(0);
            this.FlTitle.MaximumSize = new System.Drawing.Size(544, 48);
            this.FlTitle.MinimumSize = new System.Drawing.Size(544, 48);
            this.FlTitle.Name = "FlTitle";
            this.FlTitle.Size = new System.Drawing.Size(544, 48);
            this.FlTitle.TabIndex = 0;
            // 
            // LabUserTitle
            // 
            this.LabUserTitle.AutoSize = true;
            this.LabUserTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabUserTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabUserTitle.Location = new System.Drawing.Point(15, 15);
            this.LabUserTitle.Margin = new System.Windows.Forms.Padding(15);
            this.LabUserTitle.Name = "LabUserTitle";
            this.LabUserTitle.Size = new System.Drawing.Size(82, 24);
            this.LabUserTitle.TabIndex = 0;
            this.LabUserTitle.Text = "用户呢称";
            // 
            // labNameInfo
            // 
            this.labNameInfo.AutoSize = true;
            this.labNameInfo.BackColor = System.Drawing.Color.Transparent;
            this.labNameInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labNameInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.labNameInfo.Location = new System.Drawing.Point(112, 17);
            this.labNameInfo.Margin = new System.Windows.Forms.Padding(0, 17, 0, 0);
            this.labNameInfo.Name = "labNameInfo";
            this.labNameInfo.Size = new System.Drawing.Size(48, 19);
            this.labNameInfo.TabIndex = 1;
            this.labNameInfo.Text = "总经理";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 1);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 549);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(608, 1);
            this.panel2.TabIndex = 3;
            // 
            // IMsplitContainerH5
            // 
            this.IMsplitContainerH5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.IMsplitContainerH5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IMsplitContainerH5.Location = new System.Drawing.Point(0, 49);
            this.IMsplitContainerH5.Name = "IMsplitContainerH5";
            this.IMsplitContainerH5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // IMsplitContainerH5.Panel1
            // 
            this.IMsplitContainerH5.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.IMsplitContainerH5.Panel1.Controls.Add(this.PanlH5);
            // 
            // IMsplitContainerH5.Panel2
            // 
            this.IMsplitContainerH5.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.IMsplitContainerH5.Panel2.Controls.Add(this.UsermessageSend);
            this.IMsplitContainerH5.Size = new System.Drawing.Size(608, 500);
            this.IMsplitContainerH5.SplitterDistance = 388;
            this.IMsplitContainerH5.SplitterWidth = 2;
            this.IMsplitContainerH5.TabIndex = 4;
            // 
            // PanlH5
            // 
            this.PanlH5.BackColor = System.Drawing.Color.Transparent;
            this.PanlH5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanlH5.Location = new System.Drawing.Point(0, 0);
            this.PanlH5.Margin = new System.Windows.Forms.Padding(0);
            this.PanlH5.Name = "PanlH5";
            this.PanlH5.Size = new System.Drawing.Size(608, 388);
            this.PanlH5.TabIndex = 6;
            this.PanlH5.SizeChanged += new System.EventHandler(this.PanlH5_SizeChanged);
            // 
            // UsermessageSend
            // 
            this.UsermessageSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.UsermessageSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UsermessageSend.Location = new System.Drawing.Point(0, 0);
            this.UsermessageSend.Margin = new System.Windows.Forms.Padding(0);
            this.UsermessageSend.Name = "UsermessageSend";
            this.UsermessageSend.Size = new System.Drawing.Size(608, 110);
            this.UsermessageSend.TabIndex = 0;
            // 
            // MessageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.Controls.Add(this.IMsplitContainerH5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PanlTop);
            this.Name = "MessageControl";
            this.Size = new System.Drawing.Size(608, 550);
            this.Load += new System.EventHandler(this.MessageControl_Load);
            this.Move += new System.EventHandler(this.MessageControl_Move);
            this.PanlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicViewTheDetails)).EndInit();
            this.FlTitle.ResumeLayout(false);
            this.FlTitle.PerformLayout();
            this.IMsplitContainerH5.Panel1.ResumeLayout(false);
            this.IMsplitContainerH5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IMsplitContainerH5)).EndInit();
            this.IMsplitContainerH5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PanlTop;
        private System.Windows.Forms.FlowLayoutPanel FlTitle;
        private System.Windows.Forms.PictureBox PicViewTheDetails;
        private System.Windows.Forms.Label LabUserTitle;
        private System.Windows.Forms.Label labNameInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer IMsplitContainerH5;
        private System.Windows.Forms.Panel PanlH5;
        private Valnetor.PCsKeeper.Controls.Middle.MessageSendControl UsermessageSend;
    }
}
