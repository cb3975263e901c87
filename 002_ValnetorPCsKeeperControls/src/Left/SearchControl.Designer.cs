namespace Valnetor.PCsKeeper.Controls.Left
{
    partial class SearchControl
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
            this.PlSearchControlBox = new System.Windows.Forms.Panel();
            this.TxtSearch = new System.Windows.Forms.TextBox();
            this.PicSearch_nor = new System.Windows.Forms.PictureBox();
            this.PicAdd = new System.Windows.Forms.PictureBox();
            this.PicSearchClose = new System.Windows.Forms.PictureBox();
            this.PlSearchControlBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).BeginInit();
            this.SuspendLayout();
            // 
            // PlSearchControlBox
            // 
            this.PlSearchControlBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PlSearchControlBox.BackColor = System.Drawing.Color.FromArgb(217, 223, 237);
            this.PlSearchControlBox.Controls.Add(this.TxtSearch);
            this.PlSearchControlBox.Controls.Add(this.PicSearch_nor);
            this.PlSearchControlBox.Location = new System.Drawing.Point(10, 10);
            this.PlSearchControlBox.Margin = new System.Windows.Forms.Padding(0);
            this.PlSearchControlBox.Name = "PlSearchControlBox";
            this.PlSearchControlBox.Size = new System.Drawing.Size(228, 28);
            this.PlSearchControlBox.TabIndex = 0;
            // 
            // TxtSearch
            // 
            this.TxtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSearch.BackColor = System.Drawing.Color.FromArgb(217, 223, 237);
            this.TxtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtSearch.Enabled = false;
            this.TxtSearch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.TxtSearch.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.TxtSearch.Location = new System.Drawing.Point(34, 3);
            this.TxtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.Size = new System.Drawing.Size(160, 19);
            this.TxtSearch.TabIndex = 0;
            this.TxtSearch.Text = "搜索";
            this.TxtSearch.TextChanged += new System.EventHandler(this.TxtSearch_TextChanged);
            this.TxtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtSearch_KeyDown);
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
            // PicAdd
            // 
            this.PicAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicAdd.Enabled = false;
            this.PicAdd.Location = new System.Drawing.Point(236, 3);
            this.PicAdd.Margin = new System.Windows.Forms.Padding(0);
            this.PicAdd.Name = "PicAdd";
            this.PicAdd.Size = new System.Drawing.Size(42, 42);
            this.PicAdd.TabIndex = 1;
            this.PicAdd.TabStop = false;
            this.PicAdd.Click += new System.EventHandler(this.PicAdd_Click);
            this.PicAdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicAdd_MouseDown);
            this.PicAdd.MouseLeave += new System.EventHandler(this.PicAdd_MouseLeave);
            this.PicAdd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicAdd_MouseMove);
            this.PicAdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicAdd_MouseUp);
            // 
            // PicSearchClose
            // 
            this.PicSearchClose.BackColor = System.Drawing.Color.Transparent;
            this.PicSearchClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSearchClose.Location = new System.Drawing.Point(210, 16);
            this.PicSearchClose.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearchClose.Name = "PicSearchClose";
            this.PicSearchClose.Size = new System.Drawing.Size(16, 16);
            this.PicSearchClose.TabIndex = 1;
            this.PicSearchClose.TabStop = false;
            this.PicSearchClose.Click += new System.EventHandler(this.PicSearchClose_Click);
            this.PicSearchClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicSearchClose_MouseDown);
            this.PicSearchClose.MouseEnter += new System.EventHandler(this.PicSearchClose_MouseEnter);
            this.PicSearchClose.MouseLeave += new System.EventHandler(this.PicSearchClose_MouseLeave);
            this.PicSearchClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicSearchClose_MouseUp);
            // 
            // SearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(235, 238, 245);
            this.Controls.Add(this.PicSearchClose);
            this.Controls.Add(this.PicAdd);
            this.Controls.Add(this.PlSearchControlBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SearchControl";
            this.Size = new System.Drawing.Size(280, 48);
            this.Load += new System.EventHandler(this.SearchControl_Load);
            this.Move += new System.EventHandler(this.SearchControl_Move);
            this.PlSearchControlBox.ResumeLayout(false);
            this.PlSearchControlBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel PlSearchControlBox;
        private System.Windows.Forms.PictureBox PicSearch_nor;
        private System.Windows.Forms.TextBox TxtSearch;
        private System.Windows.Forms.PictureBox PicAdd;
        private System.Windows.Forms.PictureBox PicSearchClose;
    }
}
