/*
 * Shows a single contact row with a select marker, an avatar, a name and a position, and toggles
 * its selected state when any part of it is clicked. SetApiContact fills the labels and picks the
 * avatar file, falling back to a default photo. Every write to IsSelect, including the one in the
 * constructor, swaps the marker image and raises ClickEvent.
 */
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Resources;
using Valnetor.PCsKeeper.Entity.DTO;
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public partial class OrganizationUser : UserControl
    {
        /// <summary>
        /// 当前是否被选中
        /// </summary>
        private bool _IsSelect { get; set; } = false;
        /// <summary>
        /// The setter always runs ObjClick, even when the value has not changed, so setting the
        /// property raises ClickEvent.
        /// </summary>
        public bool IsSelect
        {
            get
            {
                return _IsSelect;
            }

            set
            {
                _IsSelect = value;
                ObjClick();
            }
        }

        //用户数据
        private ApiContact _ApiContact = new ApiContact();

        /// <summary>
        /// 设置用户信息
        /// </summary>
        /// <param name="apiContact">用户信息</param>
        public void SetApiContact(ApiContact apiContact)
        {
            _ApiContact = apiContact;
            SetApiContact();
        }

        public OrganizationUser()
        {
            InitializeComponent();
            // Sets the unselected marker image; ClickEvent has no subscribers yet at this point.
            IsSelect = false;
        }

        private void PicUserHeadr_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// 样式设置用户信息
        /// </summary>
        private void SetApiContact()
        {
            LabUserName.Text = _ApiContact.UserName;
            labelPost.Text = _ApiContact.PositionName;
            // A missing LocalUrl, or a file not found under Config.UserCachePath, causes the row
            // to load "photo\\default.png" from Config.BaseDirectory instead.
            if (_ApiContact.LocalUrl != null)
            {
                if (!new FileInfo(Path.Combine(Config.UserCachePath, _ApiContact.LocalUrl)).Exists)
                {
                    _ApiContact.LocalUrl = "photo\\default.png";
                    PicUserHeadr.Image = Public.ReadcOrReadFile.ReadImage(Config.BaseDirectory + _ApiContact.LocalUrl);
                }
                else
                {
                    // This check joins the path by plain string concatenation rather than
                    // Path.Combine; if no file is found there, the default photo is used.
                    if (File.Exists(Config.UserCachePath + _ApiContact.LocalUrl))
                    {
                        PicUserHeadr.Image = Public.ReadcOrReadFile.ReadImage(Config.UserCachePath + _ApiContact.LocalUrl);
                    }
                    else
                    {
                        _ApiContact.LocalUrl = "photo\\default.png";
                        PicUserHeadr.Image = Public.ReadcOrReadFile.ReadImage(Config.BaseDirectory + _ApiContact.LocalUrl);
                    }
                }
            }
            else
            {
                _ApiContact.LocalUrl = "photo\\default.png";
                PicUserHeadr.Image = Public.ReadcOrReadFile.ReadImage(Config.BaseDirectory + _ApiContact.LocalUrl);
            }
        }

        private void OrganizationUser_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The designer routes Click from every child and from the row itself to this handler, so
        /// clicking anywhere on the row flips IsSelect.
        /// </summary>
        private void PicUserHeadr_Click(object sender, EventArgs e)
        {
            if (IsSelect == true)
            {
                IsSelect = false;
            }
            else
            {
                IsSelect = true;
            }
        }

        /// <summary>
        /// 点击触发事件
        /// </summary>
        private void ObjClick()
        {
            // Runs on the thread that set IsSelect, so the marker image and ClickEvent follow each
            // change in order.
            if (IsSelect)
            {
                PicUserSelect.Image = ResourceSkpeeperManager.GetImage("btn_selece_pre");
            }
            else
            {
                PicUserSelect.Image = ResourceSkpeeperManager.GetImage("btn_selece_nor");
            }
            // Passes the control's Name with "organizationUser" removed, for example
            // "organizationUser42" becomes "42". The replacement is case-sensitive, so the
            // designer default "OrganizationUser" passes through unchanged.
            ClickEvent?.Invoke(this.Name.Replace("organizationUser", ""));
        }

        private void OrganizationUser_MouseEnter(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(223, 228, 240);
        }

        private void OrganizationUser_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(255, 255, 255);
        }

        public event OnclickEventHelper ClickEvent;

        public delegate void OnclickEventHelper(string strUserID);
    }
}
