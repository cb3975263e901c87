namespace Valnetor.PCsKeeper.Controls.Search
{
    partial class LabelLight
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
            this.SuspendLayout();
            // 
            // LabelLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LabelLight";
            this.Size = new System.Drawing.Size(280, 25);
            this.Load += new System.EventHandler(this.LabelLight_Load);
            this.ResumeLayout(false);
        }
    }
}
