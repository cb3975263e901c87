namespace Valnetor.PCsKeeper.Controls.Search
{
    partial class SearchContactControl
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
            this.UserPicPicture = new System.Windows.Forms.PictureBox();
            this.labelLight1 = new Valnetor.PCsKeeper.Controls.Search.LabelLight();
            ((System.ComponentModel.ISupportInitialize)(this.UserPicPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // UserPicPicture
            // 
            this.UserPicPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UserPicPicture.Location = new System.Drawing.Point(9, 12);
            this.UserPicPicture.Name = "UserPicPicture";
            this.UserPicPicture.Size = new System.Drawing.Size(42, 42);
            this.UserPicPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UserPicPicture.TabIndex = 0;
            this.UserPicPicture.TabStop = false;
            this.UserPicPicture.Click += new System.EventHandler(this.SearchContactControl_Click);
            this.UserPicPicture.MouseEnter += new System.EventHandler(this.SearchContactControl_MouseEnter);
            this.UserPicPicture.MouseLeave += new System.EventHandler(this.SearchContactControl_MouseLeave);
            // 
            // labelLight1
            // 
            this.labelLight1.ControlBackColor = null;
            this.labelLight1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLight1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelLight1.KeyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelLight1.Keyword = null;
            this.labelLight1.Location = new System.Drawing.Point(56, 22);
            this.labelLight1.Margin = new System.Windows.Forms.Padding(0);
            this.labelLight1.Name = "labelLight1";
            this.labelLight1.ShowText = null;
            this.labelLight1.Size = new System.Drawing.Size(216, 21);
            this.labelLight1.TabIndex = 1;
            this.labelLight1.TextFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelLight1.Click += new System.EventHandler(this.SearchContactControl_Click);
            this.labelLight1.MouseEnter += new System.EventHandler(this.SearchContactControl_MouseEnter);
            this.labelLight1.MouseLeave += new System.EventHandler(this.SearchContactControl_MouseLeave);
            // 
            // SearchContactControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.Controls.Add(this.labelLight1);
            this.Controls.Add(this.UserPicPicture);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "SearchContactControl";
            this.Size = new System.Drawing.Size(280, 64);
            this.Click += new System.EventHandler(this.SearchContactControl_Click);
            this.MouseEnter += new System.EventHandler(this.SearchContactControl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.SearchContactControl_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.UserPicPicture)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox UserPicPicture;
        private LabelLight labelLight1;
    }
}
