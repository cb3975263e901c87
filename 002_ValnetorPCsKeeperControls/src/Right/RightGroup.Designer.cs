namespace Valnetor.PCsKeeper.Controls.Right
{
    partial class RightGroup
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        /// 
        private double ScrollBaH = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelSeach;
        private System.Windows.Forms.PictureBox PicSearchClose;
        private System.Windows.Forms.Panel PlSearchControlBox;
        private System.Windows.Forms.TextBox TxtSearch;
        private System.Windows.Forms.PictureBox PicSearch_nor;
        private myScrollBar PanelScrollBar;
        private System.Windows.Forms.Panel PanelLayout;
        private System.Windows.Forms.Panel PanlUserListMax;
        private System.Windows.Forms.FlowLayoutPanel FlConversationBox;
        private System.Windows.Forms.Panel Panelbottom;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelLoadALLUser;
        private System.Windows.Forms.PictureBox PicLockUserAll;
        private SetKeyControl SetKeyUserControl;
        private System.Windows.Forms.Panel panelDeleteExit;
        private System.Windows.Forms.Label LabDeleteExit;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panelAdminTO;
        private System.Windows.Forms.Label LabAdminTO;
        private System.Windows.Forms.Panel panelDissolveGroup;
        private System.Windows.Forms.Label LabDissolveGroup;
        private System.Windows.Forms.Panel panelDeleteTip;
        private System.Windows.Forms.Label LabTipText;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label LabTipTitle;
        private System.Windows.Forms.PictureBox PicDeleteTip;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;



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
            this.panelSeach = new System.Windows.Forms.Panel();
            this.PicSearchClose = new System.Windows.Forms.PictureBox();
            this.PlSearchControlBox = new System.Windows.Forms.Panel();
            this.TxtSearch = new System.Windows.Forms.TextBox();
            this.PicSearch_nor = new System.Windows.Forms.PictureBox();
            this.PanelLayout = new System.Windows.Forms.Panel();
            this.Panelbottom = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDeleteExit = new System.Windows.Forms.Panel();
            this.LabDeleteExit = new System.Windows.Forms.Label();
            this.panelAdminTO = new System.Windows.Forms.Panel();
            this.LabAdminTO = new System.Windows.Forms.Label();
            this.panelDissolveGroup = new System.Windows.Forms.Panel();
            this.LabDissolveGroup = new System.Windows.Forms.Label();
            this.panelDeleteTip = new System.Windows.Forms.Panel();
            this.LabTipText = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.LabTipTitle = new System.Windows.Forms.Label();
            this.PicDeleteTip = new System.Windows.Forms.PictureBox();
            this.SetKeyUserControl = new SetKeyControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelLoadALLUser = new System.Windows.Forms.Label();
            this.PicLockUserAll = new System.Windows.Forms.PictureBox();
            this.PanlUserListMax = new System.Windows.Forms.Panel();
            this.FlConversationBox = new System.Windows.Forms.FlowLayoutPanel();
            this.PanelScrollBar = new myScrollBar();
            this.panelSeach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).BeginInit();
            this.PlSearchControlBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).BeginInit();
            this.PanelLayout.SuspendLayout();
            this.Panelbottom.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelDeleteExit.SuspendLayout();
            this.panelAdminTO.SuspendLayout();
            this.panelDissolveGroup.SuspendLayout();
            this.panelDeleteTip.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicDeleteTip)).BeginInit();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicLockUserAll)).BeginInit();
            this.PanlUserListMax.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSeach
            // 
            this.panelSeach.Controls.Add(this.PicSearchClose);
            this.panelSeach.Controls.Add(this.PlSearchControlBox);
            this.panelSeach.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeach.Location = new System.Drawing.Point(0, 0);
            this.panelSeach.Margin = new System.Windows.Forms.Padding(0);
            this.panelSeach.Name = "panelSeach";
            this.panelSeach.Size = new System.Drawing.Size(232, 48);
            this.panelSeach.TabIndex = 0;
            // 
            // PicSearchClose
            // 
            this.PicSearchClose.BackColor = System.Drawing.Color.Transparent;
            this.PicSearchClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSearchClose.Location = new System.Drawing.Point(192, 16);
            this.PicSearchClose.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearchClose.Name = "PicSearchClose";
            this.PicSearchClose.Size = new System.Drawing.Size(16, 16);
            this.PicSearchClose.TabIndex = 3;
            this.PicSearchClose.TabStop = false;
            this.PicSearchClose.Visible = false;
            this.PicSearchClose.Click += new System.EventHandler(this.PicSearchClose_Click);
            this.PicSearchClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicSearchClose_MouseDown);
            this.PicSearchClose.MouseEnter += new System.EventHandler(this.PicSearchClose_MouseEnter);
            this.PicSearchClose.MouseLeave += new System.EventHandler(this.PicSearchClose_MouseLeave);
            this.PicSearchClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicSearchClose_MouseUp);
            // 
            // PlSearchControlBox
            // 
            this.PlSearchControlBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PlSearchControlBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(237)))));
            this.PlSearchControlBox.Controls.Add(this.TxtSearch);
            this.PlSearchControlBox.Controls.Add(this.PicSearch_nor);
            this.PlSearchControlBox.Location = new System.Drawing.Point(20, 10);
            this.PlSearchControlBox.Margin = new System.Windows.Forms.Padding(0);
            this.PlSearchControlBox.Name = "PlSearchControlBox";
            this.PlSearchControlBox.Size = new System.Drawing.Size(192, 28);
            this.PlSearchControlBox.TabIndex = 2;
            // 
            // TxtSearch
            // 
            this.TxtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(237)))));
            this.TxtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtSearch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.TxtSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.TxtSearch.Location = new System.Drawing.Point(34, 3);
            this.TxtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.Size = new System.Drawing.Size(138, 19);
            this.TxtSearch.TabIndex = 0;
            this.TxtSearch.Text = "搜索";
            this.TxtSearch.TextChanged += new System.EventHandler(this.TxtSearch_TextChanged);
            this.TxtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtSearch_KeyUp);
            // 
            // PicSearch_nor
            // 
            this.PicSearch_nor.Location = new System.Drawing.Point(10, 8);
            this.PicSearch_nor.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearch_nor.MaximumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.MinimumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.Name = "PicSearch_nor";
            this.PicSearch_nor.Size = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.TabIndex = 0;
            this.PicSearch_nor.TabStop = false;
            // 
            // PanelLayout
            // 
            this.PanelLayout.AutoScroll = true;
            this.PanelLayout.Controls.Add(this.Panelbottom);
            this.PanelLayout.Controls.Add(this.PanlUserListMax);
            this.PanelLayout.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelLayout.Location = new System.Drawing.Point(0, 48);
            this.PanelLayout.Margin = new System.Windows.Forms.Padding(0);
            this.PanelLayout.Name = "PanelLayout";
            this.PanelLayout.Size = new System.Drawing.Size(267, 507);
            this.PanelLayout.TabIndex = 8;
            // 
            // Panelbottom
            // 
            this.Panelbottom.BackColor = System.Drawing.Color.Transparent;
            this.Panelbottom.Controls.Add(this.flowLayoutPanel1);
            this.Panelbottom.Controls.Add(this.SetKeyUserControl);
            this.Panelbottom.Controls.Add(this.panel2);
            this.Panelbottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panelbottom.Location = new System.Drawing.Point(0, 216);
            this.Panelbottom.Margin = new System.Windows.Forms.Padding(0);
            this.Panelbottom.Name = "Panelbottom";
            this.Panelbottom.Size = new System.Drawing.Size(267, 291);
            this.Panelbottom.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panelDeleteExit);
            this.flowLayoutPanel1.Controls.Add(this.panelAdminTO);
            this.flowLayoutPanel1.Controls.Add(this.panelDissolveGroup);
            this.flowLayoutPanel1.Controls.Add(this.panelDeleteTip);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(22, 106);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(190, 246);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // panelDeleteExit
            // 
            this.panelDeleteExit.Controls.Add(this.LabDeleteExit);
            this.panelDeleteExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelDeleteExit.Location = new System.Drawing.Point(0, 15);
            this.panelDeleteExit.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.panelDeleteExit.MaximumSize = new System.Drawing.Size(190, 30);
            this.panelDeleteExit.MinimumSize = new System.Drawing.Size(190, 30);
            this.panelDeleteExit.Name = "panelDeleteExit";
            this.panelDeleteExit.Size = new System.Drawing.Size(190, 30);
            this.panelDeleteExit.TabIndex = 2;
            this.panelDeleteExit.Click += new System.EventHandler(this.panelDeleteExit_Click);
            this.panelDeleteExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDeleteExit_MouseDown);
            this.panelDeleteExit.MouseEnter += new System.EventHandler(this.panelDeleteExit_MouseEnter);
            this.panelDeleteExit.MouseLeave += new System.EventHandler(this.panelDeleteExit_MouseLeave);
            this.panelDeleteExit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDeleteExit_MouseUp);
            // 
            // LabDeleteExit
            // 
            this.LabDeleteExit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabDeleteExit.AutoSize = true;
            this.LabDeleteExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabDeleteExit.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabDeleteExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.LabDeleteExit.Location = new System.Drawing.Point(49, 5);
            this.LabDeleteExit.Name = "LabDeleteExit";
            this.LabDeleteExit.Size = new System.Drawing.Size(79, 20);
            this.LabDeleteExit.TabIndex = 0;
            this.LabDeleteExit.Text = "删除并退出";
            this.LabDeleteExit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabDeleteExit.Click += new System.EventHandler(this.panelDeleteExit_Click);
            this.LabDeleteExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDeleteExit_MouseDown);
            this.LabDeleteExit.MouseEnter += new System.EventHandler(this.panelDeleteExit_MouseEnter);
            this.LabDeleteExit.MouseLeave += new System.EventHandler(this.panelDeleteExit_MouseLeave);
            this.LabDeleteExit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDeleteExit_MouseUp);
            // 
            // panelAdminTO
            // 
            this.panelAdminTO.Controls.Add(this.LabAdminTO);
            this.panelAdminTO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelAdminTO.Location = new System.Drawing.Point(0, 60);
            this.panelAdminTO.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.panelAdminTO.MaximumSize = new System.Drawing.Size(190, 30);
            this.panelAdminTO.MinimumSize = new System.Drawing.Size(190, 30);
            this.panelAdminTO.Name = "panelAdminTO";
            this.panelAdminTO.Size = new System.Drawing.Size(190, 30);
            this.panelAdminTO.TabIndex = 3;
            this.panelAdminTO.Click += new System.EventHandler(this.label1_Click);
            this.panelAdminTO.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelAdminTO_MouseDown);
            this.panelAdminTO.MouseEnter += new System.EventHandler(this.panelAdminTO_MouseEnter);
            this.panelAdminTO.MouseLeave += new System.EventHandler(this.panelAdminTO_MouseLeave);
            this.panelAdminTO.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelAdminTO_MouseUp);
            // 
            // LabAdminTO
            // 
            this.LabAdminTO.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabAdminTO.AutoSize = true;
            this.LabAdminTO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabAdminTO.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabAdminTO.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.LabAdminTO.Location = new System.Drawing.Point(49, 5);
            this.LabAdminTO.Name = "LabAdminTO";
            this.LabAdminTO.Size = new System.Drawing.Size(79, 20);
            this.LabAdminTO.TabIndex = 0;
            this.LabAdminTO.Text = "管理权转让";
            this.LabAdminTO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabAdminTO.Click += new System.EventHandler(this.label1_Click);
            this.LabAdminTO.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelAdminTO_MouseDown);
            this.LabAdminTO.MouseEnter += new System.EventHandler(this.panelAdminTO_MouseEnter);
            this.LabAdminTO.MouseLeave += new System.EventHandler(this.panelAdminTO_MouseLeave);
            this.LabAdminTO.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelAdminTO_MouseUp);
            // 
            // panelDissolveGroup
            // 
            this.panelDissolveGroup.Controls.Add(this.LabDissolveGroup);
            this.panelDissolveGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelDissolveGroup.Location = new System.Drawing.Point(0, 105);
            this.panelDissolveGroup.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.panelDissolveGroup.MaximumSize = new System.Drawing.Size(190, 30);
            this.panelDissolveGroup.MinimumSize = new System.Drawing.Size(190, 30);
            this.panelDissolveGroup.Name = "panelDissolveGroup";
            this.panelDissolveGroup.Size = new System.Drawing.Size(190, 30);
            this.panelDissolveGroup.TabIndex = 4;
            this.panelDissolveGroup.Click += new System.EventHandler(this.label2_Click);
            this.panelDissolveGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDissolveGroup_MouseDown);
            this.panelDissolveGroup.MouseEnter += new System.EventHandler(this.panelDissolveGroup_MouseEnter);
            this.panelDissolveGroup.MouseLeave += new System.EventHandler(this.panelDissolveGroup_MouseLeave);
            this.panelDissolveGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDissolveGroup_MouseUp);
            // 
            // LabDissolveGroup
            // 
            this.LabDissolveGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabDissolveGroup.AutoSize = true;
            this.LabDissolveGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabDissolveGroup.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabDissolveGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.LabDissolveGroup.Location = new System.Drawing.Point(55, 5);
            this.LabDissolveGroup.Name = "LabDissolveGroup";
            this.LabDissolveGroup.Size = new System.Drawing.Size(65, 20);
            this.LabDissolveGroup.TabIndex = 0;
            this.LabDissolveGroup.Text = "解散本群";
            this.LabDissolveGroup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabDissolveGroup.Click += new System.EventHandler(this.label2_Click);
            this.LabDissolveGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDissolveGroup_MouseDown);
            this.LabDissolveGroup.MouseEnter += new System.EventHandler(this.panelDissolveGroup_MouseEnter);
            this.LabDissolveGroup.MouseLeave += new System.EventHandler(this.panelDissolveGroup_MouseLeave);
            this.LabDissolveGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDissolveGroup_MouseUp);
            // 
            // panelDeleteTip
            // 
            this.panelDeleteTip.Controls.Add(this.LabTipText);
            this.panelDeleteTip.Controls.Add(this.panel5);
            this.panelDeleteTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDeleteTip.Location = new System.Drawing.Point(0, 135);
            this.panelDeleteTip.Margin = new System.Windows.Forms.Padding(0);
            this.panelDeleteTip.Name = "panelDeleteTip";
            this.panelDeleteTip.Size = new System.Drawing.Size(190, 73);
            this.panelDeleteTip.TabIndex = 5;
            this.panelDeleteTip.Visible = false;
            // 
            // LabTipText
            // 
            this.LabTipText.AutoSize = true;
            this.LabTipText.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabTipText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(120)))), ((int)(((byte)(133)))));
            this.LabTipText.Location = new System.Drawing.Point(39, 38);
            this.LabTipText.Name = "LabTipText";
            this.LabTipText.Size = new System.Drawing.Size(116, 17);
            this.LabTipText.TabIndex = 2;
            this.LabTipText.Text = "可以先进行群组转让";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.LabTipTitle);
            this.panel5.Controls.Add(this.PicDeleteTip);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(190, 35);
            this.panel5.TabIndex = 0;
            // 
            // LabTipTitle
            // 
            this.LabTipTitle.AutoSize = true;
            this.LabTipTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabTipTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(120)))), ((int)(((byte)(133)))));
            this.LabTipTitle.Location = new System.Drawing.Point(63, 15);
            this.LabTipTitle.Name = "LabTipTitle";
            this.LabTipTitle.Size = new System.Drawing.Size(80, 17);
            this.LabTipTitle.TabIndex = 1;
            this.LabTipTitle.Text = "群组不能退群";
            // 
            // PicDeleteTip
            // 
            this.PicDeleteTip.Location = new System.Drawing.Point(49, 15);
            this.PicDeleteTip.Margin = new System.Windows.Forms.Padding(0);
            this.PicDeleteTip.MaximumSize = new System.Drawing.Size(12, 16);
            this.PicDeleteTip.MinimumSize = new System.Drawing.Size(12, 16);
            this.PicDeleteTip.Name = "PicDeleteTip";
            this.PicDeleteTip.Size = new System.Drawing.Size(12, 16);
            this.PicDeleteTip.TabIndex = 0;
            this.PicDeleteTip.TabStop = false;
            // 
            // SetKeyUserControl
            // 
            this.SetKeyUserControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.SetKeyUserControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.SetKeyUserControl.Location = new System.Drawing.Point(0, 28);
            this.SetKeyUserControl.Margin = new System.Windows.Forms.Padding(0);
            this.SetKeyUserControl.MaximumSize = new System.Drawing.Size(233, 75);
            this.SetKeyUserControl.MinimumSize = new System.Drawing.Size(233, 75);
            this.SetKeyUserControl.Name = "SetKeyUserControl";
            this.SetKeyUserControl.Size = new System.Drawing.Size(233, 75);
            this.SetKeyUserControl.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.flowLayoutPanel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(267, 28);
            this.panel2.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.labelLoadALLUser);
            this.flowLayoutPanel2.Controls.Add(this.PicLockUserAll);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(56, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(166, 28);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // labelLoadALLUser
            // 
            this.labelLoadALLUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLoadALLUser.AutoSize = true;
            this.labelLoadALLUser.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelLoadALLUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.labelLoadALLUser.Location = new System.Drawing.Point(0, 4);
            this.labelLoadALLUser.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.labelLoadALLUser.Name = "labelLoadALLUser";
            this.labelLoadALLUser.Size = new System.Drawing.Size(92, 17);
            this.labelLoadALLUser.TabIndex = 0;
            this.labelLoadALLUser.Text = "查看更多群成员";
            this.labelLoadALLUser.Click += new System.EventHandler(this.labelLoadALLUser_Click);
            this.labelLoadALLUser.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicLockUserAll_MouseDown);
            this.labelLoadALLUser.MouseEnter += new System.EventHandler(this.labelLoadALLUser_MouseEnter);
            this.labelLoadALLUser.MouseLeave += new System.EventHandler(this.labelLoadALLUser_MouseLeave);
            this.labelLoadALLUser.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicLockUserAll_MouseUp);
            // 
            // PicLockUserAll
            // 
            this.PicLockUserAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PicLockUserAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicLockUserAll.Location = new System.Drawing.Point(92, 0);
            this.PicLockUserAll.Margin = new System.Windows.Forms.Padding(0);
            this.PicLockUserAll.Name = "PicLockUserAll";
            this.PicLockUserAll.Size = new System.Drawing.Size(24, 24);
            this.PicLockUserAll.TabIndex = 1;
            this.PicLockUserAll.TabStop = false;
            this.PicLockUserAll.Click += new System.EventHandler(this.labelLoadALLUser_Click);
            this.PicLockUserAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicLockUserAll_MouseDown);
            this.PicLockUserAll.MouseEnter += new System.EventHandler(this.labelLoadALLUser_MouseEnter);
            this.PicLockUserAll.MouseLeave += new System.EventHandler(this.labelLoadALLUser_MouseLeave);
            this.PicLockUserAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicLockUserAll_MouseUp);
            // 
            // PanlUserListMax
            // 
            this.PanlUserListMax.Controls.Add(this.FlConversationBox);
            this.PanlUserListMax.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanlUserListMax.Location = new System.Drawing.Point(0, 0);
            this.PanlUserListMax.Margin = new System.Windows.Forms.Padding(0);
            this.PanlUserListMax.Name = "PanlUserListMax";
            this.PanlUserListMax.Size = new System.Drawing.Size(267, 216);
            this.PanlUserListMax.TabIndex = 0;
            // 
            // FlConversationBox
            // 
            this.FlConversationBox.BackColor = System.Drawing.Color.Transparent;
            this.FlConversationBox.Location = new System.Drawing.Point(12, 0);
            this.FlConversationBox.Margin = new System.Windows.Forms.Padding(0);
            this.FlConversationBox.Name = "FlConversationBox";
            this.FlConversationBox.Size = new System.Drawing.Size(210, 216);
            this.FlConversationBox.TabIndex = 1;
            this.FlConversationBox.SizeChanged += new System.EventHandler(this.FlConversationBox_SizeChanged);
            // 
            // PanelScrollBar
            // 
            this.PanelScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelScrollBar.BottomColor = System.Drawing.Color.Transparent;
            this.PanelScrollBar.CausesValidation = false;
            this.PanelScrollBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PanelScrollBar.Location = new System.Drawing.Point(224, 53);
            this.PanelScrollBar.Margin = new System.Windows.Forms.Padding(0);
            this.PanelScrollBar.MouseDownSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.PanelScrollBar.MouseOverSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(205)))), ((int)(((byte)(223)))));
            this.PanelScrollBar.Name = "PanelScrollBar";
            this.PanelScrollBar.Size = new System.Drawing.Size(9, 502);
            this.PanelScrollBar.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.PanelScrollBar.SliderHeight = 100;
            this.PanelScrollBar.SliderWidthPercent = 0.8D;
            this.PanelScrollBar.SmallChange = 1;
            this.PanelScrollBar.TabIndex = 7;
            this.PanelScrollBar.TabStop = false;
            this.PanelScrollBar.Value = 0;
            this.PanelScrollBar.Visible = false;
            // 
            // RightGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.PanelScrollBar);
            this.Controls.Add(this.PanelLayout);
            this.Controls.Add(this.panelSeach);
            this.Name = "RightGroup";
            this.Size = new System.Drawing.Size(232, 555);
            this.Load += new System.EventHandler(this.RightGroup_Load);
            this.SizeChanged += new System.EventHandler(this.RightGroup_SizeChanged);
            this.panelSeach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).EndInit();
            this.PlSearchControlBox.ResumeLayout(false);
            this.PlSearchControlBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).EndInit();
            this.PanelLayout.ResumeLayout(false);
            this.Panelbottom.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelDeleteExit.ResumeLayout(false);
            this.panelDeleteExit.PerformLayout();
            this.panelAdminTO.ResumeLayout(false);
            this.panelAdminTO.PerformLayout();
            this.panelDissolveGroup.ResumeLayout(false);
            this.panelDissolveGroup.PerformLayout();
            this.panelDeleteTip.ResumeLayout(false);
            this.panelDeleteTip.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicDeleteTip)).EndInit();
            this.panel2.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicLockUserAll)).EndInit();
            this.PanlUserListMax.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
