namespace Valnetor.PCsKeeper.Controls.Left
{
    partial class SearchPanelControl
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

        private void InitializeComponent()
        {
            this.searchContainerControl3 = new Valnetor.PCsKeeper.Controls.Search.SearchContainerControl();
            this.searchContainerControl2 = new Valnetor.PCsKeeper.Controls.Search.SearchContainerControl();
            this.searchContainerControl1 = new Valnetor.PCsKeeper.Controls.Search.SearchContainerControl();
            this.searchContainerControl4 = new Valnetor.PCsKeeper.Controls.Search.SearchContainerControl();
            this.SuspendLayout();
            // 
            // searchContainerControl3
            // 
            this.searchContainerControl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(226)))), ((int)(((byte)(239)))));
            this.searchContainerControl3.Keyword = null;
            this.searchContainerControl3.Location = new System.Drawing.Point(0, 400);
            this.searchContainerControl3.Name = "searchContainerControl3";
            this.searchContainerControl3.Size = new System.Drawing.Size(280, 200);
            this.searchContainerControl3.TabIndex = 2;
            // 
            // searchContainerControl2
            // 
            this.searchContainerControl2.AutoSize = true;
            this.searchContainerControl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(226)))), ((int)(((byte)(239)))));
            this.searchContainerControl2.Keyword = null;
            this.searchContainerControl2.Location = new System.Drawing.Point(0, 200);
            this.searchContainerControl2.Name = "searchContainerControl2";
            this.searchContainerControl2.Size = new System.Drawing.Size(280, 200);
            this.searchContainerControl2.TabIndex = 1;
            // 
            // searchContainerControl1
            // 
            this.searchContainerControl1.AutoSize = true;
            this.searchContainerControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(226)))), ((int)(((byte)(239)))));
            this.searchContainerControl1.Keyword = null;
            this.searchContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.searchContainerControl1.Name = "searchContainerControl1";
            this.searchContainerControl1.Size = new System.Drawing.Size(280, 200);
            this.searchContainerControl1.TabIndex = 0;
            // 
            // searchContainerControl4
            // 
            this.searchContainerControl4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(226)))), ((int)(((byte)(239)))));
            this.searchContainerControl4.Keyword = null;
            this.searchContainerControl4.Location = new System.Drawing.Point(0, 600);
            this.searchContainerControl4.Name = "searchContainerControl4";
            this.searchContainerControl4.Size = new System.Drawing.Size(280, 200);
            this.searchContainerControl4.TabIndex = 3;
            // 
            // SearchPanelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.Controls.Add(this.searchContainerControl4);
            this.Controls.Add(this.searchContainerControl3);
            this.Controls.Add(this.searchContainerControl2);
            this.Controls.Add(this.searchContainerControl1);
            this.Name = "SearchPanelControl";
            this.Size = new System.Drawing.Size(283, 803);
            this.Move += new System.EventHandler(this.SearchPanelControl_Move);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Valnetor.PCsKeeper.Controls.Search.SearchContainerControl searchContainerControl1;
        private Valnetor.PCsKeeper.Controls.Search.SearchContainerControl searchContainerControl2;
        private Valnetor.PCsKeeper.Controls.Search.SearchContainerControl searchContainerControl3;
        private Valnetor.PCsKeeper.Controls.Search.SearchContainerControl searchContainerControl4;
    }
}
