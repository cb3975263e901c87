/*
 * Shows one clickable search-result row with a contact's avatar and name, the keyword highlighted
 * by the inner LabelLight. Init fills the row, and clicks on the row, avatar or label raise
 * OnClickEventHandler with the stored UserId.
 */
using Valnetor.PCsKeeper.Entity.DTO;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls.Search
{
    public partial class SearchContactControl : UserControl
    {
        //记录当前控件绑定的UserId
        private string UserId { get; set; }

        public delegate void ClickSearch(object sender, string e);
        public event ClickSearch OnClickEventHandler;

        public SearchContactControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化当前控件
        /// <param name="searchUser">用户信息</param> 
        /// </summary>
        public void Init(SearchUserDTO searchUser, string keyword)
        {
            // The avatar is looked up in the user cache folder by LocalUrl, falling back to the
            // bundled default photo when that file does not exist.
            string localPath = System.IO.Path.Combine(Logic.Config.UserCachePath, searchUser.LocalUrl);

            if (!System.IO.File.Exists(localPath))
            {
                localPath = System.IO.Path.Combine(Logic.Config.BaseDirectory, "photo\\default.png");
            }
            this.UserPicPicture.Image = Public.ReadcOrReadFile.ReadImage(localPath);
            labelLight1.Keyword = keyword;
            labelLight1.ShowText = searchUser.UserName;

            this.UserId = searchUser.UserId;
        }

        private void SearchContactControl_Click(object sender, EventArgs e)
        {
            // UserId stays null until Init runs, so a click before that passes null.
            OnClickEventHandler?.Invoke(this, UserId);
        }

        private void SearchContactControl_MouseEnter(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(251, 252, 253);
        }

        private void SearchContactControl_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(235, 238, 245);
        }
    }
}
