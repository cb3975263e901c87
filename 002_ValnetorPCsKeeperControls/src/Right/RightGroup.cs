/*
 * Drives the group side panel. SetTalkInfo stores the conversation, then a worker thread fetches
 * the group into _ApiGroup, rebuilds the tile grid in FlConversationBox and decides which of the
 * exit, transfer and dissolve buttons appear. The grid has a collapsed mode (MinList, at most
 * three rows) and an expanded mode (MaxList, every match); _IsLoadUserALL says which one is shown,
 * and the search box filters both, with its localized placeholder text meaning "no filter". Tile
 * clicks open pickers whose results come back through SelectUser_OnGetUserList into group API
 * calls, after which members and buttons are reloaded. HooKHelper mouse events and the custom
 * PanelScrollBar map a 0–100 value onto PanelLayout's scroll offset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.IM;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Language.Controls.Right;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Common;
using static Valnetor.PCsKeeper.Logic.Config;
using Valnetor.PCsKeeper.Logic.Grop;
using Valnetor.PCsKeeper.Logic.IM;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Logic.Win32;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Resources;
using Valnetor.PCsKeeper.Controls.Left;
using RightGroupLanguage = Valnetor.PCsKeeper.Language.Controls.Right.RightGroup;

namespace Valnetor.PCsKeeper.Controls.Right
{
    public partial class RightGroup : UserControl
    {
        /// <summary>
        /// One picker instance is reused for both admin transfer and member removal; its
        /// OnSelectUser result is routed by SelectUserType in SelectUser_OnGetUserList.
        /// </summary>
        private SelectUser _SelectUser = new SelectUser();
        /// <summary>
        /// The group conversation being shown. Its UserID is passed as the group id to every group
        /// API call except adding members, which uses _ApiGroup.GroupId instead.
        /// </summary>
        private TalkInfo _TalkInfo { get; set; }
        private RightGroupLanguage _Language { get; set; }


        private ThreadEntrustment _TH { get; set; }
        /// <summary>
        /// 搜索框字体
        /// </summary>
        private readonly Font _SearchFont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));

        private double PanelShowH = 0;//面板实际内容高度
        /// <summary>
        /// PanelLayoutH and PanelLayoutDRH are captured by LoadMyScrollBar and reused by
        /// PanelScrollBar_Scroll, so the scroll mapping is only as current as the last
        /// LoadMyScrollBar call.
        /// </summary>
        private double PanelLayoutH = 0;//面板高度
        private double PanelLayoutDRH = 0;//面板内容高度
        private double SbrScale = 0;//创建滚动条的比例
        private double SBrHeight = 0;//滚动条高度
        /// <summary>
        /// True while MaxList's expanded grid is shown; it picks the arrow icon direction, decides
        /// what the next expander click does, and gates whether mouse moves toggle the scroll bar.
        /// </summary>
        private bool _IsLoadUserALL { get; set; }//是否加载所有用户

        /// <summary>
        /// Group fetched by LoadGropUser; it stays null until a load returns a group, which is why
        /// several handlers check it first. Comparing its Creater with ApiLoginInfo.uid decides
        /// every creator-only element.
        /// </summary>
        private ApiGroup _ApiGroup { get; set; }
        /// <summary>
        /// Public entry point: stores the conversation and starts a background reload through
        /// SetTalk; calling it again replaces _TalkInfo and reloads.
        /// </summary>
        public void SetTalkInfo(TalkInfo info)
        {
            _TalkInfo = info;
            SetTalk();
        }

        #region 删除事件

        /// <summary>
        /// 删除事件
        /// </summary>
        public void RemoveEvent()
        {
            // Undoes the subscriptions made in the constructor and RightGroup_Load.
            // HooKHelper.OnMouseActivity is reached through the type, so until it is removed its
            // handler keeps this control referenced. Removing with a new delegate works because
            // delegates compare by target and method.
            this.TxtSearch.LostFocus -= new EventHandler(this.TxtSearch_LostFocus);
            this.TxtSearch.GotFocus -= new EventHandler(this.TxtSearch_GotFocus);
            _SelectUser.OnSelectUser -= new SelectUser.SelectUserEventHelper(SelectUser_OnGetUserList);

            PanelScrollBar.Scroll -= new ScrollEventHandler(PanelScrollBar_Scroll);
            HooKHelper.OnMouseActivity -= new MouseEventHandler(HooKHelper_OnMouseActivity);

            this.SetKeyUserControl.RemoveEvent();
        }

        #endregion

        #region 改变用户

        /// <summary>
        /// 改变用户
        /// </summary>
        /// <param name="listUser"></param>
        /// <param name="headType"></param>
        public void OnGropUserChange(List<string> listUser, HeadType headType)
        {
            // The API calls run on a worker thread. Within this class only
            // SelectUser_OnGetUserList calls this method, always with Reduce.
            Task.Run(() => 
            {
                //是添加 还是减少
                switch (headType)
                {
                    case HeadType.Add:
                        // Adding members sends the ids joined by commas, for example "a,b,c", and
                        // uses _ApiGroup.GroupId, so a group must already be loaded. A Status of 0
                        // is treated as failure in every branch.
                        ApiResult<ApiGroupAddInfo> data = new GroupBiz().AddGroup(ApiLoginInfo.uid, _ApiGroup.GroupId, string.Join(",", listUser), CommonBiz.GetMessageId());
                        if (data.Status == 0)
                        {
                            Main_Load.ErrorTip(ErrorEnum.网络不可用请重试);
                        }
                        else
                        {
                            //加载用户
                            LoadGropUser();
                            // Runs after LoadGropUser so that ShowHideButoom's creator check reads
                            // the refreshed _ApiGroup.
                            ShowHideButoom();
                            Main_Load.ErrorTip(ErrorEnum.请求成功);
                        }
                        break;
                    case HeadType.Reduce:
                        // Removal passes the current user first, then _TalkInfo.UserID as the
                        // group id, then the comma-joined member ids.
                        ApiResult delResult = new GroupBiz().GoOutGroup(ApiLoginInfo.uid, _TalkInfo.UserID, string.Join(",", listUser), CommonBiz.GetMessageId());
                        if (delResult.Status == 0)
                        {
                            Main_Load.ErrorTip(ErrorEnum.网络不可用请重试);
                        }
                        else
                        {
                            LoadGropUser();
                            ShowHideButoom();
                            Main_Load.ErrorTip(ErrorEnum.请求成功);
                        }
                        break;
                }
            });
        }
        #endregion
        /// <summary>
        /// Builds the designer controls, then replaces the built-in Chinese captions with localized
        /// ones when a language pack is found; with no pack the designer captions stay.
        /// </summary>
        public RightGroup()
        {
            // _TH first: the layout of InitializeComponent may already resize the panel (SizeChanged uses _TH).
            _TH = new ThreadEntrustment(this);
            InitializeComponent();
            _IsLoadUserALL = false;

            _Language = LanguageLogic.GetLanguage<RightGroupLanguage>();

            if (_Language != null)
            {
                TxtSearch.Text = _Language.SeachText;
                labelLoadALLUser.Text = _Language.MinLockALL;
                LabDeleteExit.Text = _Language.DeleteExit;
                LabAdminTO.Text = _Language.AdminTo;
                LabDissolveGroup.Text = _Language.DissolveGroup;
                LabTipTitle.Text = _Language.TipTitle;
                LabTipText.Text = _Language.TipText;
            }
            // Focus events are wired here in code rather than in the designer; RemoveEvent
            // detaches these same three handlers.
            this.TxtSearch.LostFocus += new EventHandler(this.TxtSearch_LostFocus);
            this.TxtSearch.GotFocus += new EventHandler(this.TxtSearch_GotFocus);
            _SelectUser.OnSelectUser += new SelectUser.SelectUserEventHelper(SelectUser_OnGetUserList);
        }



        #region 搜索框事件
        /// <summary>
        /// 搜索框获得焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TxtSearch_GotFocus(object sender, EventArgs e)
        {
            // Switches to the white focused look and clears only the placeholder; a real query is
            // left alone, so refocusing keeps it.
            SetHover();
            if (TxtSearch.Text.Trim() == _Language.SeachText)
            {
                TxtSearch.Text = string.Empty;
            }

        }

        /// <summary>
        /// 搜索框失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TxtSearch_LostFocus(object sender, EventArgs e)
        {
            SetLeave();
            // A blank box gets the placeholder back, which MinList and MaxList read as "no
            // filter".
            if (TxtSearch.Text.Trim() == string.Empty)
            {
                TxtSearch.Text = _Language.SeachText;
            }
        }

        /// <summary>
        /// 搜索框文本改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            string serachText= TxtSearch.Text.Trim();
            // The clear button shows only for a real query: both the placeholder and
            // whitespace-only text count as empty after Trim.
            if (serachText != _Language.SeachText && serachText!= string.Empty)
            {
                PicSearchClose.Visible = true;
            }
            else
            {
                PicSearchClose.Visible = false;
            }
        }

        /// <summary>
        /// 搜索框键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter (or a key matching Keys.Control) applies the search in expanded mode,
            // listing every match instead of the collapsed subset; MaxList itself sets
            // _IsLoadUserALL.
            if ((e.KeyCode == Keys.Control || e.KeyCode == Keys.Return) && this._ApiGroup != null)
            {
                _TH.SetLabelText(labelLoadALLUser, _Language.MaxLockALL);
                MaxList();

                // ShowHideButoom reads _ApiGroup.Creater, hence the null check.
                if (this._ApiGroup != null)
                {
                    ShowHideButoom();
                }
            }
        }

        /// <summary>
        /// 设置搜索框状态为失去焦点
        /// </summary>
        private void SetLeave()
        {
            // Restores the unfocused grey look, the same colours and font the designer sets.
            PlSearchControlBox.BackColor = Color.FromArgb(217, 223, 237);
            TxtSearch.BackColor = Color.FromArgb(217, 223, 237);
            TxtSearch.BorderStyle = BorderStyle.None;
            TxtSearch.Font = _SearchFont;
            TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
            PlSearchControlBox.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// 设置搜索框状态为获得焦点
        /// </summary>
        private void SetHover()
        {

            // The focused look is white, with a single-line border on the surrounding panel.
            PlSearchControlBox.BackColor = Color.White;
            TxtSearch.BackColor = Color.White;
            TxtSearch.BorderStyle = BorderStyle.None;
            TxtSearch.Font = _SearchFont;
            TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
            PlSearchControlBox.BorderStyle = BorderStyle.FixedSingle;
        }
        #endregion

        #region 搜索框叉叉
        private void PicSearchClose_MouseEnter(object sender, EventArgs e)
        {
            PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_hov");
            // Every image swap is followed by re-applying the circular region from GetPse, so the
            // button stays clipped to a circle.
            _TH.SetControlRegion(PicSearchClose, GetPse(PicSearchClose));
        }

        private void PicSearchClose_MouseLeave(object sender, EventArgs e)
        {
            PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_nor");
            _TH.SetControlRegion(PicSearchClose, GetPse(PicSearchClose));
        }

        private void PicSearchClose_MouseDown(object sender, MouseEventArgs e)
        {
            PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_pre");
            _TH.SetControlRegion(PicSearchClose, GetPse(PicSearchClose));
        }

        private void PicSearchClose_MouseUp(object sender, MouseEventArgs e)
        {
            PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_hov");
            _TH.SetControlRegion(PicSearchClose, GetPse(PicSearchClose));
        }
        /// <summary>
        /// 点击搜索框叉叉事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicSearchClose_Click(object sender, EventArgs e)
        {
            _TH.SetTextBoxText(TxtSearch, _Language.SeachText);
            _IsLoadUserALL = false;
            _TH.SetLabelText(labelLoadALLUser, _Language.MinLockALL);
            // MinList runs while the box still holds the placeholder, so it lists in normal mode;
            // TxtSearch_GotFocus is called only afterwards to clear the box for typing. If the box
            // were emptied first, the empty search string would match every member, because
            // IndexOf with an empty string returns 0.
            if (this._ApiGroup != null)
                MinList();
            TxtSearch_GotFocus(TxtSearch, null);

            if (this._ApiGroup != null)
            {
                ShowHideButoom();
            }
        }
        #endregion

        private void RightGroup_Load(object sender, EventArgs e)
        {
            // Scroll and mouse-hook handlers are attached here rather than in the constructor, and
            // RemoveEvent detaches them.
            PanelScrollBar.Scroll += new ScrollEventHandler(PanelScrollBar_Scroll);

            HooKHelper.OnMouseActivity += new MouseEventHandler(HooKHelper_OnMouseActivity);


            _TH.SetControlRegion(PicSearchClose, GetPse(PicSearchClose));

            // Images are loaded on a worker thread, and not at all in the designer.
            if (!DesignMode)
                Task.Run(() => { LoadData(); });
        }

        /// <summary>
        /// Builds a region from the ellipse inscribed in the control's client rectangle; for the
        /// 16×16 close button that is a 16-pixel circle, so painting and clicks outside it are
        /// dropped.
        /// </summary>
        private Region GetPse(PictureBox picture)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(picture.ClientRectangle);
            path.CloseFigure();

            return new Region(path);
        }

        private void FlConversationBox_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the container heights in step with the tile grid: the list wrapper matches it,
            // and PanelLayout adds the 291-pixel bottom panel, e.g. 216 + 291 = 507.
            _TH.SetControlSize(PanlUserListMax, new Size(PanlUserListMax.Width, FlConversationBox.Height));
            _TH.SetControlSize(PanelLayout, new Size(PanelLayout.Width, FlConversationBox.Height + Panelbottom.Height));
            _TH.SetControlSize(PanelScrollBar, new Size(PanelLayout.Width, FlConversationBox.Height + Panelbottom.Height));
        }

        private void LoadData()
        {
            // Runs from Task.Run in RightGroup_Load. The three action buttons start from the same
            // normal background that their MouseLeave handlers restore.
            _TH.SetPictureBoxImage(PicSearch_nor, ResourceSkpeeperManager.GetImage("Search_nor"));
            _TH.SetPictureBoxImage(PicSearchClose, ResourceSkpeeperManager.GetImage("btn_del_search_nor"));
            _TH.SetPictureBoxImage(PicLockUserAll, ResourceSkpeeperManager.GetImage("btn_arrow_down_nor"));

            _TH.SetPictureBoxImage(PicDeleteTip, ResourceSkpeeperManager.GetImage("i_bulb"));

            _TH.SetControlBackgroundImage(panelDeleteExit, ResourceSkpeeperManager.GetImage("changeanddelandout_btn_nor"));
            _TH.SetControlBackgroundImage(panelAdminTO, ResourceSkpeeperManager.GetImage("changeanddelandout_btn_nor"));
            _TH.SetControlBackgroundImage(panelDissolveGroup, ResourceSkpeeperManager.GetImage("changeanddelandout_btn_nor"));
        }

        private void labelLoadALLUser_Click(object sender, EventArgs e)
        {
            // Toggles between the collapsed and expanded lists; clicks are ignored until a group
            // has loaded.
            if (this._ApiGroup != null)
            {
                Task.Run(() =>
                {
                    // While IsMainClose is set, HooKHelper_OnMouseActivity returns at once, so no
                    // wheel scrolling happens during the rebuild; it is cleared when the rebuild
                    // ends.
                    GlobaVariable.IsMainClose = true;
                    _TH.SetControlEnabled(labelLoadALLUser, false);
                    _TH.SetControlEnabled(PicLockUserAll, false);

                    if (_IsLoadUserALL)
                    {
                        _IsLoadUserALL = false;
                        _TH.SetLabelText(labelLoadALLUser, _Language.MinLockALL);
                        MinList();
                    }
                    else
                    {
                        _IsLoadUserALL = true;
                        _TH.SetLabelText(labelLoadALLUser, _Language.MaxLockALL);
                        MaxList();
                    }
                    GlobaVariable.IsMainClose = false;
                });
            }
        }

        #region 展开与收起
        private void PicLockUserAll_MouseDown(object sender, MouseEventArgs e)
        {
            // The arrow points up while expanded (the next click collapses) and down while
            // collapsed; the pressed caption green is darker than the hover green.
            if (_IsLoadUserALL)
            {
                _TH.SetPictureBoxImage(PicLockUserAll, ResourceSkpeeperManager.GetImage("btn_arrow_up_pre"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicLockUserAll, ResourceSkpeeperManager.GetImage("btn_arrow_down_pre"));
            }

            _TH.SetControlForeColor(labelLoadALLUser, Color.FromArgb(1, 156, 0));
        }

        private void labelLoadALLUser_MouseEnter(object sender, EventArgs e)
        {
            if (_IsLoadUserALL)
            {
                _TH.SetPictureBoxImage(PicLockUserAll, ResourceSkpeeperManager.GetImage("btn_arrow_up_hov"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicLockUserAll, ResourceSkpeeperManager.GetImage("btn_arrow_down_hov"));
            }
            _TH.SetControlForeColor(labelLoadALLUser, Color.FromArgb(26, 173, 25));
        }

        /// <summary>
        /// Leaving restores the normal arrow for the current mode and the grey caption.
        /// </summary>
        private void labelLoadALLUser_MouseLeave(object sender, EventArgs e)
        {
            if (_IsLoadUserALL)
            {
                _TH.SetPictureBoxImage(PicLockUserAll, ResourceSkpeeperManager.GetImage("btn_arrow_up_nor"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicLockUserAll, ResourceSkpeeperManager.GetImage("btn_arrow_down_nor"));
            }

            _TH.SetControlForeColor(labelLoadALLUser, Color.FromArgb(102, 102, 102));
        }

        /// <summary>
        /// Release shows the hover arrow for the current mode again.
        /// </summary>
        private void PicLockUserAll_MouseUp(object sender, MouseEventArgs e)
        {
            if (_IsLoadUserALL)
            {
                _TH.SetPictureBoxImage(PicLockUserAll, ResourceSkpeeperManager.GetImage("btn_arrow_up_hov"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicLockUserAll, ResourceSkpeeperManager.GetImage("btn_arrow_down_hov"));
            }

            _TH.SetControlForeColor(labelLoadALLUser, Color.FromArgb(26, 173, 25));
        }

        #endregion

        #region 退群与转让
        /// <summary>
        /// Delete-and-exit has its own hover and pressed backgrounds. All three action buttons fall
        /// back to the shared normal background and the grey caption (66,66,66) on leave.
        /// </summary>
        private void panelDeleteExit_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(panelDeleteExit, ResourceSkpeeperManager.GetImage("delandout_btn_pre"));

            _TH.SetControlForeColor(LabDeleteExit, Color.FromArgb(245, 92, 84));
        }

        private void panelDeleteExit_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(panelDeleteExit, ResourceSkpeeperManager.GetImage("delandout_btn_hov"));

            _TH.SetControlForeColor(LabDeleteExit, Color.FromArgb(245, 92, 84));
        }

        private void panelDeleteExit_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(panelDeleteExit, ResourceSkpeeperManager.GetImage("changeanddelandout_btn_nor"));

            _TH.SetControlForeColor(LabDeleteExit, Color.FromArgb(66, 66, 66));
        }

        private void panelDeleteExit_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(panelDeleteExit, ResourceSkpeeperManager.GetImage("delandout_btn_hov"));

            _TH.SetControlForeColor(LabDeleteExit, Color.FromArgb(245, 92, 84));
        }

        private void panelAdminTO_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(panelAdminTO, ResourceSkpeeperManager.GetImage("change_btn_pre"));

            _TH.SetControlForeColor(LabAdminTO, Color.FromArgb(245, 92, 84));
        }

        private void panelAdminTO_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(panelAdminTO, ResourceSkpeeperManager.GetImage("change_btn_hov"));

            _TH.SetControlForeColor(LabAdminTO, Color.FromArgb(245, 92, 84));
        }

        private void panelAdminTO_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(panelAdminTO, ResourceSkpeeperManager.GetImage("changeanddelandout_btn_nor"));

            _TH.SetControlForeColor(LabAdminTO, Color.FromArgb(66, 66, 66));
        }

        private void panelAdminTO_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(panelAdminTO, ResourceSkpeeperManager.GetImage("change_btn_hov"));

            _TH.SetControlForeColor(LabAdminTO, Color.FromArgb(245, 92, 84));
        }

        /// <summary>
        /// Dissolve uses the same change_btn images as admin transfer, so the two look alike in
        /// every state.
        /// </summary>
        private void panelDissolveGroup_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(panelDissolveGroup, ResourceSkpeeperManager.GetImage("change_btn_pre"));

            _TH.SetControlForeColor(LabDissolveGroup, Color.FromArgb(245, 92, 84));
        }

        private void panelDissolveGroup_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(panelDissolveGroup, ResourceSkpeeperManager.GetImage("change_btn_hov"));

            _TH.SetControlForeColor(LabDissolveGroup, Color.FromArgb(245, 92, 84));
        }

        private void panelDissolveGroup_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(panelDissolveGroup, ResourceSkpeeperManager.GetImage("changeanddelandout_btn_nor"));

            _TH.SetControlForeColor(LabDissolveGroup, Color.FromArgb(66, 66, 66));
        }

        private void panelDissolveGroup_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(panelDissolveGroup, ResourceSkpeeperManager.GetImage("change_btn_hov"));

            _TH.SetControlForeColor(LabDissolveGroup, Color.FromArgb(245, 92, 84));
        }

        /// <summary>
        /// Asks for confirmation on the UI thread first; only an OK leaves the group, and that runs
        /// on a worker thread.
        /// </summary>
        private void panelDeleteExit_Click(object sender, EventArgs e)
        {
            FormTips form = new FormTips();
            form.SetTipsText(_Language.ExitTipsBody, _Language.ExitTipsTitle, _Language.ExitTipsOkText, _Language.ExitTipsCanelText, true);

            if (Main_Load.ShowFormDialog(form) == DialogResult.OK)
            {
                Task.Run(() =>
                {
                    // ExitGroup takes the group id first and the user id second, the reverse of
                    // the order used by GoOutGroup and DissolveGroup.
                    ApiResult apiResult = new GroupBiz().ExitGroup(_TalkInfo.UserID, ApiLoginInfo.uid, CommonBiz.GetMessageId());
                    if (apiResult.Status == 0)
                    {
                        Main_Load.ErrorTip(ErrorEnum.网络不可用请重试);
                    }
                    else
                    {
                        Main_Load.ErrorTip(ErrorEnum.请求成功);
                        // On success the conversation is removed, and ShowRightWindowFun is called
                        // with EventType.None for it.
                        Main_Load.RemoveUserConversationFun(_TalkInfo.UserID);
                        Main_Load.ShowRightWindowFun(EventType.None, _TalkInfo);
                    }
                });
            }
        }

        /// <summary>
        /// Click handler for the admin-transfer button and its caption. The picker goes to the left
        /// of this control in screen coordinates, 10 pixels apart and panelAdminTO's 30-pixel
        /// height below its top; e.g. a panel at screen x 1000 and a 300-wide picker give x 690.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            //选择用户
            SetStyles();
            Rectangle rec = this.RectangleToScreen(this.DisplayRectangle);
            _TH.SetControlLocation(_SelectUser, new Point(rec.X - _SelectUser.Width - 10, rec.Y + panelAdminTO.Height));

            // Select mode sends the picker's result to AdminToUser through
            // SelectUser_OnGetUserList.
            _SelectUser.SetData(_ApiGroup, SelectUserType.Select, _Language.ManageSelectText, _Language.ManageBtnOkText, _Language.ManageBtnCancelText, _Language.ManageAllSelectText, _Language.ManageSeachText, _Language.TipsText);
            _SelectUser.ShowForm(true, HeadType.ToUser);
        }

        /// <summary>
        /// The handle is created only once. An exception from the base call is discarded, and if no
        /// handle exists afterwards RecreateHandle is called.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
                try
                {
                    base.CreateHandle();
                }
                catch { }
                finally
                {
                    if (!this.IsHandleCreated)
                    {
                        this.RecreateHandle();
                    }
                }
            }
        }


        /// <summary>
        /// Click handler for the dissolve button and its caption. It applies ShowHideButoom's rule
        /// to fresh data: the creator may dissolve when GetGroup lists at most one member or
        /// GroupRecordCount is 0; otherwise the dissolve button is swapped for the tip suggesting a
        /// transfer first.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            if (_ApiGroup.Creater == ApiLoginInfo.uid)
            {
                _TH.SetControlVisibleandEnabled(panelAdminTO, true);
                _TH.SetControlVisibleandEnabled(panelDeleteExit, false);

                // Fetches the group again rather than relying on _ApiGroup.
                ApiGroup groupApi = new GroupBiz().GetGroup(_TalkInfo.UserID);
                //假如只有一个成员
                if (groupApi.GroupMember.Count <= 1)
                {
                    // DeleteGroup shows its confirmation before the visibility updates below run;
                    // the API call itself continues on a worker thread.
                    this.DeleteGroup();
                    _TH.SetControlVisibleandEnabled(panelDissolveGroup, true);
                    _TH.SetControlVisibleandEnabled(panelDeleteTip, false);
                }
                else
                { 
                    if (new MessageBiz().GroupRecordCount(_TalkInfo.UserID) > 0)
                    {
                        _TH.SetControlVisibleandEnabled(panelDissolveGroup, false);
                        _TH.SetControlVisibleandEnabled(panelDeleteTip, true);
                    }
                    else
                    {
                        DeleteGroup();
                        _TH.SetControlVisibleandEnabled(panelDissolveGroup, true);
                        _TH.SetControlVisibleandEnabled(panelDeleteTip, false);
                    }
                }
            }
            else
            {
                // For non-creators this branch shows only delete-and-exit.
                _TH.SetControlVisibleandEnabled(panelAdminTO, false);
                _TH.SetControlVisibleandEnabled(panelDeleteExit, true);

                _TH.SetControlVisibleandEnabled(panelDissolveGroup, false);
                _TH.SetControlVisibleandEnabled(panelDeleteTip, false);
            }
        }

        #region 解散群聊
        /// <summary>
        /// Confirms with a dialog and then dissolves on a worker thread. On success the
        /// conversation is removed as in panelDeleteExit_Click; cancelling does nothing.
        /// </summary>
        private void DeleteGroup()
        {
            FormTips form = new FormTips();
            form.SetTipsText(_Language.DissolutionTipsBody, _Language.DissolutionTipsTitle, _Language.DissolutionTipsOkText, _Language.DissolutionTipsCanelText, true);

            if (Main_Load.ShowFormDialog(form) == DialogResult.OK)
            {
                Task.Run(() =>
                {
                    ApiResult apiResult = new GroupBiz().DissolveGroup(ApiLoginInfo.uid, _TalkInfo.UserID);
                    if (apiResult.Status == 0)
                    {
                        Main_Load.ErrorTip(ErrorEnum.网络不可用请重试);
                    }
                    else
                    {
                        Main_Load.ErrorTip(ErrorEnum.请求成功);

                        Main_Load.RemoveUserConversationFun(_TalkInfo.UserID);
                        Main_Load.ShowRightWindowFun(EventType.None, _TalkInfo);
                    }
                });
            }
        }
        #endregion
        #endregion

        #region 加载群组信息
        /// <summary>
        /// 设置通信方
        /// </summary>
        private void SetTalk()
        {
            // Everything runs on one worker thread in order: key control, member list, then
            // buttons, because ShowHideButoom needs the _ApiGroup that LoadGropUser sets.
            Task.Run(() =>
            {
                SetKeyUserControl.SetTalkInfo(_TalkInfo);
                LoadGropUser();

                if (this._ApiGroup != null)
                {
                    ShowHideButoom();
                }
            });
        }

        /// <summary>
        /// 加载群成员
        /// </summary>
        private void LoadGropUser()
        {
            // A null result leaves the current tiles untouched. A loaded group always rebuilds the
            // collapsed list, so every successful load returns to collapsed mode.
            _ApiGroup = GropHelper.GetGropUser(_TalkInfo.UserID);

            if (_ApiGroup != null)
                MinList();
        }

        /// <summary>
        /// 简易模式
        /// </summary>
        private void MinList()
        {
            // Collapsed mode fills at most 12 tiles, three rows of four: the add tile plus 11
            // members, or the add and remove tiles plus 10 members for the creator.
            _IsLoadUserALL = false;
            RemoveList();

            // GropMemberCount is the number of candidates; comparing it with the number actually
            // shown decides at the end whether the expander appears.
            int GropMemberCount = _ApiGroup.GroupMember.Count;

            int buttonCount = AddFunctionButton();
            int userCount = 11;

            if (_ApiGroup.Creater == ApiLoginInfo.uid)
                userCount = 10;

            string searchText = TxtSearch.Text.Trim();

            // The placeholder means no filter, so a query equal to the placeholder text is treated
            // the same way.
            if (searchText == _Language.SeachText)
            {
                if (_ApiGroup.GroupMember.Count < userCount)
                {
                    userCount = _ApiGroup.GroupMember.Count;
                }
                for (int i = 0; i < userCount; i++)
                {
                    // Once IsCloseRight is set, the build stops part-way and returns before the
                    // height and expander updates below.
                    if (!GlobaVariable.IsCloseRight)
                        AddUser(_ApiGroup.GroupMember[i]);
                    else
                        return;
                }
            }
            else
            {
                userCount = 0;
                GropMemberCount = 0;
                foreach (ApiGroupMember item in _ApiGroup.GroupMember)
                {
                    // Case-sensitive substring match on either the member's name or their position
                    // name.
                    if (item.UserName.IndexOf(searchText) >= 0 || item.PositionName.IndexOf(searchText) >= 0)
                    {
                        // Only the first 12 - buttonCount matches get tiles, but every match is
                        // counted; e.g. a creator whose search matches 15 people sees 10 tiles
                        // with GropMemberCount 15, so the expander stays visible.
                        if (GropMemberCount < 12 - buttonCount)
                        {
                            AddUser(item);
                            userCount++;
                        }
                        GropMemberCount++;
                    }
                }

                if (GropMemberCount <= userCount)
                {
                    _TH.SetControlVisibleandEnabled(labelLoadALLUser, false);
                    _TH.SetControlVisibleandEnabled(PicLockUserAll, false);
                }
                else
                {
                    _TH.SetControlVisibleandEnabled(labelLoadALLUser, true);
                    _TH.SetControlVisibleandEnabled(PicLockUserAll, true);
                }
            }

            // The row count covers the function tiles as well as the members.
            SetPanlHight(buttonCount + userCount);

            // flowLayoutPanel2, which holds the expander, is shown only when the collapsed grid is
            // full: 10 member tiles for the creator, 11 otherwise.
            if (_ApiGroup.Creater == ApiLoginInfo.uid)
            {
                if (userCount >= 10)
                {
                    _TH.SetControlVisibleandEnabled(flowLayoutPanel2, true);
                }
                else
                {
                    _TH.SetControlVisibleandEnabled(flowLayoutPanel2, false);
                }
            }
            else
            {
                if (userCount >= 11)
                {
                    _TH.SetControlVisibleandEnabled(flowLayoutPanel2, true);
                }
                else
                {
                    _TH.SetControlVisibleandEnabled(flowLayoutPanel2, false);
                }
            }


            // The expander appears only when there are more candidates than tiles; e.g. a
            // non-creator in an 8-member group gets userCount 8 and GropMemberCount 8, so it is
            // hidden.
            if (GropMemberCount > userCount)
            {
                _TH.SetControlVisibleandEnabled(labelLoadALLUser, true);
                _TH.SetControlVisibleandEnabled(PicLockUserAll, true);
            }
            else
            {
                _TH.SetControlVisibleandEnabled(labelLoadALLUser, false);
                _TH.SetControlVisibleandEnabled(PicLockUserAll, false);
            }
        }

        /// <summary>
        /// 展开模式
        /// </summary>
        private void MaxList()
        {
            // Expanded mode lists every member, or every match, with no cap. The expander is shown
            // first and kept only when more than 12 members are listed, so small result sets hide
            // the collapse link.
            _TH.SetControlVisibleandEnabled(labelLoadALLUser, true);
            _TH.SetControlVisibleandEnabled(PicLockUserAll, true);
            _IsLoadUserALL = true;
            RemoveList();
            int buttonCount = AddFunctionButton();

            int userCount = 0;

            string searchText = TxtSearch.Text.Trim();

            if (searchText == _Language.SeachText)
            {
                userCount = _ApiGroup.GroupMember.Count;
                for (int i = 0; i < _ApiGroup.GroupMember.Count; i++)
                {
                    if (!GlobaVariable.IsCloseRight)
                        AddUser(_ApiGroup.GroupMember[i]);
                    else
                    {
                        userCount = 0;
                        return;
                    }
                }
            }
            else
            {
                userCount = 0;
                foreach (ApiGroupMember item in _ApiGroup.GroupMember)
                {
                    if (item.UserName.IndexOf(searchText) >= 0 || item.PositionName.IndexOf(searchText) >= 0)
                    {
                        AddUser(item);
                        userCount++;
                    }
                }
            }

            if (userCount > 12)
            {
                _TH.SetControlVisibleandEnabled(labelLoadALLUser, true);
                _TH.SetControlVisibleandEnabled(PicLockUserAll, true);
            }
            else
            {
                _TH.SetControlVisibleandEnabled(labelLoadALLUser, false);
                _TH.SetControlVisibleandEnabled(PicLockUserAll, false);
            }

            SetPanlHight(buttonCount + userCount);
        }

        /// <summary>
        /// 加载功能按钮
        /// </summary>
        /// <returns></returns>
        private int AddFunctionButton()
        {
            // The add tile always comes first because RemoveList has just emptied the grid. The
            // returned 1 or 2 is added to the member count by callers when they compute rows.
            int buttonCount = 1;//基本功能
            UserHead userHead = new UserHead();
            _TH.SetControlBackColor(userHead, Color.Transparent);
            _TH.SetControlLocation(userHead, new Point(0, 0));
            _TH.SetControlSize(userHead, new Size(52, 72));

            userHead.UserHeadType = HeadType.Add;
            // Function tiles carry the group's own TalkInfo and report their HeadType through the
            // shared HeadClick handler.
            userHead.SetTalk(_TalkInfo);
            userHead.HeadClick += new UserHead.HeadClickEventHelper(UserHeadInfo_HeadClick);
            _TH.AddControlObject(FlConversationBox, userHead);

            // Only the creator also gets a remove tile.
            if (this._ApiGroup.Creater == ApiLoginInfo.uid)
            {
                buttonCount = 2;//管理者功能

                UserHead userDHead = new UserHead();
                _TH.SetControlBackColor(userDHead, Color.Transparent);
                _TH.SetControlLocation(userDHead, new Point(0, 0));
                _TH.SetControlSize(userDHead, new Size(52, 72));

                userDHead.UserHeadType = HeadType.Reduce;
                userDHead.SetTalk(_TalkInfo);
                userDHead.HeadClick += new UserHead.HeadClickEventHelper(UserHeadInfo_HeadClick);
                _TH.AddControlObject(FlConversationBox, userDHead);
            }

            return buttonCount;
        }

        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="apiGroupMember"></param>
        private void AddUser(ApiGroupMember apiGroupMember)
        {
            // Copies the member's fields into a TalkInfo for the tile; nothing is added once
            // IsCloseRight is set.
            if (GlobaVariable.IsCloseRight == false)
            {
                TalkInfo talkInfo = new TalkInfo();
                talkInfo.Image = apiGroupMember.LocalUrl;
                talkInfo.UserID = apiGroupMember.UserId;
                talkInfo.UserName = apiGroupMember.UserName;
                talkInfo.UserDuties = apiGroupMember.PositionName;

                // Each tile is 52×72, so four fit across the 210-pixel grid. This is the basis of
                // the divide-by-4 in SetPanlHight.
                UserHead userHead = new UserHead();
                _TH.SetControlBackColor(userHead, Color.Transparent);
                _TH.SetControlLocation(userHead, new Point(0, 0));
                _TH.SetControlSize(userHead, new Size(52, 72));

                userHead.UserHeadType = HeadType.Head;
                userHead.SetTalk(talkInfo);
                userHead.HeadClick += new UserHead.HeadClickEventHelper(UserHeadInfo_HeadClick);
                _TH.AddControlObject(FlConversationBox, userHead);
            }
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        private void RemoveList()
        {
            // Every child is cast to UserHead, which holds because only AddFunctionButton and
            // AddUser add controls to this grid. HeadClick is detached before clearing, so removed
            // tiles no longer call back.
            foreach (Control item in FlConversationBox.Controls)
            {
                UserHead user = (UserHead)item;
                user.HeadClick -= new UserHead.HeadClickEventHelper(UserHeadInfo_HeadClick);
                user = null;
            }

            // When called from a worker thread, the clear is run through Invoke on the grid's
            // thread.
            if (FlConversationBox.InvokeRequired)
            {
                FlConversationBox.Invoke(new Action(() => { ClearTiles(); }));
            }
            else
            {
                ClearTiles();
            }
        }

        private void ClearTiles()
        {
            Control[] oldItems = FlConversationBox.Controls.Cast<Control>().ToArray();
            FlConversationBox.Controls.Clear();
            foreach (Control item in oldItems)
            {
                foreach (PictureBox picture in item.Controls.OfType<PictureBox>())
                {
                    picture.Image?.Dispose();
                }
                item.Dispose();
            }
        }

        /// <summary>
        /// 设置群列表控件的高度
        /// </summary>
        /// <param name="buttonCount"></param>
        private void SetPanlHight(int buttonCount)
        {
            // The parameter receives function tiles plus member tiles; rows are the ceiling of
            // count / 4 at 72 pixels each. E.g. 14 tiles: 14 / 4 = 3 and 3 × 4 < 14, so 4 rows and
            // 288 pixels; zero tiles gives zero height.
            int row = buttonCount / 4;

            if (row * 4 < buttonCount)
            {
                row++;
            }

            _TH.SetControlHeight(FlConversationBox, row * 72);
            _TH.SetControlHeight(PanlUserListMax, row * 72);

            // The custom bar goes back to its designer position, then LoadMyScrollBar resizes it
            // and hides it.
            _TH.SetControlLocation(PanelScrollBar, new Point(224, 53));
            LoadMyScrollBar(false);
        }

        /// <summary>
        /// Sets the action-button visibility with the same rule as label2_Click, but without
        /// acting. The creator gets transfer plus either dissolve or the transfer-first tip; others
        /// get delete-and-exit only. It re-fetches the group with GetGroup and is called both from
        /// worker threads and from UI handlers.
        /// </summary>
        private void ShowHideButoom()
        {
            if (_ApiGroup.Creater == ApiLoginInfo.uid)
            {
                _TH.SetControlVisibleandEnabled(panelAdminTO, true);
                _TH.SetControlVisibleandEnabled(panelDeleteExit, false);

                ApiGroup groupApi = new GroupBiz().GetGroup(_TalkInfo.UserID);

                //假如只有一个成员
                if (groupApi.GroupMember.Count <= 1)
                {
                    _TH.SetControlVisibleandEnabled(panelDissolveGroup, true);
                    _TH.SetControlVisibleandEnabled(panelDeleteTip, false);
                }
                else
                {
                    if (new MessageBiz().GroupRecordCount(_TalkInfo.UserID) > 0)
                    {
                        _TH.SetControlVisibleandEnabled(panelDissolveGroup, false);
                        _TH.SetControlVisibleandEnabled(panelDeleteTip, true);
                    }
                    else
                    {
                        _TH.SetControlVisibleandEnabled(panelDissolveGroup, true);
                        _TH.SetControlVisibleandEnabled(panelDeleteTip, false);
                    }
                }
            }
            else
            {
                _TH.SetControlVisibleandEnabled(panelAdminTO, false);
                _TH.SetControlVisibleandEnabled(panelDeleteExit, true);

                _TH.SetControlVisibleandEnabled(panelDissolveGroup, false);
                _TH.SetControlVisibleandEnabled(panelDeleteTip, false);
            }
        }
        #endregion

        #region UserHead点击事件
        /// <summary>
        /// 点击群成员触发的事件
        /// </summary>
        /// <param name="headType"></param>
        /// <param name="talkInfo"></param>
        private void UserHeadInfo_HeadClick(HeadType headType, TalkInfo talkInfo)
        {
            // Dispatches a tile click. Add opens the organization picker, remove opens the member
            // picker, and a member tile opens that member's card as a dialog.
            switch (headType)
            {
                case HeadType.Add:
                    ShowOrg(headType, talkInfo);
                    break;
                case HeadType.Reduce:
                    ShowReduceUser(headType, talkInfo);
                    break;
                case HeadType.Head:
                    UserCard userCard = new UserCard();
                    userCard.SetUserID(talkInfo.UserID);
                    Main_Load.ShowFormDialog(userCard, FormType.UserInfo);
                    break;
            }
        }

        /// <summary>
        /// 根据条件显示不同选择框
        /// </summary>
        /// <param name="headType"></param>
        /// <param name="talkInfo"></param>
        private void ShowReduceUser(HeadType headType, TalkInfo talkInfo)
        {
            // The picker is placed left of and above the cursor; e.g. a cursor at (900, 400) with
            // a 300-wide picker gives (570, 370).
            SetStyles();
            //获取当前鼠标指针
            Win32API.POINT pinstruct = new Win32API.POINT();
            Win32API.GetCursorPos(ref pinstruct);
            _TH.SetControlLocation(_SelectUser, new Point(pinstruct.X - _SelectUser.Width - 30, pinstruct.Y - 30));

            // The picker gets its own copy of the member list, so the loaded group keeps the
            // current user.
            ApiGroup apiGroup = new ApiGroup() { GroupMember = new ApiGroupMembers(_ApiGroup.GroupMember) };

            //默认移除自己
            var self = apiGroup.GroupMember.FirstOrDefault(a => a.UserId == ApiLoginInfo.uid);
            // The current user's entry is taken out of the list handed to the picker, so they are
            // not offered for removal.
            apiGroup.GroupMember.Remove(self);

            _SelectUser.SetData(apiGroup, SelectUserType.Delete, _Language.ManageDeleteText, _Language.ManageBtnOkText, _Language.ManageBtnCancelText, _Language.ManageAllSelectText, _Language.ManageSeachText, _Language.TipsText);
            _SelectUser.ShowForm(true, headType);

        }

        /// <summary>
        /// 选择用户触发的事件
        /// </summary>
        /// <param name="userList">用户ID集合</param>
        /// <param name="selectUserType">类型（转让与删除）</param>
        private void SelectUser_OnGetUserList(List<string> userList, SelectUserType selectUserType)
        {
            // Delete results go to OnGropUserChange as a removal, and Select results are a
            // transfer target for AdminToUser; other types are ignored.
            switch (selectUserType)
            {
                case SelectUserType.Delete:
                    OnGropUserChange(userList, HeadType.Reduce);
                    break;
                case SelectUserType.Select:
                    AdminToUser(userList);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 管理员转让
        /// </summary>
        /// <param name="userList"></param>
        private void AdminToUser(List<string> userList)
        {
            // Only the first chosen id is used, and nothing happens unless it belongs to the
            // loaded group. The member's name fills {0} in the localized confirmation text.
            List<ApiGroupMember> gropMemberList = _ApiGroup.GroupMember.Where(c => c.UserId == userList[0]).ToList();
            if (gropMemberList.Count > 0)
            {
                FormTips form = new FormTips();
                form.SetTipsText(_Language.TipsBody.Replace("{0}", gropMemberList[0].UserName), _Language.TipsTitle, _Language.TipsOkText, _Language.TipsCanelText, true);

                if (Main_Load.ShowFormDialog(form) == DialogResult.OK)
                {
                    // Unlike removals, the transfer call and the reload run on the thread that
                    // raised the picker event, with no Task.Run.
                    ApiResult apiResult = new GroupBiz().GroupManagerTransfer(_TalkInfo.UserID, ApiLoginInfo.uid, userList[0], CommonBiz.GetMessageId());

                    if (apiResult.Status == 0)
                    {
                        Main_Load.ErrorTip(ErrorEnum.网络不可用请重试);
                    }
                    else
                    {
                        //加载用户
                        LoadGropUser();
                        // Buttons are recomputed from the reloaded group, whose Creater decides
                        // which ones the current user sees.
                        ShowHideButoom();
                        Main_Load.ErrorTip(ErrorEnum.请求成功);
                    }
                }
            }
        }

        /// <summary>
        /// 添加群成员
        /// </summary>
        /// <param name="headType"></param>
        /// <param name="talkInfo"></param>
        private void ShowOrg(HeadType headType, TalkInfo talkInfo)
        {
            // Adding members goes through the contact picker of the left panel: current member ids
            // are passed to SetItemDisable, and the picker opens in group mode. When
            // Config.IsOrgError is set, only an error tip is shown.
            if (!IsOrgError)
            {
                SetStyles();
                //获取当前鼠标指针
                Win32API.POINT pinstruct = new Win32API.POINT();
                Win32API.GetCursorPos(ref pinstruct);

                LeftControl.Contact.SetItemDisable(_ApiGroup.GroupMember.Select(x => x.UserId).ToList());
                LeftControl.Contact.ShowForm(true, OpenOrganizationType.Group);
            }
            else
            {
                Main_Load.ErrorTip(ErrorEnum.未发现消息中继服务器);
            }
        }
        #endregion

        /// <summary>
        /// 开启双缓冲
        /// </summary>
        private void SetStyles()
        {
            // Turns on double buffering each time before a picker opens; setting the same styles
            // again changes nothing.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// 添加滚动条
        /// </summary>
        /// <param name="IsShow"></param>
        private void LoadMyScrollBar(bool IsShow)
        {
            // Sizes the slider to the visible share of PanelLayout's content. PanelLayout is fixed
            // at 267×507 while the control is 232 wide, so its right 35 pixels are cut off, and
            // the 9-pixel PanelScrollBar at x 224 overlaps that edge.
            _TH.SetControlSize(PanelScrollBar, new Size(9, PanelLayout.Height));
            _TH.SetControlSize(PanelLayout, new Size(267, 507));

            ScrollBaH = this.PanelScrollBar.Height;
            PanelShowH = FlConversationBox.Height + 350;



            PanelLayoutH = PanelLayout.Height;
            PanelLayoutDRH = PanelLayout.DisplayRectangle.Height;
            // E.g. a 502-pixel bar, a 507-pixel layout and 1014-pixel content give scale 0.5 and a
            // 251-pixel slider. The cap keeps the slider at least 100 pixels shorter than the bar,
            // so content that fits gives 402 rather than 502.
            SbrScale = PanelLayoutH / PanelLayoutDRH;
            SBrHeight = Math.Floor(ScrollBaH * SbrScale);
            if (SBrHeight > ScrollBaH - 100)
            {
                SBrHeight = ScrollBaH - 100;
            }

            // SliderHeight is set directly, so the call is wrapped in Invoke when it runs off the
            // UI thread.
            if (PanelScrollBar.InvokeRequired)
            {
                PanelScrollBar.Invoke(new Action(()=> { PanelScrollBar.SliderHeight = (int)SBrHeight; }));
            }
            else
            {
                PanelScrollBar.SliderHeight = (int)SBrHeight;
            }
            // Both callers pass false, so the bar starts hidden; mouse moves in expanded mode
            // reveal it.
            _TH.SetControlVisibleandEnabled(PanelScrollBar, IsShow);
        }
        #region 滚动条相关事件
        /// <summary>
        /// 面板滑动第二重操作（纠正滚动条和面板滑动同步）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Maps the 0–100 bar value onto PanelLayout's scroll range; e.g. value 50 with
            // 1014-pixel content in a 507-pixel view gives an offset of 253. Nothing happens while
            // GlobaVariable.IsShowOrganization is set.
            if (GlobaVariable.IsShowOrganization == false)
            {
                PanelLayout.AutoScrollPosition = new Point(0, (int)Math.Floor((PanelScrollBar.Value * (PanelLayoutDRH - PanelLayoutH)) / 100));
            }
        }

        /// <summary>
        /// 鼠标滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HooKHelper_OnMouseActivity(object sender, MouseEventArgs e)
        {
            // Handler for HooKHelper.OnMouseActivity. It returns at once while a list rebuild is
            // running (IsMainClose), while IsShowOrganization is set, or after disposal.
            if (GlobaVariable.IsMainClose == true)
            {
                return;
            }
            if (GlobaVariable.IsShowOrganization) return;

            if (this.IsDisposed) return;
            // The hit area is PanelLayout's screen rectangle widened to this control's width, so
            // the strip under the custom bar counts too.
            Rectangle rectangle = PanelLayout.RectangleToScreen(this.DisplayRectangle);
            rectangle.Width = this.Width;
            bool IsContains = FormHelper.ISContains(rectangle, e.X, e.Y);
            // A wheel step with no button pressed moves the bar. The value becomes a pixel offset
            // over FlConversationBox.Height + 350, the delta is subtracted, and the result is
            // converted back and clamped to 0–100; e.g. grid 864, value 50: 607 − (−120) = 727,
            // i.e. 59.88, which GetInt turns into 60.
            if (e.Delta != 0 && e.Button == System.Windows.Forms.MouseButtons.None)
            {
                //判断是否在范围
                if (IsContains)
                {
                    double height = (double)PanelScrollBar.Value / (double)100 * (FlConversationBox.Height + 350);

                    double value = height - e.Delta;
                    double s = (value / (FlConversationBox.Height + 350)) * 100;

                    if (s > 100)
                    {
                        s = 100;
                    }
                    if (s < 0)
                    {
                        s = 0;
                    }
                    PanelScrollBar.Value = GetInt(s, e.Delta);
                }
            }
            // Plain mouse moves (delta 0, no button) show the bar only in expanded mode, and only
            // while the pointer is inside the panel.
            if (e.Delta == 0 && e.Button == System.Windows.Forms.MouseButtons.None && _IsLoadUserALL == true)
            {
                _TH.SetControlVisibleandEnabled(PanelScrollBar, IsContains);

            }

        }

        /// <summary>
        /// 获取数值小数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private int GetInt(double value, int intdata)
        {
            // Turns the fractional percentage into a whole step that follows the wheel direction.
            // Whole values are returned as they are. For a negative delta the truncated value is
            // raised by one, otherwise it is lowered by one, clamped to 0–100; e.g. 59.88 with
            // −120 gives 60, and 40.11 with +120 gives 39.
            int data = (int)value;
            if (data < value)
            {
                if (intdata < 0)
                {
                    data++;
                    if (data > 100)
                    {
                        data = 100;
                    }
                }
                else
                {
                    data--;
                    if (data < 0)
                    {
                        data = 0;
                    }
                }
            }
            return data;
        }
        #endregion

        private void RightGroup_SizeChanged(object sender, EventArgs e)
        {
            // PanelLayout takes the height left below the 48-pixel search bar, e.g. 555 − 48 =
            // 507; then the bar is resized and hidden again.
            _TH.SetControlHeight(PanelLayout, this.Height - panelSeach.Height);
            LoadMyScrollBar(false);
        }

        /// <summary>
        /// Detaches the handlers listed in RemoveEvent.
        /// </summary>
        private void RightGroup_Move(object sender, EventArgs e)
        {
            RemoveEvent();
        }
    }
}
