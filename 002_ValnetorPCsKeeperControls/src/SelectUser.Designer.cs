namespace Valnetor.PCsKeeper.Controls
{
    partial class SelectUser
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PlSearchControlBox = new System.Windows.Forms.Panel();
            this.TxtSearch = new System.Windows.Forms.TextBox();
            this.PicSearchClose = new System.Windows.Forms.PictureBox();
            this.PicSearch_nor = new System.Windows.Forms.PictureBox();
            this.labelAllSelect = new System.Windows.Forms.Label();
            this.PicSelectALL = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.myScrollBarUserList = new myScrollBar();
            this.panelUserListMax = new System.Windows.Forms.Panel();
            this.FlUserList = new System.Windows.Forms.FlowLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.BtOK = new System.Windows.Forms.Panel();
            this.LabOK = new System.Windows.Forms.Label();
            this.Btcan = new System.Windows.Forms.Panel();
            this.LabCan = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.PlSearchControlBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSelectALL)).BeginInit();
            this.panel3.SuspendLayout();
            this.panelUserListMax.SuspendLayout();
            this.panel4.SuspendLayout();
            this.BtOK.SuspendLayout();
            this.Btcan.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 30);
            this.panel1.TabIndex = 0;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelTitle.Location = new System.Drawing.Point(12, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(61, 19);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "选择成员";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.PlSearchControlBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 30);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(280, 38);
            this.panel2.TabIndex = 1;
            // 
            // PlSearchControlBox
            // 
            this.PlSearchControlBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(228)))), ((int)(((byte)(240)))));
            this.PlSearchControlBox.Controls.Add(this.TxtSearch);
            this.PlSearchControlBox.Controls.Add(this.PicSearchClose);
            this.PlSearchControlBox.Controls.Add(this.PicSearch_nor);
            this.PlSearchControlBox.Location = new System.Drawing.Point(10, 5);
            this.PlSearchControlBox.Margin = new System.Windows.Forms.Padding(0);
            this.PlSearchControlBox.MaximumSize = new System.Drawing.Size(260, 28);
            this.PlSearchControlBox.MinimumSize = new System.Drawing.Size(260, 28);
            this.PlSearchControlBox.Name = "PlSearchControlBox";
            this.PlSearchControlBox.Size = new System.Drawing.Size(260, 28);
            this.PlSearchControlBox.TabIndex = 1;
            // 
            // TxtSearch
            // 
            this.TxtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(237)))));
            this.TxtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtSearch.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.TxtSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.TxtSearch.Location = new System.Drawing.Point(25, 4);
            this.TxtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.TxtSearch.MaximumSize = new System.Drawing.Size(211, 19);
            this.TxtSearch.MinimumSize = new System.Drawing.Size(211, 19);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.Size = new System.Drawing.Size(211, 18);
            this.TxtSearch.TabIndex = 0;
            this.TxtSearch.TabStop = false;
            this.TxtSearch.TextChanged += new System.EventHandler(this.TxtSearch_TextChanged);
            this.TxtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtSearch_KeyUp);
            // 
            // PicSearchClose
            // 
            this.PicSearchClose.BackColor = System.Drawing.Color.Transparent;
            this.PicSearchClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSearchClose.Location = new System.Drawing.Point(236, 5);
            this.PicSearchClose.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearchClose.MaximumSize = new System.Drawing.Size(16, 16);
            this.PicSearchClose.MinimumSize = new System.Drawing.Size(16, 16);
            this.PicSearchClose.Name = "PicSearchClose";
            this.PicSearchClose.Size = new System.Drawing.Size(16, 16);
            this.PicSearchClose.TabIndex = 4;
            this.PicSearchClose.TabStop = false;
            this.PicSearchClose.Click += new System.EventHandler(this.PicSearchClose_Click);
            // 
            // PicSearch_nor
            // 
            this.PicSearch_nor.Location = new System.Drawing.Point(7, 7);
            this.PicSearch_nor.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearch_nor.MaximumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.MinimumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.Name = "PicSearch_nor";
            this.PicSearch_nor.Size = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.TabIndex = 3;
            this.PicSearch_nor.TabStop = false;
            // 
            // labelAllSelect
            // 
            this.labelAllSelect.AutoSize = true;
            this.labelAllSelect.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelAllSelect.Location = new System.Drawing.Point(33, 11);
            this.labelAllSelect.Name = "labelAllSelect";
            this.labelAllSelect.Size = new System.Drawing.Size(35, 19);
            this.labelAllSelect.TabIndex = 1;
            this.labelAllSelect.Text = "全选";
            this.labelAllSelect.Click += new System.EventHandler(this.labelAllSelect_Click);
            this.labelAllSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelAllSelect_MouseDown);
            this.labelAllSelect.MouseEnter += new System.EventHandler(this.labelAllSelect_MouseEnter);
            this.labelAllSelect.MouseLeave += new System.EventHandler(this.labelAllSelect_MouseLeave);
            this.labelAllSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelAllSelect_MouseUp);
            // 
            // PicSelectALL
            // 
            this.PicSelectALL.Location = new System.Drawing.Point(12, 11);
            this.PicSelectALL.Margin = new System.Windows.Forms.Padding(0);
            this.PicSelectALL.MaximumSize = new System.Drawing.Size(18, 18);
            this.PicSelectALL.MinimumSize = new System.Drawing.Size(18, 18);
            this.PicSelectALL.Name = "PicSelectALL";
            this.PicSelectALL.Size = new System.Drawing.Size(18, 18);
            this.PicSelectALL.TabIndex = 0;
            this.PicSelectALL.TabStop = false;
            this.PicSelectALL.Click += new System.EventHandler(this.labelAllSelect_Click);
            this.PicSelectALL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelAllSelect_MouseDown);
            this.PicSelectALL.MouseEnter += new System.EventHandler(this.labelAllSelect_MouseEnter);
            this.PicSelectALL.MouseLeave += new System.EventHandler(this.labelAllSelect_MouseLeave);
            this.PicSelectALL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelAllSelect_MouseUp);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.labelAllSelect);
            this.panel3.Controls.Add(this.PicSelectALL);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 68);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(280, 37);
            this.panel3.TabIndex = 6;
            // 
            // myScrollBarUserList
            // 
            this.myScrollBarUserList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myScrollBarUserList.BottomColor = System.Drawing.Color.Transparent;
            this.myScrollBarUserList.CausesValidation = false;
            this.myScrollBarUserList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myScrollBarUserList.Location = new System.Drawing.Point(271, 105);
            this.myScrollBarUserList.Margin = new System.Windows.Forms.Padding(0);
            this.myScrollBarUserList.MouseDownSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.myScrollBarUserList.MouseOverSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(205)))), ((int)(((byte)(223)))));
            this.myScrollBarUserList.Name = "myScrollBarUserList";
            this.myScrollBarUserList.Size = new System.Drawing.Size(9, 314);
            this.myScrollBarUserList.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.myScrollBarUserList.SliderHeight = 100;
            this.myScrollBarUserList.SliderWidthPercent = 0.8D;
            this.myScrollBarUserList.SmallChange = 1;
            this.myScrollBarUserList.TabIndex = 8;
            this.myScrollBarUserList.TabStop = false;
            this.myScrollBarUserList.Value = 0;
            this.myScrollBarUserList.Visible = false;
            // 
            // panelUserListMax
            // 
            this.panelUserListMax.AutoScroll = true;
            this.panelUserListMax.BackColor = System.Drawing.Color.White;
            this.panelUserListMax.Controls.Add(this.FlUserList);
            this.panelUserListMax.Location = new System.Drawing.Point(0, 105);
            this.panelUserListMax.Margin = new System.Windows.Forms.Padding(0);
            this.panelUserListMax.MaximumSize = new System.Drawing.Size(320, 314);
            this.panelUserListMax.MinimumSize = new System.Drawing.Size(274, 222);
            this.panelUserListMax.Name = "panelUserListMax";
            this.panelUserListMax.Size = new System.Drawing.Size(320, 314);
            this.panelUserListMax.TabIndex = 9;
            // 
            // FlUserList
            // 
            this.FlUserList.BackColor = System.Drawing.Color.White;
            this.FlUserList.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FlUserList.Location = new System.Drawing.Point(0, 0);
            this.FlUserList.Margin = new System.Windows.Forms.Padding(0);
            this.FlUserList.Name = "FlUserList";
            this.FlUserList.Size = new System.Drawing.Size(280, 314);
            this.FlUserList.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.BtOK);
            this.panel4.Controls.Add(this.Btcan);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 419);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(280, 61);
            this.panel4.TabIndex = 10;
            // 
            // BtOK
            // 
            this.BtOK.Controls.Add(this.LabOK);
            this.BtOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtOK.Enabled = false;
            this.BtOK.Location = new System.Drawing.Point(114, 17);
            this.BtOK.Margin = new System.Windows.Forms.Padding(0);
            this.BtOK.MaximumSize = new System.Drawing.Size(66, 24);
            this.BtOK.MinimumSize = new System.Drawing.Size(66, 24);
            this.BtOK.Name = "BtOK";
            this.BtOK.Size = new System.Drawing.Size(66, 24);
            this.BtOK.TabIndex = 2;
            this.BtOK.Click += new System.EventHandler(this.BtOK_Click);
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
            this.LabOK.Enabled = false;
            this.LabOK.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabOK.Location = new System.Drawing.Point(17, 2);
            this.LabOK.Margin = new System.Windows.Forms.Padding(0);
            this.LabOK.Name = "LabOK";
            this.LabOK.Size = new System.Drawing.Size(35, 19);
            this.LabOK.TabIndex = 0;
            this.LabOK.Text = "确定";
            this.LabOK.Click += new System.EventHandler(this.BtOK_Click);
            this.LabOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtOK_MouseDown);
            this.LabOK.MouseEnter += new System.EventHandler(this.LabOK_MouseEnter);
            this.LabOK.MouseLeave += new System.EventHandler(this.LabOK_MouseLeave);
            this.LabOK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabOK_MouseUp);
            // 
            // Btcan
            // 
            this.Btcan.Controls.Add(this.LabCan);
            this.Btcan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btcan.Enabled = false;
            this.Btcan.Location = new System.Drawing.Point(193, 17);
            this.Btcan.Margin = new System.Windows.Forms.Padding(0);
            this.Btcan.MaximumSize = new System.Drawing.Size(66, 24);
            this.Btcan.MinimumSize = new System.Drawing.Size(66, 24);
            this.Btcan.Name = "Btcan";
            this.Btcan.Size = new System.Drawing.Size(66, 24);
            this.Btcan.TabIndex = 3;
            this.Btcan.Click += new System.EventHandler(this.Btcan_Click);
            this.Btcan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabCan_MouseDown);
            this.Btcan.MouseEnter += new System.EventHandler(this.LabCan_MouseEnter);
            this.Btcan.MouseLeave += new System.EventHandler(this.LabCan_MouseLeave);
            this.Btcan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabCan_MouseUp);
            // 
            // LabCan
            // 
            this.LabCan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabCan.AutoSize = true;
            this.LabCan.BackColor = System.Drawing.Color.Transparent;
            this.LabCan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabCan.Enabled = false;
            this.LabCan.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabCan.Location = new System.Drawing.Point(17, 2);
            this.LabCan.Margin = new System.Windows.Forms.Padding(0);
            this.LabCan.Name = "LabCan";
            this.LabCan.Size = new System.Drawing.Size(35, 19);
            this.LabCan.TabIndex = 0;
            this.LabCan.Text = "取消";
            this.LabCan.Click += new System.EventHandler(this.Btcan_Click);
            this.LabCan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabCan_MouseDown);
            this.LabCan.MouseEnter += new System.EventHandler(this.LabCan_MouseEnter);
            this.LabCan.MouseLeave += new System.EventHandler(this.LabCan_MouseLeave);
            this.LabCan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabCan_MouseUp);
            // 
            // SelectUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(280, 480);
            this.ControlBox = false;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.myScrollBarUserList);
            this.Controls.Add(this.panelUserListMax);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Location = new System.Drawing.Point(280, 480);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(280, 480);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "SelectUser";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SelectUser";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectUser_FormClosing);
            this.Load += new System.EventHandler(this.SelectUser_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.PlSearchControlBox.ResumeLayout(false);
            this.PlSearchControlBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSelectALL)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelUserListMax.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.BtOK.ResumeLayout(false);
            this.BtOK.PerformLayout();
            this.Btcan.ResumeLayout(false);
            this.Btcan.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel PlSearchControlBox;
        private System.Windows.Forms.TextBox TxtSearch;
        private System.Windows.Forms.PictureBox PicSearch_nor;
        private System.Windows.Forms.PictureBox PicSearchClose;
        private System.Windows.Forms.Label labelAllSelect;
        private System.Windows.Forms.PictureBox PicSelectALL;
        private System.Windows.Forms.Panel panel3;
        private myScrollBar myScrollBarUserList;
        private System.Windows.Forms.Panel panelUserListMax;
        private System.Windows.Forms.FlowLayoutPanel FlUserList;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel Btcan;
        private System.Windows.Forms.Label LabCan;
        private System.Windows.Forms.Panel BtOK;
        private System.Windows.Forms.Label LabOK;
    }
}
