namespace Valnetor.PCsKeeper
{
    partial class Main
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源,为 true;否则为 false。</param>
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.PlRight = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.LeftList = new Valnetor.PCsKeeper.Controls.Left.LeftControl();
            this.MainTop = new Valnetor.PCsKeeper.Controls.Top();
            this.PlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(57, 146);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 100);
            this.panel4.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(280, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 561);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(2, 558);
            this.panel2.TabIndex = 12;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(878, 42);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(2, 558);
            this.panel3.TabIndex = 13;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(282, 42);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1, 558);
            this.panel7.TabIndex = 15;
            // 
            // PlRight
            // 
            this.PlRight.BackColor = System.Drawing.Color.White;
            this.PlRight.Controls.Add(this.panel8);
            this.PlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.PlRight.Location = new System.Drawing.Point(655, 42);
            this.PlRight.Name = "PlRight";
            this.PlRight.Size = new System.Drawing.Size(223, 558);
            this.PlRight.TabIndex = 16;
            this.PlRight.Visible = false;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1, 558);
            this.panel8.TabIndex = 2;
            // 
            // LeftList
            // 
            this.LeftList.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.LeftList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.LeftList.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftList.Location = new System.Drawing.Point(2, 42);
            this.LeftList.Margin = new System.Windows.Forms.Padding(0);
            this.LeftList.Name = "LeftList";
            this.LeftList.Size = new System.Drawing.Size(280, 558);
            this.LeftList.TabIndex = 14;
            // 
            // MainTop
            // 
            this.MainTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(57)))), ((int)(((byte)(64)))));
            this.MainTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.MainTop.Location = new System.Drawing.Point(0, 0);
            this.MainTop.Margin = new System.Windows.Forms.Padding(0);
            this.MainTop.Name = "MainTop";
            this.MainTop.Size = new System.Drawing.Size(880, 42);
            this.MainTop.TabIndex = 11;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(57)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(880, 600);
            this.Controls.Add(this.PlRight);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.LeftList);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.MainTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PC客户端";
            this.Activated += new System.EventHandler(this.Main_Activated);
            this.Deactivate += new System.EventHandler(this.Main_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.SizeChanged += new System.EventHandler(this.Main_SizeChanged);
            this.PlRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel1;
        private Valnetor.PCsKeeper.Controls.Top MainTop;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private Valnetor.PCsKeeper.Controls.Left.LeftControl LeftList;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel PlRight;
        private System.Windows.Forms.Panel panel8;
    }
}
