namespace Valnetor.PCsKeeper.Controls
{
    partial class Top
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

        private void InitializeComponent()
        {
            this.pnlControl = new System.Windows.Forms.Panel();
            this.panelTopBox = new System.Windows.Forms.Panel();
            this.FlTopBox = new System.Windows.Forms.FlowLayoutPanel();
            this.PicTip = new System.Windows.Forms.PictureBox();
            this.labelTip = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PicLess = new System.Windows.Forms.PictureBox();
            this.PicSmall = new System.Windows.Forms.PictureBox();
            this.PicClose = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LabTitle = new System.Windows.Forms.Label();
            this.pnlControl.SuspendLayout();
            this.panelTopBox.SuspendLayout();
            this.FlTopBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicTip)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicLess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicClose)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControl
            // 
            this.pnlControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlControl.BackColor = System.Drawing.Color.FromArgb(54, 57, 64);
            this.pnlControl.Controls.Add(this.panelTopBox);
            this.pnlControl.Controls.Add(this.panel2);
            this.pnlControl.Controls.Add(this.panel1);
            this.pnlControl.Location = new System.Drawing.Point(0, 0);
            this.pnlControl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(764, 42);
            this.pnlControl.TabIndex = 10;
            this.pnlControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // panelTopBox
            // 
            this.panelTopBox.Controls.Add(this.FlTopBox);
            this.panelTopBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopBox.Location = new System.Drawing.Point(150, 0);
            this.panelTopBox.Name = "panelTopBox";
            this.panelTopBox.Size = new System.Drawing.Size(464, 42);
            this.panelTopBox.TabIndex = 19;
            this.panelTopBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // FlTopBox
            // 
            this.FlTopBox.AutoSize = true;
            this.FlTopBox.BackColor = System.Drawing.Color.Transparent;
            this.FlTopBox.Controls.Add(this.PicTip);
            this.FlTopBox.Controls.Add(this.labelTip);
            this.FlTopBox.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.FlTopBox.Location = new System.Drawing.Point(178, 0);
            this.FlTopBox.Margin = new System.Windows.Forms.Padding(0);
            this.FlTopBox.Name = "FlTopBox";
            this.FlTopBox.Size = new System.Drawing.Size(107, 46);
            this.FlTopBox.TabIndex = 0;
            this.FlTopBox.Visible = false;
            this.FlTopBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // PicTip
            // 
            this.PicTip.BackColor = System.Drawing.Color.Transparent;
            this.PicTip.Location = new System.Drawing.Point(0, 14);
            this.PicTip.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.PicTip.Name = "PicTip";
            this.PicTip.Size = new System.Drawing.Size(20, 18);
            this.PicTip.TabIndex = 0;
            this.PicTip.TabStop = false;
            this.PicTip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // labelTip
            // 
            this.labelTip.AutoSize = true;
            this.labelTip.BackColor = System.Drawing.Color.Transparent;
            this.labelTip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelTip.ForeColor = System.Drawing.Color.FromArgb(255, 99, 91);
            this.labelTip.Location = new System.Drawing.Point(30, 15);
            this.labelTip.Margin = new System.Windows.Forms.Padding(10, 15, 0, 0);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(0, 17);
            this.labelTip.TabIndex = 1;
            this.labelTip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.PicLess);
            this.panel2.Controls.Add(this.PicSmall);
            this.panel2.Controls.Add(this.PicClose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(614, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.MaximumSize = new System.Drawing.Size(150, 42);
            this.panel2.MinimumSize = new System.Drawing.Size(150, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(150, 42);
            this.panel2.TabIndex = 18;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // PicLess
            // 
            this.PicLess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PicLess.BackColor = System.Drawing.Color.Transparent;
            this.PicLess.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicLess.Location = new System.Drawing.Point(67, 12);
            this.PicLess.Margin = new System.Windows.Forms.Padding(0);
            this.PicLess.MaximumSize = new System.Drawing.Size(18, 18);
            this.PicLess.MinimumSize = new System.Drawing.Size(18, 18);
            this.PicLess.Name = "PicLess";
            this.PicLess.Size = new System.Drawing.Size(18, 18);
            this.PicLess.TabIndex = 19;
            this.PicLess.TabStop = false;
            this.PicLess.Click += new System.EventHandler(this.PicLess_Click);
            this.PicLess.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicLess_MouseDown);
            this.PicLess.MouseEnter += new System.EventHandler(this.PicLess_MouseEnter);
            this.PicLess.MouseLeave += new System.EventHandler(this.PicLess_MouseLeave);
            this.PicLess.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicLess_MouseUp);
            // 
            // PicSmall
            // 
            this.PicSmall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PicSmall.BackColor = System.Drawing.Color.Transparent;
            this.PicSmall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSmall.Location = new System.Drawing.Point(95, 12);
            this.PicSmall.Margin = new System.Windows.Forms.Padding(0);
            this.PicSmall.MaximumSize = new System.Drawing.Size(18, 18);
            this.PicSmall.MinimumSize = new System.Drawing.Size(18, 18);
            this.PicSmall.Name = "PicSmall";
            this.PicSmall.Size = new System.Drawing.Size(18, 18);
            this.PicSmall.TabIndex = 18;
            this.PicSmall.TabStop = false;
            this.PicSmall.Click += new System.EventHandler(this.PicSmall_Click);
            this.PicSmall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicSmall_MouseDown);
            this.PicSmall.MouseEnter += new System.EventHandler(this.PicSmall_MouseEnter);
            this.PicSmall.MouseLeave += new System.EventHandler(this.PicSmall_MouseLeave);
            this.PicSmall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicSmall_MouseUp);
            // 
            // PicClose
            // 
            this.PicClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PicClose.BackColor = System.Drawing.Color.Transparent;
            this.PicClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicClose.Location = new System.Drawing.Point(123, 12);
            this.PicClose.Margin = new System.Windows.Forms.Padding(0);
            this.PicClose.MaximumSize = new System.Drawing.Size(18, 18);
            this.PicClose.MinimumSize = new System.Drawing.Size(18, 18);
            this.PicClose.Name = "PicClose";
            this.PicClose.Size = new System.Drawing.Size(18, 18);
            this.PicClose.TabIndex = 17;
            this.PicClose.TabStop = false;
            this.PicClose.Click += new System.EventHandler(this.PicClose_Click);
            this.PicClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicClose_MouseDown);
            this.PicClose.MouseEnter += new System.EventHandler(this.PicClose_MouseEnter);
            this.PicClose.MouseLeave += new System.EventHandler(this.PicClose_MouseLeave);
            this.PicClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicClose_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LabTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.MaximumSize = new System.Drawing.Size(150, 42);
            this.panel1.MinimumSize = new System.Drawing.Size(150, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 42);
            this.panel1.TabIndex = 17;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // LabTitle
            // 
            this.LabTitle.AutoSize = true;
            this.LabTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabTitle.ForeColor = System.Drawing.Color.FromArgb(27, 229, 24);
            this.LabTitle.Location = new System.Drawing.Point(12, 9);
            this.LabTitle.Name = "LabTitle";
            this.LabTitle.Size = new System.Drawing.Size(39, 24);
            this.LabTitle.TabIndex = 12;
            this.LabTitle.Text = "K信";
            this.LabTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // Top
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(54, 57, 64);
            this.Controls.Add(this.pnlControl);
            this.Name = "Top";
            this.Size = new System.Drawing.Size(764, 46);
            this.Load += new System.EventHandler(this.Top_Load);
            this.SizeChanged += new System.EventHandler(this.Top_SizeChanged);
            this.pnlControl.ResumeLayout(false);
            this.panelTopBox.ResumeLayout(false);
            this.panelTopBox.PerformLayout();
            this.FlTopBox.ResumeLayout(false);
            this.FlTopBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicTip)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicLess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicClose)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LabTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox PicLess;
        private System.Windows.Forms.PictureBox PicSmall;
        private System.Windows.Forms.PictureBox PicClose;
        private System.Windows.Forms.Panel panelTopBox;
        private System.Windows.Forms.FlowLayoutPanel FlTopBox;
        private System.Windows.Forms.PictureBox PicTip;
        private System.Windows.Forms.Label labelTip;
    }
}
