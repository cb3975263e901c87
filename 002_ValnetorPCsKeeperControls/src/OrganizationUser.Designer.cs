namespace Valnetor.PCsKeeper.Controls
{
    partial class OrganizationUser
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
            this.PicUserHeadr = new System.Windows.Forms.PictureBox();
            this.PicUserSelect = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.LabUserName = new System.Windows.Forms.Label();
            this.labelPost = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PicUserHeadr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicUserSelect)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicUserHeadr
            // 
            this.PicUserHeadr.Image = global::Valnetor.PCsKeeper.Controls.Properties.Resources.LeftImg;
            this.PicUserHeadr.Location = new System.Drawing.Point(40, 6);
            this.PicUserHeadr.Margin = new System.Windows.Forms.Padding(0);
            this.PicUserHeadr.MaximumSize = new System.Drawing.Size(30, 30);
            this.PicUserHeadr.MinimumSize = new System.Drawing.Size(30, 30);
            this.PicUserHeadr.Name = "PicUserHeadr";
            this.PicUserHeadr.Size = new System.Drawing.Size(30, 30);
            this.PicUserHeadr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PicUserHeadr.TabIndex = 1;
            this.PicUserHeadr.TabStop = false;
            this.PicUserHeadr.Click += new System.EventHandler(this.PicUserHeadr_Click);
            this.PicUserHeadr.Paint += new System.Windows.Forms.PaintEventHandler(this.PicUserHeadr_Paint);
            this.PicUserHeadr.MouseEnter += new System.EventHandler(this.OrganizationUser_MouseEnter);
            this.PicUserHeadr.MouseLeave += new System.EventHandler(this.OrganizationUser_MouseLeave);
            // 
            // PicUserSelect
            // 
            this.PicUserSelect.Location = new System.Drawing.Point(12, 11);
            this.PicUserSelect.Margin = new System.Windows.Forms.Padding(0);
            this.PicUserSelect.MaximumSize = new System.Drawing.Size(18, 18);
            this.PicUserSelect.MinimumSize = new System.Drawing.Size(18, 18);
            this.PicUserSelect.Name = "PicUserSelect";
            this.PicUserSelect.Size = new System.Drawing.Size(18, 18);
            this.PicUserSelect.TabIndex = 0;
            this.PicUserSelect.TabStop = false;
            this.PicUserSelect.Click += new System.EventHandler(this.PicUserHeadr_Click);
            this.PicUserSelect.MouseEnter += new System.EventHandler(this.OrganizationUser_MouseEnter);
            this.PicUserSelect.MouseLeave += new System.EventHandler(this.OrganizationUser_MouseLeave);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.LabUserName);
            this.flowLayoutPanel1.Controls.Add(this.labelPost);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(80, 5);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.MaximumSize = new System.Drawing.Size(200, 35);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(200, 35);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 35);
            this.flowLayoutPanel1.TabIndex = 2;
            this.flowLayoutPanel1.Click += new System.EventHandler(this.PicUserHeadr_Click);
            this.flowLayoutPanel1.MouseEnter += new System.EventHandler(this.OrganizationUser_MouseEnter);
            this.flowLayoutPanel1.MouseLeave += new System.EventHandler(this.OrganizationUser_MouseLeave);
            // 
            // LabUserName
            // 
            this.LabUserName.AutoSize = true;
            this.LabUserName.BackColor = System.Drawing.Color.Transparent;
            this.LabUserName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabUserName.Location = new System.Drawing.Point(0, 7);
            this.LabUserName.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.LabUserName.Name = "LabUserName";
            this.LabUserName.Size = new System.Drawing.Size(65, 20);
            this.LabUserName.TabIndex = 0;
            this.LabUserName.Text = "用户呢称";
            this.LabUserName.Click += new System.EventHandler(this.PicUserHeadr_Click);
            this.LabUserName.MouseEnter += new System.EventHandler(this.OrganizationUser_MouseEnter);
            this.LabUserName.MouseLeave += new System.EventHandler(this.OrganizationUser_MouseLeave);
            // 
            // labelPost
            // 
            this.labelPost.AutoSize = true;
            this.labelPost.BackColor = System.Drawing.Color.Transparent;
            this.labelPost.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelPost.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labelPost.Location = new System.Drawing.Point(65, 9);
            this.labelPost.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.labelPost.Name = "labelPost";
            this.labelPost.Size = new System.Drawing.Size(44, 17);
            this.labelPost.TabIndex = 1;
            this.labelPost.Text = "总经理";
            this.labelPost.Click += new System.EventHandler(this.PicUserHeadr_Click);
            this.labelPost.MouseEnter += new System.EventHandler(this.OrganizationUser_MouseEnter);
            this.labelPost.MouseLeave += new System.EventHandler(this.OrganizationUser_MouseLeave);
            // 
            // OrganizationUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.PicUserHeadr);
            this.Controls.Add(this.PicUserSelect);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(280, 40);
            this.MinimumSize = new System.Drawing.Size(280, 40);
            this.Name = "OrganizationUser";
            this.Size = new System.Drawing.Size(280, 40);
            this.Load += new System.EventHandler(this.OrganizationUser_Load);
            this.Click += new System.EventHandler(this.PicUserHeadr_Click);
            this.MouseEnter += new System.EventHandler(this.OrganizationUser_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.OrganizationUser_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.PicUserHeadr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicUserSelect)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox PicUserSelect;
        private System.Windows.Forms.PictureBox PicUserHeadr;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label LabUserName;
        private System.Windows.Forms.Label labelPost;
    }
}
