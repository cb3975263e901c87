namespace Valnetor.PCsKeeper.Controls
{
    partial class GroupCall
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.PicSearchClose = new System.Windows.Forms.PictureBox();
            this.TxtSearch = new System.Windows.Forms.TextBox();
            this.PicSearch_nor = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelUserListMax = new System.Windows.Forms.Panel();
            this.FlUserList = new System.Windows.Forms.FlowLayoutPanel();
            this.myScrollBarUserList = new Valnetor.PCsKeeper.Controls.myScrollBar();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).BeginInit();
            this.panelUserListMax.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.PicSearchClose);
            this.panel1.Controls.Add(this.TxtSearch);
            this.panel1.Controls.Add(this.PicSearch_nor);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 36);
            this.panel1.TabIndex = 0;
            // 
            // PicSearchClose
            // 
            this.PicSearchClose.BackColor = System.Drawing.Color.Transparent;
            this.PicSearchClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSearchClose.Location = new System.Drawing.Point(134, 11);
            this.PicSearchClose.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearchClose.Name = "PicSearchClose";
            this.PicSearchClose.Size = new System.Drawing.Size(16, 16);
            this.PicSearchClose.TabIndex = 5;
            this.PicSearchClose.TabStop = false;
            this.PicSearchClose.Visible = false;
            this.PicSearchClose.Click += new System.EventHandler(this.PicSearchClose_Click);
            // 
            // TxtSearch
            // 
            this.TxtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSearch.BackColor = System.Drawing.Color.White;
            this.TxtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtSearch.Enabled = false;
            this.TxtSearch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.TxtSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.TxtSearch.Location = new System.Drawing.Point(34, 9);
            this.TxtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.Size = new System.Drawing.Size(116, 19);
            this.TxtSearch.TabIndex = 3;
            this.TxtSearch.Text = "搜索";
            this.TxtSearch.TextChanged += new System.EventHandler(this.TxtSearch_TextChanged);
            this.TxtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtSearch_KeyDown);
            // 
            // PicSearch_nor
            // 
            this.PicSearch_nor.Location = new System.Drawing.Point(11, 12);
            this.PicSearch_nor.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearch_nor.MaximumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.MinimumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.Name = "PicSearch_nor";
            this.PicSearch_nor.Size = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.TabIndex = 4;
            this.PicSearch_nor.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(242)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(160, 1);
            this.panel2.TabIndex = 1;
            // 
            // panelUserListMax
            // 
            this.panelUserListMax.AutoScroll = true;
            this.panelUserListMax.BackColor = System.Drawing.Color.Transparent;
            this.panelUserListMax.Controls.Add(this.FlUserList);
            this.panelUserListMax.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelUserListMax.Location = new System.Drawing.Point(0, 37);
            this.panelUserListMax.Margin = new System.Windows.Forms.Padding(0);
            this.panelUserListMax.MaximumSize = new System.Drawing.Size(200, 112);
            this.panelUserListMax.MinimumSize = new System.Drawing.Size(200, 112);
            this.panelUserListMax.Name = "panelUserListMax";
            this.panelUserListMax.Size = new System.Drawing.Size(200, 112);
            this.panelUserListMax.TabIndex = 8;
            // 
            // FlUserList
            // 
            this.FlUserList.BackColor = System.Drawing.Color.White;
            this.FlUserList.Location = new System.Drawing.Point(0, 0);
            this.FlUserList.Margin = new System.Windows.Forms.Padding(0);
            this.FlUserList.Name = "FlUserList";
            this.FlUserList.Size = new System.Drawing.Size(160, 112);
            this.FlUserList.TabIndex = 0;
            // 
            // myScrollBarUserList
            // 
            this.myScrollBarUserList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myScrollBarUserList.BottomColor = System.Drawing.Color.Transparent;
            this.myScrollBarUserList.CausesValidation = false;
            this.myScrollBarUserList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myScrollBarUserList.Location = new System.Drawing.Point(151, 37);
            this.myScrollBarUserList.Margin = new System.Windows.Forms.Padding(0);
            this.myScrollBarUserList.MouseDownSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.myScrollBarUserList.MouseOverSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(205)))), ((int)(((byte)(223)))));
            this.myScrollBarUserList.Name = "myScrollBarUserList";
            this.myScrollBarUserList.Size = new System.Drawing.Size(10, 112);
            this.myScrollBarUserList.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.myScrollBarUserList.SliderHeight = 60;
            this.myScrollBarUserList.SliderWidthPercent = 0.8D;
            this.myScrollBarUserList.SmallChange = 1;
            this.myScrollBarUserList.TabIndex = 7;
            this.myScrollBarUserList.TabStop = false;
            this.myScrollBarUserList.Value = 0;
            this.myScrollBarUserList.Visible = false;
            // 
            // GroupCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(160, 149);
            this.Controls.Add(this.myScrollBarUserList);
            this.Controls.Add(this.panelUserListMax);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximumSize = new System.Drawing.Size(160, 149);
            this.MinimumSize = new System.Drawing.Size(160, 149);
            this.Name = "GroupCall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GroupCall";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GroupCall_FormClosing);
            this.Load += new System.EventHandler(this.GroupCall_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).EndInit();
            this.panelUserListMax.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox TxtSearch;
        private System.Windows.Forms.PictureBox PicSearch_nor;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelUserListMax;
        private System.Windows.Forms.FlowLayoutPanel FlUserList;
        private myScrollBar myScrollBarUserList;
        private System.Windows.Forms.PictureBox PicSearchClose;
    }
}
