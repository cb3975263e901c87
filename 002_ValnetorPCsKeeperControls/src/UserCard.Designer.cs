using Panel = System.Windows.Forms.Panel;
using PictureBox = System.Windows.Forms.PictureBox;
using FlowLayoutPanel = System.Windows.Forms.FlowLayoutPanel;
using Label = System.Windows.Forms.Label;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.IM;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Resources;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Entity.API;
using Valnetor.PCsKeeper.Entity.API.Response;
namespace Valnetor.PCsKeeper.Controls
{
    public partial class UserCard : ShadowForm
    {
        #region 变量声明
        private string _UserID;
        private Language.Controls.UserCard _language { get; set; }
        private ThreadEntrustment _TH { get; set; }
        #endregion

        #region 公开方法
        /// <summary>
        /// 设置用户编号
        /// </summary>
        /// <param name="userid">用户编号</param>
        /// <returns>无</returns>
        public void SetUserID(string userid)
        {
            _UserID = userid;
            GetUserInfo();
        }
        #endregion

        #region 控件引用

        public UserCard()
        {
            InitializeComponent();
            _TH = new ThreadEntrustment(this);
            IsShowInTaskbar = false;
            _language = LanguageLogic.GetLanguage<Valnetor.PCsKeeper.Language.Controls.UserCard>();

            if (_language != null)
            {
                _TH.SetLabelText(labelPostTitle, _language.PostTitle);
                _TH.SetLabelText(labelUserTelTitle, _language.TelTitle);
            }

        }
        /// <summary>
        /// 设置提示窗口位置
        /// </summary>
        /// <param name="rectangle">父容器矩形</param>
        /// <returns>无</returns>
        public void SetParetLocation(Rectangle rectangle)
        {
            _TH.SetControlLocation(this, new Point(rectangle.X + (rectangle.Width - Width) / 2, rectangle.Y + (rectangle.Height - Height) / 2));
        }
        #endregion

        #region 窗口方法
        private void GetUserInfo()
        {
            System.Threading.Tasks.TaskEx.Run(() =>
            {
                ContactsBiz _contactsBiz = new ContactsBiz();
                ApiUser mApiUser = _contactsBiz.GetUserInfoFromApi(_UserID);
                ApiContact mApiContact = _contactsBiz.QueryUser(_UserID);

                if (mApiUser != null)
                {

                    if (mApiContact == null)
                    {
                        _TH.SetControlVisibleandEnabled(PasswordPic, true);
                        _TH.SetPictureBoxImage(PasswordPic, ResourceSkpeeperManager.GetImage("password"));
                    }
                    else
                    {
                        _TH.SetControlVisibleandEnabled(labelUserTelText, true);
                        _TH.SetLabelText(labelUserTelText, mApiUser.Phone);
                    }
                    _TH.SetLabelText(labelUserName, mApiUser.Name);
                    _TH.SetLabelText(labelPostText, mApiUser.PositionName);

                    //绑定好友ID
                    _TH.SetControlTag(PicSendMsg, mApiUser.UserId);
                    if (labelSendTextTips.InvokeRequired)
                    {
                        labelSendTextTips.Invoke(new Action(() =>
                        {
                            labelSendTextTips.Tag = mApiUser.UserId;
                        }));
                    }
                    else
                    {
                        labelSendTextTips.Tag = mApiUser.UserId;
                    }


                    //获取用户头像                    
                    if (mApiUser.UserPir != null)
                    {
                        _TH.SetPictureBoxImage(PicUserHeard, Config.UserCachePath + Logic.Common.CommonBiz.DownloadUrlFile(Config.ApiLoginInfo.uid, mApiUser.UserPir, "Contacts",false).Replace("/", "\\"));
                    }
                    else
                    {
                        _TH.SetPictureBoxImage(PicUserHeard, Config.BaseDirectory + "photo\\default.png");
                    }

                    if (mApiUser.Sex == 2)
                    {
                        _TH.SetPictureBoxImage(PicSex, ResourceSkpeeperManager.GetImage("i_man"));
                    }
                    else
                    {
                        _TH.SetPictureBoxImage(PicSex, ResourceSkpeeperManager.GetImage("i_woman"));
                    }

                    //可使用按钮
                    _TH.SetControlEnabled(PicSendMsg, true);
                    _TH.SetControlVisibleandEnabled(labelLading, false);
                    _TH.SetControlRegion(PicUserHeard, Logic.Customontrol.RoundRectOperation.DrawRoundRect(PicUserHeard.Width, PicUserHeard.Height, 12));
                }

                //检查是不是查看自己的名片
                if (_UserID == Config.ApiLoginInfo.uid)
                {
                    _TH.SetControlVisibleandEnabled(PicSendMsg, false);
                    _TH.SetControlVisibleandEnabled(PicSendMain, false);
                    _TH.SetControlVisibleandEnabled(labelSendTextTips, false);
                }
                else
                {
                    if (mApiContact == null)
                    {
                        _TH.SetControlEnabled(PicSendMsg, false);
                        _TH.SetControlEnabled(labelSendTextTips, false);
                    }
                    else
                    {
                        _TH.SetControlVisibleandEnabled(PicSendMsg, true);
                        _TH.SetControlVisibleandEnabled(labelSendTextTips, true);
                    }
                    _TH.SetControlVisibleandEnabled(PicSendMain, false);
                }

                _TH.SetControlForeColor(labelSendTextTips, System.Drawing.Color.FromArgb(102, 102, 102));
            });
        }
        #endregion

        #region 用户自定义事件

        private void UserCard_Load(object sender, EventArgs e)
        {
            HooKHelper.OnMouseActivity += new MouseEventHandler(HooKHelper_OnMouseActivity);

            _TH.SetPictureBoxImage(PicSendMsg, ResourceSkpeeperManager.GetImage("btn_massage_popup_nor"));
            _TH.SetPictureBoxImage(PicSendMain, ResourceSkpeeperManager.GetImage("btn_mail_popup_nor"));
            _TH.SetControlRegion(this, Logic.Customontrol.RoundRectOperation.DrawRoundRect(Width, Height, 12));
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_nor"));
        }
        private void UserCard_FormClosing(object sender, FormClosingEventArgs e)
        {
            HooKHelper.OnMouseActivity -= new MouseEventHandler(HooKHelper_OnMouseActivity);
        }
        /// <summary>
        /// 没有获得焦点就关闭此界面
        /// </summary>
        void HooKHelper_OnMouseActivity(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                Rectangle rectangle = this.RectangleToScreen(this.DisplayRectangle);
                if (!FormHelper.ISContains(rectangle, e.X, e.Y))
                {
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Visibility(false);
                    this.Close();
                }
            }
        }

        private void UserCard_Paint(object sender, PaintEventArgs e)
        {
            _TH.SetControlRegion(this, Logic.Customontrol.RoundRectOperation.DrawRoundRect(Width, Height, 12));
        }


        #region labelSendTextTips
        private void PicSendMsg_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(PicSendMsg, ResourceSkpeeperManager.GetImage("btn_massage_popup_nor"));

            _TH.SetControlForeColor(labelSendTextTips, System.Drawing.Color.FromArgb(102, 102, 102));
        }

        private void PicSendMsg_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(PicSendMsg, ResourceSkpeeperManager.GetImage("btn_massage_popup_hov"));

            _TH.SetControlForeColor(labelSendTextTips, System.Drawing.Color.FromArgb(26, 173, 25));
        }

        private void PicSendMsg_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(PicSendMsg, ResourceSkpeeperManager.GetImage("btn_massage_popup_hov"));

            _TH.SetControlForeColor(labelSendTextTips, System.Drawing.Color.FromArgb(26, 173, 25));
        }

        private void PicSendMsg_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(PicSendMsg, ResourceSkpeeperManager.GetImage("btn_massage_popup_pre"));

            _TH.SetControlForeColor(labelSendTextTips, System.Drawing.Color.FromArgb(26, 173, 25));
        }

        private void PicSendMain_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(PicSendMain, ResourceSkpeeperManager.GetImage("btn_mail_popup_nor"));
        }

        private void PicSendMain_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(PicSendMain, ResourceSkpeeperManager.GetImage("btn_mail_popup_hov"));
        }

        private void PicSendMain_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(PicSendMain, ResourceSkpeeperManager.GetImage("btn_mail_popup_hov"));
        }

        private void PicSendMain_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(PicSendMain, ResourceSkpeeperManager.GetImage("btn_mail_popup_pre"));
        }

        private void PicSendMsg_Click(object sender, EventArgs e)
        {
            if (((Control)sender).Tag != null)
            {

                Logic.Mail.Main_Load.ShowUserMsgWindowFun(((Control)sender).Tag.ToString());

                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Visibility(false);
                this.Close();
            }
        }
        #endregion
        #region LabCan

        private void Btcan_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Visibility(false);
            this.Close();
        }
        private void LabCan_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_pre"));
        }

        private void Btcan_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_hov"));
        }

        private void Btcan_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_nor"));

        }

        private void Btcan_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_hov"));
        }
        #endregion


        #endregion




    }

    public partial class UserCard : ShadowForm
    {
        
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.PictureBox PicSex;
        private System.Windows.Forms.PictureBox PicUserHeard;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelUserTelText;
        private System.Windows.Forms.Label labelPostText;
        private System.Windows.Forms.Label labelUserTelTitle;
        private System.Windows.Forms.Label labelPostTitle;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox PicSendMain;
        private System.Windows.Forms.PictureBox PicSendMsg;
        private System.Windows.Forms.Label labelLading;
        private System.Windows.Forms.Panel Btcan;
        private System.Windows.Forms.Label LabCan;
        private System.Windows.Forms.Label labelSendTextTips;
        private System.Windows.Forms.PictureBox PasswordPic;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelSendTextTips = new System.Windows.Forms.Label();
            this.Btcan = new System.Windows.Forms.Panel();
            this.LabCan = new System.Windows.Forms.Label();
            this.PicSendMain = new System.Windows.Forms.PictureBox();
            this.PicSendMsg = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelUserTelText = new System.Windows.Forms.Label();
            this.labelPostText = new System.Windows.Forms.Label();
            this.labelUserTelTitle = new System.Windows.Forms.Label();
            this.labelPostTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelLading = new System.Windows.Forms.Label();
            this.PicUserHeard = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelUserName = new System.Windows.Forms.Label();
            this.PicSex = new System.Windows.Forms.PictureBox();
            this.PasswordPic = new System.Windows.Forms.PictureBox();
            this.panel4.SuspendLayout();
            this.Btcan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSendMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSendMsg)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicUserHeard)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordPic)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelSendTextTips);
            this.panel4.Controls.Add(this.Btcan);
            this.panel4.Controls.Add(this.PicSendMain);
            this.panel4.Controls.Add(this.PicSendMsg);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 133);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(280, 37);
            this.panel4.TabIndex = 3;
            // 
            // labelSendTextTips
            // 
            this.labelSendTextTips.AutoSize = true;
            this.labelSendTextTips.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSendTextTips.Location = new System.Drawing.Point(45, 9);
            this.labelSendTextTips.Name = "labelSendTextTips";
            this.labelSendTextTips.Size = new System.Drawing.Size(43, 19);
            this.labelSendTextTips.TabIndex = 7;
            this.labelSendTextTips.Text = "发K信";
            this.labelSendTextTips.Click += new System.EventHandler(this.PicSendMsg_Click);
            this.labelSendTextTips.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicSendMsg_MouseDown);
            this.labelSendTextTips.MouseEnter += new System.EventHandler(this.PicSendMsg_MouseEnter);
            this.labelSendTextTips.MouseLeave += new System.EventHandler(this.PicSendMsg_MouseLeave);
            this.labelSendTextTips.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicSendMsg_MouseUp);
            // 
            // Btcan
            // 
            this.Btcan.Controls.Add(this.LabCan);
            this.Btcan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btcan.Location = new System.Drawing.Point(202, 6);
            this.Btcan.Margin = new System.Windows.Forms.Padding(0);
            this.Btcan.MaximumSize = new System.Drawing.Size(66, 24);
            this.Btcan.MinimumSize = new System.Drawing.Size(66, 24);
            this.Btcan.Name = "Btcan";
            this.Btcan.Size = new System.Drawing.Size(66, 24);
            this.Btcan.TabIndex = 6;
            this.Btcan.Click += new System.EventHandler(this.Btcan_Click);
            this.Btcan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabCan_MouseDown);
            this.Btcan.MouseEnter += new System.EventHandler(this.Btcan_MouseEnter);
            this.Btcan.MouseLeave += new System.EventHandler(this.Btcan_MouseLeave);
            this.Btcan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseUp);
            // 
            // LabCan
            // 
            this.LabCan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LabCan.AutoSize = true;
            this.LabCan.BackColor = System.Drawing.Color.Transparent;
            this.LabCan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabCan.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabCan.Location = new System.Drawing.Point(16, 2);
            this.LabCan.Margin = new System.Windows.Forms.Padding(0);
            this.LabCan.Name = "LabCan";
            this.LabCan.Size = new System.Drawing.Size(35, 19);
            this.LabCan.TabIndex = 0;
            this.LabCan.Text = "关闭";
            this.LabCan.Click += new System.EventHandler(this.Btcan_Click);
            this.LabCan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabCan_MouseDown);
            this.LabCan.MouseEnter += new System.EventHandler(this.Btcan_MouseEnter);
            this.LabCan.MouseLeave += new System.EventHandler(this.Btcan_MouseLeave);
            this.LabCan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseUp);
            // 
            // PicSendMain
            // 
            this.PicSendMain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSendMain.Enabled = false;
            this.PicSendMain.Location = new System.Drawing.Point(117, 9);
            this.PicSendMain.Margin = new System.Windows.Forms.Padding(0);
            this.PicSendMain.MaximumSize = new System.Drawing.Size(20, 20);
            this.PicSendMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.PicSendMain.Name = "PicSendMain";
            this.PicSendMain.Size = new System.Drawing.Size(20, 20);
            this.PicSendMain.TabIndex = 5;
            this.PicSendMain.TabStop = false;
            this.PicSendMain.Visible = false;
            this.PicSendMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicSendMain_MouseDown);
            this.PicSendMain.MouseEnter += new System.EventHandler(this.PicSendMain_MouseEnter);
            this.PicSendMain.MouseLeave += new System.EventHandler(this.PicSendMain_MouseLeave);
            this.PicSendMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicSendMain_MouseUp);
            // 
            // PicSendMsg
            // 
            this.PicSendMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSendMsg.Enabled = false;
            this.PicSendMsg.Location = new System.Drawing.Point(20, 8);
            this.PicSendMsg.Margin = new System.Windows.Forms.Padding(0);
            this.PicSendMsg.MaximumSize = new System.Drawing.Size(20, 20);
            this.PicSendMsg.MinimumSize = new System.Drawing.Size(20, 20);
            this.PicSendMsg.Name = "PicSendMsg";
            this.PicSendMsg.Size = new System.Drawing.Size(20, 20);
            this.PicSendMsg.TabIndex = 4;
            this.PicSendMsg.TabStop = false;
            this.PicSendMsg.Click += new System.EventHandler(this.PicSendMsg_Click);
            this.PicSendMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicSendMsg_MouseDown);
            this.PicSendMsg.MouseEnter += new System.EventHandler(this.PicSendMsg_MouseEnter);
            this.PicSendMsg.MouseLeave += new System.EventHandler(this.PicSendMsg_MouseLeave);
            this.PicSendMsg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicSendMsg_MouseUp);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 132);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(280, 1);
            this.panel3.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.PasswordPic);
            this.panel2.Controls.Add(this.labelUserTelText);
            this.panel2.Controls.Add(this.labelPostText);
            this.panel2.Controls.Add(this.labelUserTelTitle);
            this.panel2.Controls.Add(this.labelPostTitle);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 60);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(280, 72);
            this.panel2.TabIndex = 1;
            // 
            // labelUserTelText
            // 
            this.labelUserTelText.AutoSize = true;
            this.labelUserTelText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labelUserTelText.Location = new System.Drawing.Point(62, 38);
            this.labelUserTelText.Name = "labelUserTelText";
            this.labelUserTelText.Size = new System.Drawing.Size(89, 19);
            this.labelUserTelText.TabIndex = 6;
            this.labelUserTelText.Text = "1234567890";
            this.labelUserTelText.Visible = false;
            // 
            // labelPostText
            // 
            this.labelPostText.AutoSize = true;
            this.labelPostText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labelPostText.Location = new System.Drawing.Point(62, 12);
            this.labelPostText.Name = "labelPostText";
            this.labelPostText.Size = new System.Drawing.Size(36, 19);
            this.labelPostText.TabIndex = 5;
            this.labelPostText.Text = "CEO";
            // 
            // labelUserTelTitle
            // 
            this.labelUserTelTitle.AutoSize = true;
            this.labelUserTelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labelUserTelTitle.Location = new System.Drawing.Point(15, 38);
            this.labelUserTelTitle.Name = "labelUserTelTitle";
            this.labelUserTelTitle.Size = new System.Drawing.Size(35, 19);
            this.labelUserTelTitle.TabIndex = 4;
            this.labelUserTelTitle.Text = "手机";
            // 
            // labelPostTitle
            // 
            this.labelPostTitle.AutoSize = true;
            this.labelPostTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labelPostTitle.Location = new System.Drawing.Point(15, 12);
            this.labelPostTitle.Name = "labelPostTitle";
            this.labelPostTitle.Size = new System.Drawing.Size(35, 19);
            this.labelPostTitle.TabIndex = 3;
            this.labelPostTitle.Text = "职位";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelLading);
            this.panel1.Controls.Add(this.PicUserHeard);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 60);
            this.panel1.TabIndex = 0;
            // 
            // labelLading
            // 
            this.labelLading.AutoSize = true;
            this.labelLading.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelLading.Location = new System.Drawing.Point(227, 25);
            this.labelLading.Name = "labelLading";
            this.labelLading.Size = new System.Drawing.Size(41, 14);
            this.labelLading.TabIndex = 2;
            this.labelLading.Text = " 加载中..";
            // 
            // PicUserHeard
            // 
            this.PicUserHeard.BackColor = System.Drawing.Color.Transparent;
            this.PicUserHeard.Location = new System.Drawing.Point(221, 10);
            this.PicUserHeard.Margin = new System.Windows.Forms.Padding(0);
            this.PicUserHeard.MaximumSize = new System.Drawing.Size(48, 48);
            this.PicUserHeard.MinimumSize = new System.Drawing.Size(48, 48);
            this.PicUserHeard.Name = "PicUserHeard";
            this.PicUserHeard.Size = new System.Drawing.Size(48, 48);
            this.PicUserHeard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PicUserHeard.TabIndex = 1;
            this.PicUserHeard.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.labelUserName);
            this.flowLayoutPanel1.Controls.Add(this.PicSex);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 25);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(150, 30);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelUserName.Location = new System.Drawing.Point(3, 0);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(82, 24);
            this.labelUserName.TabIndex = 0;
            this.labelUserName.Text = "用户呢称";
            // 
            // PicSex
            // 
            this.PicSex.Location = new System.Drawing.Point(88, 5);
            this.PicSex.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.PicSex.MaximumSize = new System.Drawing.Size(11, 18);
            this.PicSex.MinimumSize = new System.Drawing.Size(11, 18);
            this.PicSex.Name = "PicSex";
            this.PicSex.Size = new System.Drawing.Size(11, 18);
            this.PicSex.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PicSex.TabIndex = 1;
            this.PicSex.TabStop = false;
            // 
            // PasswordPic
            // 
            this.PasswordPic.Location = new System.Drawing.Point(69, 46);
            this.PasswordPic.Name = "PasswordPic";
            this.PasswordPic.Size = new System.Drawing.Size(45, 5);
            this.PasswordPic.TabIndex = 7;
            this.PasswordPic.TabStop = false;
            this.PasswordPic.Visible = false;
            // 
            // UserCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(280, 170);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximumSize = new System.Drawing.Size(280, 170);
            this.MinimumSize = new System.Drawing.Size(280, 170);
            this.Name = "UserCard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UserCard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserCard_FormClosing);
            this.Load += new System.EventHandler(this.UserCard_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserCard_Paint);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.Btcan.ResumeLayout(false);
            this.Btcan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSendMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSendMsg)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicUserHeard)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordPic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

}
}
