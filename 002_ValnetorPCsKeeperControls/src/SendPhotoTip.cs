/*
 * Shows a confirmation for sending a picture: the caller passes the image to SetImage, which
 * chooses zoomed or centred display depending on whether it fits the preview box, then reads
 * DialogResult once the user clicks OK or Cancel. Each button is a panel with a label on top, and
 * both share the same mouse handlers, which swap normal, hover and pressed skin images through
 * _TH. A mouse press on the title, preview or button strip hands the drag to Windows so the
 * borderless form can be moved.
 */
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Customontrol;
using Valnetor.PCsKeeper.Logic.Win32;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Entity;

namespace Valnetor.PCsKeeper.Controls
{
    public partial class SendPhotoTip : ShadowForm
    {
        #region 字段
        /// <summary>
        /// Win32 values: WM_SYSCOMMAND with SC_MOVE + HTCAPTION (0xF012) makes the system drag the
        /// window as if its caption had been grabbed.
        /// </summary>
        const int WM_SYSCOMMAND = 0x0112;
        const int SC_MOVE = 0xF010;
        const int HTCAPTION = 0x0002;
        /// <summary>
        /// Picks the OK button's look and whether it works: true gives the sure_btn images with
        /// white text and leaves both OK controls enabled, false gives the cancel_btn images with
        /// black text and disables them; LabOK_Click acts only while it is true.
        /// </summary>
        private bool IsSelectData = true;
        #endregion

        #region 属性

        ThreadEntrustment _TH { get; set; }

        #endregion

        #region 构造方法
        public SendPhotoTip()
        {
            InitializeComponent();
            base.IsShowInTaskbar = false;
            _TH = new ThreadEntrustment(this);
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// Larger than the preview box in either dimension means Zoom, which scales the picture
        /// down keeping its aspect ratio; otherwise CenterImage shows it at actual size. With the
        /// designer's 562x424 box, an 800x300 image is zoomed and a 400x300 one is centred. The
        /// size mode is set on the box's own thread, before the image is assigned, and a null image
        /// throws at the Width check.
        /// </summary>
        public void SetImage(Image image)
        {
            if (image.Width > pictureBoxSendImage.Width || image.Height > pictureBoxSendImage.Height)
            {
                if (pictureBoxSendImage.InvokeRequired)
                {
                    this.pictureBoxSendImage.Invoke(new Action(() =>
                    {
                        this.pictureBoxSendImage.SizeMode = PictureBoxSizeMode.Zoom;
                    }));
                }
                else
                {
                    this.pictureBoxSendImage.SizeMode = PictureBoxSizeMode.Zoom;
                }
            }
            else
            {

                if (pictureBoxSendImage.InvokeRequired)
                {
                    this.pictureBoxSendImage.Invoke(new Action(() =>
                    {
                        this.pictureBoxSendImage.SizeMode = PictureBoxSizeMode.CenterImage;
                    }));
                }
                else
                {
                    this.pictureBoxSendImage.SizeMode = PictureBoxSizeMode.CenterImage;
                }
            }
            _TH.SetPictureBoxImage(pictureBoxSendImage, image);
        }

        public void SetParetLocation(Rectangle rectangle)
        {
        }
        #endregion

        #region 事件
        /// <summary>
        /// The rounded region is built from the form's size at load; the OK button starts on its
        /// hover image and Cancel on its normal image.
        /// </summary>
        private void SendPhotoTip_Load(object sender, EventArgs e)
        {
            base.Region = RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12);
            _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("sure_btn_hov"));
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_nor"));
        }

        /// <summary>
        /// The OK handlers form one cycle: enter and mouse-up show hover, mouse-down shows pressed,
        /// leave shows normal. They are wired to both BtOK and LabOK, so moving from the panel onto
        /// its label fires leave then enter and the image stays consistent.
        /// </summary>
        private void BtOK_MouseDown(object sender, MouseEventArgs e)
        {

            if (IsSelectData)
            {
                _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("sure_btn_pre"));
                _TH.SetControlForeColor(LabOK, Color.FromArgb(255, 255, 255));
            }
            else
            {
                _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("cancel_btn_pre"));
                _TH.SetControlForeColor(LabOK, Color.FromArgb(0, 0, 0));
            }
            _TH.SetControlEnabled(BtOK, IsSelectData);
            _TH.SetControlEnabled(LabOK, IsSelectData);
        }

        private void LabOK_MouseEnter(object sender, EventArgs e)
        {
            if (IsSelectData)
            {
                _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("sure_btn_hov"));
                _TH.SetControlForeColor(LabOK, Color.FromArgb(255, 255, 255));
            }
            else
            {
                _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("cancel_btn_hov"));
                _TH.SetControlForeColor(LabOK, Color.FromArgb(0, 0, 0));
            }
            _TH.SetControlEnabled(BtOK, IsSelectData);
            _TH.SetControlEnabled(LabOK, IsSelectData);
        }

        private void LabOK_MouseLeave(object sender, EventArgs e)
        {
            if (IsSelectData)
            {
                _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("sure_btn_nor"));
                _TH.SetControlForeColor(LabOK, Color.FromArgb(255, 255, 255));
            }
            else
            {
                _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("cancel_btn_nor"));
                _TH.SetControlForeColor(LabOK, Color.FromArgb(0, 0, 0));
            }
            _TH.SetControlEnabled(BtOK, IsSelectData);
            _TH.SetControlEnabled(LabOK, IsSelectData);
        }

        private void LabOK_MouseUp(object sender, MouseEventArgs e)
        {
            if (IsSelectData)
            {
                _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("sure_btn_hov"));
                _TH.SetControlForeColor(LabOK, Color.FromArgb(255, 255, 255));
            }
            else
            {
                _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("cancel_btn_hov"));
                _TH.SetControlForeColor(LabOK, Color.FromArgb(0, 0, 0));
            }
            _TH.SetControlEnabled(BtOK, IsSelectData);
            _TH.SetControlEnabled(LabOK, IsSelectData);
        }

        /// <summary>
        /// Setting DialogResult gives a ShowDialog caller its return value; the form is hidden
        /// before Close.
        /// </summary>
        private void LabOK_Click(object sender, EventArgs e)
        {
            if (IsSelectData)
            {
                GlobaVariable.IsShowOrganization = false;
                base.DialogResult = DialogResult.OK;
                this.Visibility(false);
                this.Close();
            }
        }

        private void Btcan_Click(object sender, EventArgs e)
        {
            GlobaVariable.IsShowOrganization = false;
            base.DialogResult = DialogResult.Cancel;
            this.Visibility(false);
            this.Close();
        }

        private void Btcan_MouseDown(object sender, MouseEventArgs e)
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
        #region 移动窗体
        /// <summary>
        /// Shared by the title bar, title label, preview and button strip. Mouse capture is
        /// released first because the clicked control holds it after mouse-down; the system move
        /// command then follows the pointer until the button is released.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    Win32API.ReleaseCapture();//释放当前鼠标
                    Win32API.SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
                }));
            }
            else
            {
                Win32API.ReleaseCapture();//释放当前鼠标
                Win32API.SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }
        #endregion
        #endregion



    }
}
