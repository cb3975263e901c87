/*
 * Search box and add button above the conversation list. While unfocused and empty, TxtSearch
 * shows the localized placeholder; the focus handlers swap it out and back and restyle the box.
 * Enter with non-blank text stores the trimmed keyword in GlobaVariable.LeftSeachKeyWord and
 * raises OnTxtSearchEnter. When the text goes from real text to empty or to the placeholder, or
 * when the round close button is clicked, OnClearKeyword is raised. TxtSearch and PicAdd start
 * disabled in the designer until EnendControl enables them, and PicAdd opens the contact picker
 * unless Config.IsOrgError is set.
 */
using Valnetor.PCsKeeper.Logic;
using Mail = Valnetor.PCsKeeper.Logic.Mail;
using SearchControlLanguage = Valnetor.PCsKeeper.Language.Controls.Left.SearchControl;
using Valnetor.PCsKeeper.Logic.Win32;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Language;

namespace Valnetor.PCsKeeper.Controls.Left
{
    internal partial class SearchControl : UserControl
    {
        public event EventHandler OnClearKeyword;
        public delegate void SearchEnter(object sender, string e);
        /// <summary>
        /// The string argument is the trimmed search text, the same value stored in
        /// LeftSeachKeyWord.
        /// </summary>
        public event SearchEnter OnTxtSearchEnter;
        /// <summary>
        /// 语言
        /// </summary>
        private SearchControlLanguage _Language { get; set; }
        /// <summary>
        /// 线程调用类
        /// </summary>
        private ThreadEntrustment _TH { get; set; }
        /// <summary>
        /// 搜索框字体
        /// </summary>
        private readonly Font _SearchFont = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, 134);

        public SearchControl()
        {
            InitializeComponent();
            this._TH = new ThreadEntrustment(this);
            // Focus events are wired here rather than in the designer, and SearchControl_Move
            // keeps them wired once.
            this.TxtSearch.LostFocus += TxtSearch_LostFocus;
            this.TxtSearch.GotFocus += TxtSearch_GotFocus;

            this._Language = LanguageLogic.GetLanguage<SearchControlLanguage>();
            if (_Language != null)
            {
                // Replaces the designer's literal text with the localized placeholder, which the
                // focus and TextChanged handlers then compare against.
                this.TxtSearch.Text = this._Language.Search;
            }
        }
        /// <summary>
        /// 清空上一次搜索的内容
        /// </summary>
        public void ClearSearchText()
        {
            // This raises TextChanged, which also raises OnClearKeyword if the close button was
            // showing.
            this.TxtSearch.Text = string.Empty;
        }

        public void EnendControl(bool IsShow)
        {
            // The box and the add button are always enabled or disabled together.
            _TH.SetControlVisibleandEnabled(this.TxtSearch, IsShow);
            _TH.SetControlVisibleandEnabled(this.PicAdd, IsShow);
        }

        #region 回话搜索
        private void TxtSearch_GotFocus(object sender, EventArgs e)
        {
            this.SetHover();
            // Comparison uses trimmed text, so any text equal to the placeholder after trimming is
            // treated as the placeholder and cleared.
            if (this.TxtSearch.Text.Trim() == this._Language.Search)
            {
                this.TxtSearch.Text = string.Empty;
            }
        }

        private void TxtSearch_LostFocus(object sender, EventArgs e)
        {
            this.SetLeave();
            // Whitespace-only text also counts as empty and is replaced by the placeholder.
            if (this.TxtSearch.Text.Trim() == string.Empty)
            {
                this.TxtSearch.Text = this._Language.Search;
            }
        }

        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            var sear = this.TxtSearch.Text.Trim();
            // The close button shows only for real text. Example: "abc" shows it, while "", "  "
            // or the placeholder hide it.
            if (sear != this._Language.Search && sear != string.Empty)
            {
                this.PicSearchClose.Visible = true;
            }
            else
            {
                // The Visible check fires OnClearKeyword only on the change from real text to
                // empty. Restoring the placeholder on an already empty box raises nothing.
                if (this.PicSearchClose.Visible)
                {
                    this.OnClearKeyword?.Invoke(sender, e);
                }
                this.PicSearchClose.Visible = false;
            }
        }

        private void SetLeave()
        {
            // This grey matches the designer's initial colours, and SetHover switches to white
            // while focused. The same Font object is reused on each call.
            this.PlSearchControlBox.BackColor = Color.FromArgb(217, 223, 237);
            this.TxtSearch.BackColor = Color.FromArgb(217, 223, 237);
            this.TxtSearch.BorderStyle = BorderStyle.None;
            this.TxtSearch.Font = _SearchFont;
            this.TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
        }

        private void SetHover()
        {
            this.PlSearchControlBox.BackColor = Color.FromArgb(255, 255, 255);
            this.TxtSearch.BackColor = Color.FromArgb(255, 255, 255);
            this.TxtSearch.BorderStyle = BorderStyle.None;
            this.TxtSearch.Font = _SearchFont;
            this.TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
        }

        #endregion

        private void SearchControl_Load(object sender, EventArgs e)
        {
            this.PicSearch_nor.Image = ResourceSkpeeperManager.GetImage("Search_nor");
            this.PicAdd.Image = ResourceSkpeeperManager.GetImage("btn_add_nor");
            this.PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_nor");
            // The close button starts hidden and appears only once TextChanged sees real text.
            this.PicSearchClose.Visible = false;
            // The region is applied once the image is set, and each image swap below reapplies it.
            _TH.SetControlRegion(this.PicSearchClose, this.GetPse(this.PicSearchClose));
        }

        /// <summary>
        /// Builds an elliptical region from the ClientRectangle. For the 16x16 close button this
        /// gives a circle of diameter 16, which clips drawing and clicks to the circle. A region
        /// already set is handed back, so reapplying it replaces nothing.
        /// </summary>
        private Region GetPse(PictureBox picture)
        {
            if (picture.Region != null)
            {
                return picture.Region;
            }
            using (var gp = new System.Drawing.Drawing2D.GraphicsPath())
            {
                gp.AddEllipse(picture.ClientRectangle);
                gp.CloseFigure();
                return new Region(gp);
            }
        }

        /// <summary>
        /// 鼠标移入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicAdd_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove acts as hover. The states are nor (idle), hover, dis (pressed) and hover
            // again on release.
            this.PicAdd.Image = ResourceSkpeeperManager.GetImage("btn_add_hover");
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicAdd_MouseLeave(object sender, EventArgs e)
        {
            this.PicAdd.Image = ResourceSkpeeperManager.GetImage("btn_add_nor");
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicAdd_MouseDown(object sender, MouseEventArgs e)
        {
            this.PicAdd.Image = ResourceSkpeeperManager.GetImage("btn_add_dis");
        }

        /// <summary>
        /// 鼠标抬起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicAdd_MouseUp(object sender, MouseEventArgs e)
        {
            this.PicAdd.Image = ResourceSkpeeperManager.GetImage("btn_add_hover");
        }

        private void PicSearchClose_MouseEnter(object sender, EventArgs e)
        {
            this.PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_hov");
            _TH.SetControlRegion(this.PicSearchClose, this.GetPse(this.PicSearchClose));
        }

        private void PicSearchClose_MouseLeave(object sender, EventArgs e)
        {
            this.PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_nor");
            _TH.SetControlRegion(this.PicSearchClose, this.GetPse(this.PicSearchClose));
        }

        private void PicSearchClose_MouseDown(object sender, MouseEventArgs e)
        {
            this.PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_pre");
            _TH.SetControlRegion(this.PicSearchClose, this.GetPse(this.PicSearchClose));
        }

        private void PicSearchClose_MouseUp(object sender, MouseEventArgs e)
        {
            this.PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_hov");
            _TH.SetControlRegion(this.PicSearchClose, this.GetPse(this.PicSearchClose));
        }

        private void PicAdd_Click(object sender, EventArgs e)
        {
            // When IsOrgError is set, the picker is not opened and an error tip is shown instead.
            if (!Config.IsOrgError)
            {
                var mpp = new Win32API.POINT();
                Win32API.GetCursorPos(ref mpp);//获取鼠标位置
                // The logged-in user's uid is passed to SetItemDisable before ShowForm, so that
                // entry is already marked when the picker opens.
                LeftControl.Contact.SetItemDisable(new List<string> { Config.LoginInfo.uid });
                LeftControl.Contact.ShowForm(true, OpenOrganizationType.Seach);
            }
            else
            {
                Mail.Main_Load.ErrorTip(ErrorEnum.未登录或者服务异常退出);
            }
        }

        private void PicSearchClose_Click(object sender, EventArgs e)
        {
            // Subscribers are notified before the text is emptied and the button hidden.
            this.OnClearKeyword?.Invoke(sender, e);
            this.PicSearchClose.Visible = false;
            this.TxtSearch.Text = string.Empty;
        }

        private void SetStyles()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);
        }

        /// <summary>
        /// 对话搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Key events arrive only while focused, after GotFocus has removed the placeholder, so
            // a non-blank text here is the user's own input.
            if (e.KeyCode == Keys.Enter && !string.IsNullOrWhiteSpace(this.TxtSearch.Text))
            {
                // The keyword is stored globally before the event is raised, so handlers can read
                // it from GlobaVariable.
                GlobaVariable.LeftSeachKeyWord = this.TxtSearch.Text.Trim();
                this.OnTxtSearchEnter?.Invoke(sender, this.TxtSearch.Text.Trim());
            }
        }

        private void SearchControl_Move(object sender, EventArgs e)
        {
            // After any move of the control, the focus handlers stay wired exactly once.
            this.TxtSearch.LostFocus -= TxtSearch_LostFocus;
            this.TxtSearch.GotFocus -= TxtSearch_GotFocus;
            this.TxtSearch.LostFocus += TxtSearch_LostFocus;
            this.TxtSearch.GotFocus += TxtSearch_GotFocus;
        }
    }
}
