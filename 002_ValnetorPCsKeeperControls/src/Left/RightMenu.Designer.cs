namespace Valnetor.PCsKeeper.Controls.Left
{
    partial class RightMenu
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
            this.FlBox = new System.Windows.Forms.FlowLayoutPanel();
            this.panelTOP = new System.Windows.Forms.Panel();
            this.labelTOP = new System.Windows.Forms.Label();
            this.panelDisturb = new System.Windows.Forms.Panel();
            this.labelDisturb = new System.Windows.Forms.Label();
            this.panelDelete = new System.Windows.Forms.Panel();
            this.labelDelete = new System.Windows.Forms.Label();
            this.FlBox.SuspendLayout();
            this.panelTOP.SuspendLayout();
            this.panelDisturb.SuspendLayout();
            this.panelDelete.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlBox
            // 
            this.FlBox.Controls.Add(this.panelTOP);
            this.FlBox.Controls.Add(this.panelDisturb);
            this.FlBox.Controls.Add(this.panelDelete);
            this.FlBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlBox.Location = new System.Drawing.Point(0, 0);
            this.FlBox.Margin = new System.Windows.Forms.Padding(0);
            this.FlBox.Name = "FlBox";
            this.FlBox.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.FlBox.Size = new System.Drawing.Size(106, 114);
            this.FlBox.TabIndex = 0;
            // 
            // panelTOP
            // 
            this.panelTOP.Controls.Add(this.labelTOP);
            this.panelTOP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelTOP.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTOP.Location = new System.Drawing.Point(0, 3);
            this.panelTOP.Margin = new System.Windows.Forms.Padding(0);
            this.panelTOP.Name = "panelTOP";
            this.panelTOP.Size = new System.Drawing.Size(106, 36);
            this.panelTOP.TabIndex = 0;
            this.panelTOP.Click += new System.EventHandler(this.panelTOP_Click);
            this.panelTOP.MouseEnter += new System.EventHandler(this.panelTOP_MouseEnter);
            this.panelTOP.MouseLeave += new System.EventHandler(this.panelTOP_MouseLeave);
            // 
            // labelTOP
            // 
            this.labelTOP.AutoSize = true;
            this.labelTOP.BackColor = System.Drawing.Color.Transparent;
            this.labelTOP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelTOP.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelTOP.Location = new System.Drawing.Point(20, 9);
            this.labelTOP.Name = "labelTOP";
            this.labelTOP.Size = new System.Drawing.Size(61, 19);
            this.labelTOP.TabIndex = 0;
            this.labelTOP.Text = "消息置项";
            this.labelTOP.Click += new System.EventHandler(this.panelTOP_Click);
            this.labelTOP.MouseEnter += new System.EventHandler(this.panelTOP_MouseEnter);
            this.labelTOP.MouseLeave += new System.EventHandler(this.panelTOP_MouseLeave);
            // 
            // panelDisturb
            // 
            this.panelDisturb.Controls.Add(this.labelDisturb);
            this.panelDisturb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelDisturb.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDisturb.Location = new System.Drawing.Point(0, 39);
            this.panelDisturb.Margin = new System.Windows.Forms.Padding(0);
            this.panelDisturb.Name = "panelDisturb";
            this.panelDisturb.Size = new System.Drawing.Size(106, 36);
            this.panelDisturb.TabIndex = 1;
            this.panelDisturb.Click += new System.EventHandler(this.panelDisturb_Click);
            this.panelDisturb.MouseEnter += new System.EventHandler(this.panelDisturb_MouseEnter);
            this.panelDisturb.MouseLeave += new System.EventHandler(this.labelDisturb_MouseLeave);
            // 
            // labelDisturb
            // 
            this.labelDisturb.AutoSize = true;
            this.labelDisturb.BackColor = System.Drawing.Color.Transparent;
            this.labelDisturb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDisturb.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelDisturb.Location = new System.Drawing.Point(20, 9);
            this.labelDisturb.Name = "labelDisturb";
            this.labelDisturb.Size = new System.Drawing.Size(74, 19);
            this.labelDisturb.TabIndex = 0;
            this.labelDisturb.Text = "消息免打扰";
            this.labelDisturb.Click += new System.EventHandler(this.panelDisturb_Click);
            this.labelDisturb.MouseEnter += new System.EventHandler(this.panelDisturb_MouseEnter);
            this.labelDisturb.MouseLeave += new System.EventHandler(this.labelDisturb_MouseLeave);
            // 
            // panelDelete
            // 
            this.panelDelete.Controls.Add(this.labelDelete);
            this.panelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelDelete.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDelete.Location = new System.Drawing.Point(0, 75);
            this.panelDelete.Margin = new System.Windows.Forms.Padding(0);
            this.panelDelete.Name = "panelDelete";
            this.panelDelete.Size = new System.Drawing.Size(106, 36);
            this.panelDelete.TabIndex = 2;
            this.panelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            this.panelDelete.MouseEnter += new System.EventHandler(this.labelDelete_MouseEnter);
            this.panelDelete.MouseLeave += new System.EventHandler(this.labelDelete_MouseLeave);
            // 
            // labelDelete
            // 
            this.labelDelete.AutoSize = true;
            this.labelDelete.BackColor = System.Drawing.Color.Transparent;
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelDelete.Location = new System.Drawing.Point(20, 9);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(61, 19);
            this.labelDelete.TabIndex = 0;
            this.labelDelete.Text = "删除会话";
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            this.labelDelete.MouseEnter += new System.EventHandler(this.labelDelete_MouseEnter);
            this.labelDelete.MouseLeave += new System.EventHandler(this.labelDelete_MouseLeave);
            // 
            // RightMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(106, 114);
            this.ControlBox = false;
            this.Controls.Add(this.FlBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RightMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RightMenu";
            this.Load += new System.EventHandler(this.RightMenu_Load);
            this.SizeChanged += new System.EventHandler(this.RightMenu_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RightMenu_Paint);
            this.FlBox.ResumeLayout(false);
            this.panelTOP.ResumeLayout(false);
            this.panelTOP.PerformLayout();
            this.panelDisturb.ResumeLayout(false);
            this.panelDisturb.PerformLayout();
            this.panelDelete.ResumeLayout(false);
            this.panelDelete.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel FlBox;
        private System.Windows.Forms.Panel panelTOP;
        private System.Windows.Forms.Label labelTOP;
        private System.Windows.Forms.Panel panelDisturb;
        private System.Windows.Forms.Label labelDisturb;
        private System.Windows.Forms.Panel panelDelete;
        private System.Windows.Forms.Label labelDelete;
    }
}
