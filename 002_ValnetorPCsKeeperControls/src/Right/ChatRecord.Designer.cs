namespace Valnetor.PCsKeeper.Controls.Right
{
    partial class ChatRecord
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.LabMsgTitle = new System.Windows.Forms.Label();
            this.PicMsgConlse = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.PicFirst = new System.Windows.Forms.PictureBox();
            this.PicPrevious = new System.Windows.Forms.PictureBox();
            this.PicExit = new System.Windows.Forms.PictureBox();
            this.PicLast = new System.Windows.Forms.PictureBox();
            this.PlSearchControlBox = new System.Windows.Forms.Panel();
            this.TxtSearch = new System.Windows.Forms.TextBox();
            this.PicSearch_nor = new System.Windows.Forms.PictureBox();
            this.PicSearchClose = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelMsgBox = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicMsgConlse)).BeginInit();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicPrevious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicLast)).BeginInit();
            this.PlSearchControlBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.MaximumSize = new System.Drawing.Size(280, 48);
            this.panel1.MinimumSize = new System.Drawing.Size(280, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 48);
            this.panel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.LabMsgTitle);
            this.flowLayoutPanel1.Controls.Add(this.PicMsgConlse);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 15);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(260, 30);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // LabMsgTitle
            // 
            this.LabMsgTitle.AutoSize = true;
            this.LabMsgTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabMsgTitle.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabMsgTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.LabMsgTitle.Location = new System.Drawing.Point(0, 3);
            this.LabMsgTitle.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.LabMsgTitle.Name = "LabMsgTitle";
            this.LabMsgTitle.Size = new System.Drawing.Size(61, 19);
            this.LabMsgTitle.TabIndex = 0;
            this.LabMsgTitle.Text = "消息记录";
            // 
            // PicMsgConlse
            // 
            this.PicMsgConlse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicMsgConlse.Location = new System.Drawing.Point(61, 0);
            this.PicMsgConlse.Margin = new System.Windows.Forms.Padding(0);
            this.PicMsgConlse.Name = "PicMsgConlse";
            this.PicMsgConlse.Size = new System.Drawing.Size(24, 24);
            this.PicMsgConlse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PicMsgConlse.TabIndex = 1;
            this.PicMsgConlse.TabStop = false;
            this.PicMsgConlse.Click += new System.EventHandler(this.PicMsgConlse_Click);
            this.PicMsgConlse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicMsgConlse_MouseDown);
            this.PicMsgConlse.MouseEnter += new System.EventHandler(this.PicMsgConlse_MouseEnter);
            this.PicMsgConlse.MouseLeave += new System.EventHandler(this.PicMsgConlse_MouseLeave);
            this.PicMsgConlse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicMsgConlse_MouseUp);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.flowLayoutPanel2);
            this.panel2.Controls.Add(this.PlSearchControlBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 452);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.MaximumSize = new System.Drawing.Size(280, 48);
            this.panel2.MinimumSize = new System.Drawing.Size(280, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(280, 48);
            this.panel2.TabIndex = 1;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.PicFirst);
            this.flowLayoutPanel2.Controls.Add(this.PicPrevious);
            this.flowLayoutPanel2.Controls.Add(this.PicExit);
            this.flowLayoutPanel2.Controls.Add(this.PicLast);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(198, 15);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.MaximumSize = new System.Drawing.Size(75, 18);
            this.flowLayoutPanel2.MinimumSize = new System.Drawing.Size(75, 18);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(75, 18);
            this.flowLayoutPanel2.TabIndex = 2;
            // 
            // PicFirst
            // 
            this.PicFirst.BackColor = System.Drawing.Color.Transparent;
            this.PicFirst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicFirst.Location = new System.Drawing.Point(0, 0);
            this.PicFirst.Margin = new System.Windows.Forms.Padding(0);
            this.PicFirst.Name = "PicFirst";
            this.PicFirst.Size = new System.Drawing.Size(18, 18);
            this.PicFirst.TabIndex = 0;
            this.PicFirst.TabStop = false;
            this.PicFirst.Click += new System.EventHandler(this.PicFirst_Click);
            this.PicFirst.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicFirst_MouseDown);
            this.PicFirst.MouseEnter += new System.EventHandler(this.PicFirst_MouseEnter);
            this.PicFirst.MouseLeave += new System.EventHandler(this.PicFirst_MouseLeave);
            this.PicFirst.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicFirst_MouseUp);
            // 
            // PicPrevious
            // 
            this.PicPrevious.BackColor = System.Drawing.Color.Transparent;
            this.PicPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicPrevious.Location = new System.Drawing.Point(18, 0);
            this.PicPrevious.Margin = new System.Windows.Forms.Padding(0);
            this.PicPrevious.Name = "PicPrevious";
            this.PicPrevious.Size = new System.Drawing.Size(18, 18);
            this.PicPrevious.TabIndex = 1;
            this.PicPrevious.TabStop = false;
            this.PicPrevious.Click += new System.EventHandler(this.PicPrevious_Click);
            this.PicPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicPrevious_MouseDown);
            this.PicPrevious.MouseEnter += new System.EventHandler(this.PicPrevious_MouseEnter);
            this.PicPrevious.MouseLeave += new System.EventHandler(this.PicPrevious_MouseLeave);
            this.PicPrevious.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicPrevious_MouseUp);
            // 
            // PicExit
            // 
            this.PicExit.BackColor = System.Drawing.Color.Transparent;
            this.PicExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicExit.Location = new System.Drawing.Point(36, 0);
            this.PicExit.Margin = new System.Windows.Forms.Padding(0);
            this.PicExit.Name = "PicExit";
            this.PicExit.Size = new System.Drawing.Size(18, 18);
            this.PicExit.TabIndex = 2;
            this.PicExit.TabStop = false;
            this.PicExit.Click += new System.EventHandler(this.PicExit_Click);
            this.PicExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicExit_MouseDown);
            this.PicExit.MouseEnter += new System.EventHandler(this.PicExit_MouseEnter);
            this.PicExit.MouseLeave += new System.EventHandler(this.PicExit_MouseLeave);
            this.PicExit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicExit_MouseUp);
            // 
            // PicLast
            // 
            this.PicLast.BackColor = System.Drawing.Color.Transparent;
            this.PicLast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicLast.Location = new System.Drawing.Point(54, 0);
            this.PicLast.Margin = new System.Windows.Forms.Padding(0);
            this.PicLast.Name = "PicLast";
            this.PicLast.Size = new System.Drawing.Size(18, 18);
            this.PicLast.TabIndex = 3;
            this.PicLast.TabStop = false;
            this.PicLast.Click += new System.EventHandler(this.PicLast_Click);
            this.PicLast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicLast_MouseDown);
            this.PicLast.MouseEnter += new System.EventHandler(this.PicLast_MouseEnter);
            this.PicLast.MouseLeave += new System.EventHandler(this.PicLast_MouseLeave);
            this.PicLast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicLast_MouseUp);
            // 
            // PlSearchControlBox
            // 
            this.PlSearchControlBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(228)))), ((int)(((byte)(240)))));
            this.PlSearchControlBox.Controls.Add(this.TxtSearch);
            this.PlSearchControlBox.Controls.Add(this.PicSearch_nor);
            this.PlSearchControlBox.Controls.Add(this.PicSearchClose);
            this.PlSearchControlBox.Location = new System.Drawing.Point(6, 10);
            this.PlSearchControlBox.Margin = new System.Windows.Forms.Padding(0);
            this.PlSearchControlBox.Name = "PlSearchControlBox";
            this.PlSearchControlBox.Size = new System.Drawing.Size(180, 28);
            this.PlSearchControlBox.TabIndex = 1;
            // 
            // TxtSearch
            // 
            this.TxtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(237)))));
            this.TxtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtSearch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.TxtSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.TxtSearch.Location = new System.Drawing.Point(24, 5);
            this.TxtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.Size = new System.Drawing.Size(133, 19);
            this.TxtSearch.TabIndex = 5;
            this.TxtSearch.TabStop = false;
            this.TxtSearch.Text = "搜索";
            this.TxtSearch.TextChanged += new System.EventHandler(this.TxtSearch_TextChanged);
            this.TxtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtSearch_KeyDown);
            // 
            // PicSearch_nor
            // 
            this.PicSearch_nor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSearch_nor.Location = new System.Drawing.Point(7, 7);
            this.PicSearch_nor.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearch_nor.MaximumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.MinimumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.Name = "PicSearch_nor";
            this.PicSearch_nor.Size = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.TabIndex = 3;
            this.PicSearch_nor.TabStop = false;
            // 
            // PicSearchClose
            // 
            this.PicSearchClose.BackColor = System.Drawing.Color.Transparent;
            this.PicSearchClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSearchClose.Location = new System.Drawing.Point(159, 5);
            this.PicSearchClose.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearchClose.Name = "PicSearchClose";
            this.PicSearchClose.Size = new System.Drawing.Size(16, 16);
            this.PicSearchClose.TabIndex = 4;
            this.PicSearchClose.TabStop = false;
            this.PicSearchClose.Visible = false;
            this.PicSearchClose.Click += new System.EventHandler(this.PicSearchClose_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 48);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(280, 1);
            this.panel3.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 451);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.MaximumSize = new System.Drawing.Size(280, 1);
            this.panel4.MinimumSize = new System.Drawing.Size(280, 1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(280, 1);
            this.panel4.TabIndex = 3;
            // 
            // panelMsgBox
            // 
            this.panelMsgBox.BackColor = System.Drawing.Color.White;
            this.panelMsgBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMsgBox.Location = new System.Drawing.Point(0, 49);
            this.panelMsgBox.Name = "panelMsgBox";
            this.panelMsgBox.Size = new System.Drawing.Size(280, 402);
            this.panelMsgBox.TabIndex = 4;
            // 
            // ChatRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMsgBox);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ChatRecord";
            this.Size = new System.Drawing.Size(280, 500);
            this.Load += new System.EventHandler(this.ChatRecord_Load);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicMsgConlse)).EndInit();
            this.panel2.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicPrevious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicLast)).EndInit();
            this.PlSearchControlBox.ResumeLayout(false);
            this.PlSearchControlBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region 控件声明

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LabMsgTitle;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox PicMsgConlse;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panelMsgBox;
        private System.Windows.Forms.Panel PlSearchControlBox;
        private System.Windows.Forms.PictureBox PicSearch_nor;
        private System.Windows.Forms.PictureBox PicSearchClose;
        private System.Windows.Forms.TextBox TxtSearch;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.PictureBox PicFirst;
        private System.Windows.Forms.PictureBox PicPrevious;
        private System.Windows.Forms.PictureBox PicExit;
        private System.Windows.Forms.PictureBox PicLast;

        #endregion
    }
}
