/*
 * Shows a group's members as fixed 40-pixel rows in a scrolling list, lets the user tick rows, and
 * reports the ticked user ids through OnSelectUser. A caller runs SetData, which rebuilds the list
 * on a background task, and then ShowForm. In Delete mode any number of rows may be ticked and the
 * select-all box is live; in Select mode exactly one tick is accepted, and any other count shows a
 * tip under the OK button. Searching drops unticked rows and re-adds matching members, so ticks
 * survive a search. A global mouse hook hides the form on outside clicks and drives the custom
 * scroll bar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Resources;
using Valnetor.PCsKeeper.Entity.API.Response;
using System.Drawing;
using Valnetor.PCsKeeper.Controls.Middle;
using System.Threading;

namespace Valnetor.PCsKeeper.Controls
{
    /// <summary>
    /// 选择人窗体
    /// </summary>
    public partial class SelectUser : ShadowForm
    {
        /// <summary>
        /// Created once in the constructor from this form; nearly every control change in this
        /// class goes through it instead of setting control properties directly.
        /// </summary>
        ThreadEntrustment _TH { get; set; }
        /// <summary>
        /// 搜索框字体
        /// </summary>
        private readonly Font _SearchFont = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
        /// <summary>
        /// Raised only by SelectOrganizaionFun, with the Tag strings (user ids) of the ticked rows
        /// and the mode that SetData stored.
        /// </summary>
        internal delegate void SelectUserEventHelper(List<string> userList, SelectUserType selectUserType);
        /// <summary>
        /// 通知选择人
        /// </summary>
        internal event SelectUserEventHelper OnSelectUser;

        /// <summary>
        /// Picks the rule in GetRe (Delete needs one or more ticks, Select needs exactly one) and
        /// whether SetData enables the select-all controls.
        /// </summary>
        private SelectUserType _SelectUserType;//选择人还是转交管理

        private ShowTips _showTips = new ShowTips();
        /// <summary>
        /// Set by SetData; BindData enumerates its GroupMember list, so SetData must run before any
        /// search or clear-search.
        /// </summary>
        private ApiGroup _ApiGroup = null;//组信息
        private double _ScrollBaH = 0;//控件高度
        /// <summary>
        /// Placeholder text; the focus handlers swap it in and out, and BindData treats a box that
        /// still holds it as "no filter".
        /// </summary>
        private string _SearchText = "搜索";//搜索框默认显示内容
        /// <summary>
        /// Recomputed by OrganizationUser_ClickEvent and read by the select-all hover and press
        /// handlers to pick an image.
        /// </summary>
        private bool IsSelectALL = false;//是否全选
        /// <summary>
        /// Toggled only by labelAllSelect_Click, which drives the select-all image and the value
        /// written to every row.
        /// </summary>
        bool ISClickSelectALL = false;//全选按钮的选择状态
        /// <summary>
        /// True when at least one row is ticked; the OK button's images, text colour and enabled
        /// state all follow it.
        /// </summary>
        bool IsSelectData = false;//是否有选择数据
        private string _TipsText = string.Empty;//提示信息
        /// <summary>
        /// The five values below are refreshed by LoadMyScrollBar and read back by
        /// MyScrollBarUserList_Scroll.
        /// </summary>
        private double _PanelShowH = 0d;//展示区域高度
        private double _PanelLayoutH = 0d;//布局区域高度
        private double _PanelLayoutDRH = 0d;//布局DR区域高度
        private double _SbrScale = 0d;  //Sbr竖向比例
        private double _SBrHeight = 0d;//滚动条高度
        /// <summary>
        /// Both this flag and GlobaVariable.IsMainClose must be true for the mouse hook handler to
        /// act.
        /// </summary>
        internal bool IsShowWindow = false;//窗口是否显示

        public SelectUser()
        {
            InitializeComponent();
            IsShowInTaskbar = false;
            _TH = new ThreadEntrustment(this);
            // Gives the form rounded corners with radius 12; SelectUser_Load applies the same
            // region again.
            _TH.SetControlRegion(this, Valnetor.PCsKeeper.Logic.Customontrol.RoundRectOperation.DrawRoundRect(Width, Height, 12));
        }

        /// <summary>
        /// 显示或隐藏窗体
        /// </summary>
        internal void ShowForm(bool isShow, HeadType headType)
        {
            // Sets both flags the mouse hook checks, and resets the select-all image to the
            // unticked look each time the form is shown or hidden.
            this.IsShowWindow = isShow;
            GlobaVariable.IsMainClose = isShow;
            _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor"));
            this.Visibility(isShow);
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="apiGroup"></param>
        internal void SetData(ApiGroup apiGroup, SelectUserType selectUserType, string titleText, string btnText = "确定", string btnCancel = "取消", string allSelectText = "全选", string seachText = "搜索", string tipsText = "只能选择一个群主")
        {
            // Only the style and search-box setup run on the calling thread; the rest runs in a
            // background task, so the list is still being built when this method returns.
            _TH.SetControlVisibleandEnabled(this, true);
            SetStyles();
            _TH.SetTextBoxText(TxtSearch, seachText);
            _SearchText = seachText;
            TaskEx.Run(() =>
            {
                _TipsText = tipsText;
                _ApiGroup = apiGroup;
                _SelectUserType = selectUserType;
                // Cancel stays disabled until the rebuild finishes, so a cancel cannot start its
                // own clear while this task is clearing and binding.
                _TH.SetControlEnabled(Btcan, false);
                _TH.SetControlEnabled(LabCan, false);
                // Passing true clears every row, including ticked ones left from an earlier use.
                RemoveControl(true);
                _TH.SetLabelText(labelTitle, titleText);
                _TH.SetLabelText(labelAllSelect, allSelectText);
                _TH.SetLabelText(LabOK, btnText);
                _TH.SetLabelText(LabCan, btnCancel);
                BindData();//绑定组信息
                // Delete allows select-all; Select disables it so a single choice cannot be
                // replaced by a whole-group tick.
                switch (selectUserType)
                {
                    case SelectUserType.Delete://全选
                        _TH.SetControlEnabled(PicSelectALL, true);
                        _TH.SetControlEnabled(labelAllSelect, true);
                        break;
                    case SelectUserType.Select://单选
                        _TH.SetControlEnabled(PicSelectALL, false);
                        _TH.SetControlEnabled(labelAllSelect, false);
                        break;
                    default: break;
                }
                _TH.SetControlEnabled(Btcan, true);
                _TH.SetControlEnabled(LabCan, true);
                LoadMyScrollBar(false);
            });
        }

        /// <summary>
        /// Any exception from the base call is swallowed; if no handle exists afterwards,
        /// RecreateHandle is tried once. The return inside try still runs the finally block, which
        /// then does nothing because the handle exists.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!IsHandleCreated)
            {
                try
                {
                    base.CreateHandle();
                    return;
                }
                catch { }
                finally
                {
                    if (!IsHandleCreated)
                    {
                        RecreateHandle();
                    }
                }
            }
        }

        /// <summary>
        /// 人员被点击事件
        /// </summary>
        void OrganizationUser_ClickEvent(string strUserID)
        {
            // Rescans every row after any row click. Example: three rows with two ticked gives
            // IsSelectALL false and IsSelectData true, so OK is enabled with the normal select-all
            // image. With no rows the loop never runs, leaving IsSelectALL true and IsSelectData
            // false.
            IsSelectALL = true;
            IsSelectData = false;
            foreach (OrganizationUser Item in FlUserList.Controls)
            {
                if (Item.IsSelect == false)
                {
                    IsSelectALL = false;
                }
                else
                {
                    IsSelectData = true;
                }
            }
            //设置全选按钮的值
            if (IsSelectALL)
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor"));
            }
            //设置确定按钮是否可以操作以及确定按钮的样式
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

        /// <summary>
        /// 鼠标进入成员选择容器
        /// </summary>
        void organizationUser_MouseEnter(object sender, EventArgs e)
        {
            // Wired in BindData to each row's GotFocus and LostFocus, not to mouse events, and
            // unwired in RemoveAll and RemoveControl.
            _TH.SetControlBackColor((Control)sender, Color.FromArgb(223, 238, 240));
        }
        /// <summary>
        /// 鼠标离开成员选择容器
        /// </summary>
        void organizationUser_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackColor((Control)sender, Color.FromArgb(255, 255, 255));
        }

        #region 数据绑定

        /// <summary>
        /// 生成联系人
        /// </summary>
        ApiContact GetApiContact(ApiGroupMember apiGroupMember)
        {
            // Maps a group member onto the contact shape a row displays; Number and UserId both
            // take the member's UserId, and Col is fixed to "User".
            ApiContact Item = new ApiContact();
            Item.Col = "User";
            Item.LocalUrl = apiGroupMember.LocalUrl;
            Item.Number = apiGroupMember.UserId;
            Item.PositionId = apiGroupMember.PositionId;
            Item.PositionName = apiGroupMember.PositionName;
            Item.UserId = apiGroupMember.UserId;
            Item.UserName = apiGroupMember.UserName;
            Item.UserPir = apiGroupMember.UserPir;
            return Item;
        }
        #endregion

        private void SelectUser_Load(object sender, EventArgs e)
        {
            // Every handler added here is removed in SelectUser_FormClosing; removal works with
            // new delegate instances because delegates to the same target and method compare
            // equal.
            HooKHelper.OnMouseActivity += new MouseEventHandler(HooKHelper_OnMouseActivity);
            myScrollBarUserList.Scroll += new ScrollEventHandler(this.MyScrollBarUserList_Scroll);
            this.TxtSearch.LostFocus += new EventHandler(this.TxtSearch_LostFocus);
            this.TxtSearch.GotFocus += new EventHandler(this.TxtSearch_GotFocus);
            _TH.SetPictureBoxImage(PicSearch_nor, ResourceSkpeeperManager.GetImage("Search_nor"));
            _TH.SetPictureBoxImage(PicSearchClose, ResourceSkpeeperManager.GetImage("btn_del_search_nor"));
            _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor"));
            _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("cancel_btn_nor"));
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_nor"));
            _TH.SetControlVisibleandEnabled(PicSearchClose, false);

            _TH.SetControlRegion(this, Logic.Customontrol.RoundRectOperation.DrawRoundRect(Width, Height, 12));
            // Clips the clear-search icon to a circle so clicks on its corners miss it.
            _TH.SetControlRegion(PicSearchClose, GetPse(PicSearchClose));
        }

        private Region GetPse(PictureBox picture)
        {
            // The ellipse is inscribed in the picture box's client rectangle, so a 16x16 box gives
            // a 16-pixel circle.
            System.Drawing.Drawing2D.GraphicsPath G = new System.Drawing.Drawing2D.GraphicsPath();
            G.AddEllipse(picture.ClientRectangle);
            G.CloseFigure();
            return new Region(G);
        }

        private void SelectUser_FormClosing(object sender, FormClosingEventArgs e)
        {
            HooKHelper.OnMouseActivity -= new MouseEventHandler(HooKHelper_OnMouseActivity);
            myScrollBarUserList.Scroll -= new ScrollEventHandler(this.MyScrollBarUserList_Scroll);
            this.TxtSearch.LostFocus -= new EventHandler(this.TxtSearch_LostFocus);
            this.TxtSearch.GotFocus -= new EventHandler(this.TxtSearch_GotFocus);
        }

        void HooKHelper_OnMouseActivity(object sender, MouseEventArgs e)
        {
            // Receives mouse activity from the global hook. The event's X and Y are compared with
            // screen rectangles, so a left or right click anywhere outside the form hides it.
            if (IsShowWindow && GlobaVariable.IsMainClose)
            {
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    Rectangle pSelectStructureRectangle = this.RectangleToScreen(this.DisplayRectangle);
                    if (!FormHelper.ISContains(pSelectStructureRectangle, e.X, e.Y))
                    {
                        GlobaVariable.IsMainClose = false;
                        this.IsShowWindow = false;
                        this.Visibility(false);
                    }
                    // Runs on every click, even one that has just hidden the form: a click inside
                    // the search panel applies the focused style and clears the placeholder, while
                    // a click outside restores the placeholder when the box is empty.
                    Rectangle txtSearch = this.PlSearchControlBox.RectangleToScreen(this.PlSearchControlBox.DisplayRectangle);
                    if (!FormHelper.ISContains(txtSearch, e.X, e.Y))
                    {
                        TxtSearch_TextChanged(TxtSearch, null);
                        TxtSearch_LostFocus(TxtSearch, null);
                    }
                    else
                    {
                        TxtSearch_TextChanged(TxtSearch, null);//如果点击输入框  就执行输入框的文字改变时间  显示文本框获取焦点事件
                        TxtSearch_GotFocus(TxtSearch, null);
                    }
                }
                else
                {
                    //鼠标移动事件
                    if (e.Button == MouseButtons.None && e.Delta == 0)
                    {
                        this.MouseMonve(sender, e);
                    }
                    else if (e.Delta != 0)//鼠标滚轮事件
                    {
                        this.MouseRoll(sender, e);
                    }
                }
            }
        }

        #region SetStyles设置绘图项
        private void SetStyles()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion

        #region 文本框失去/获得 焦点

        /// <summary>
        /// The clear icon shows only for nonblank text other than the placeholder; otherwise it
        /// hides and the slider height is recomputed.
        /// </summary>
        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            string searchText = TxtSearch.Text.Trim();
            if (searchText != _SearchText && searchText != string.Empty)
            {
                _TH.SetControlVisibleandEnabled(PicSearchClose, true);
            }
            else
            {
                _TH.SetControlVisibleandEnabled(PicSearchClose, false);
                LoadMyScrollBar(false);
            }
        }

        private void TxtSearch_GotFocus(object sender, EventArgs e)
        {
            SetHover();
            // Clears the box only while it still shows the placeholder, so typed text survives a
            // focus change.
            if (TxtSearch.Text.Trim() == this._SearchText) 
                _TH.SetTextBoxText(TxtSearch, string.Empty);
        }

        private void TxtSearch_LostFocus(object sender, EventArgs e)
        {
            SetLeave();
            // Puts the placeholder back only when the box is blank.
            if (TxtSearch.Text.Trim() == string.Empty && this._SearchText != null)
                _TH.SetTextBoxText(TxtSearch, _SearchText);
        }

        /// <summary>
        /// 鼠标离开样式
        /// </summary>
        private void SetLeave()
        {
            PlSearchControlBox.BackColor = Color.FromArgb(217, 223, 237);
            TxtSearch.BackColor = Color.FromArgb(217, 223, 237);
            TxtSearch.BorderStyle = BorderStyle.None;
            TxtSearch.Font = _SearchFont;
            TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
        }

        /// <summary>
        /// 鼠标移入样式
        /// </summary>
        private void SetHover()
        {
            // Differs from SetLeave in its white background and in giving the search panel a
            // single-line border.
            PlSearchControlBox.BackColor = Color.FromArgb(255, 255, 255);
            TxtSearch.BackColor = Color.FromArgb(255, 255, 255);
            TxtSearch.BorderStyle = BorderStyle.None;
            TxtSearch.Font = _SearchFont;
            TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);

            PlSearchControlBox.BorderStyle = BorderStyle.FixedSingle;
        }
        #endregion

        /// <summary>
        /// 设置滚动条的值
        /// </summary>
        private void LoadMyScrollBar(bool IsShow)
        {
            // The slider height is the track height times the visible share of the content,
            // floored and capped at the track height minus 100. Example: track 314, panel 314,
            // content 628 gives 0.5 and a 157 slider; when everything fits the share is 1, so 314
            // is capped to 214.
            _ScrollBaH = myScrollBarUserList.Height;
            _PanelShowH = FlUserList.Height;
            _PanelLayoutH = panelUserListMax.Height;
            _PanelLayoutDRH = panelUserListMax.DisplayRectangle.Height;
            _SbrScale = _PanelLayoutH / (_PanelLayoutDRH);
            _SBrHeight = Math.Floor(_ScrollBaH * _SbrScale);
            if (_SBrHeight > _ScrollBaH - 100)
                _SBrHeight = _ScrollBaH - 100;
            // Needed because this method is also called from the background tasks started in
            // SetData and BindData.
            if (myScrollBarUserList.InvokeRequired)
            {
                myScrollBarUserList.Invoke(new Action(() =>
                {
                    myScrollBarUserList.SliderHeight = (int)_SBrHeight;
                }));
            }
            else
            {
                myScrollBarUserList.SliderHeight = (int)_SBrHeight;
            }
            // Every call in this class passes false, so the bar stays hidden until MouseMonve
            // shows it.
            _TH.SetControlVisibleandEnabled(myScrollBarUserList, IsShow);
        }

        /// <summary>
        /// Sbr滚动条事件
        /// </summary>
        void MyScrollBarUserList_Scroll(object sender, ScrollEventArgs e)
        {
            // Maps the bar's value, taken as 0 to 100, to a pixel offset in the hidden content.
            // Example: content 628, panel 314, value 50 gives 157. Nothing moves unless
            // GlobaVariable.IsShowOrganization is set.
            if (GlobaVariable.IsShowOrganization)
                panelUserListMax.AutoScrollPosition = new Point(0, (int)Math.Floor(myScrollBarUserList.Value * ((_PanelLayoutDRH - _PanelLayoutH) / 100)));
        }

        /// <summary>
        /// 鼠标移动事件的判断
        /// </summary>
        void MouseMonve(object sender, MouseEventArgs e)
        {
            // Shows the scroll bar only while the pointer is over the list's visible area on
            // screen.
            Rectangle mo = this.FlUserList.RectangleToScreen(FlUserList.DisplayRectangle);
            if (FormHelper.ISContains(mo, e.X, e.Y))
            {
                _TH.SetControlVisibleandEnabled(myScrollBarUserList, true);
            }
            else
            {
                _TH.SetControlVisibleandEnabled(myScrollBarUserList, false);
            }
        }

        /// <summary>
        /// 鼠标滚轮事件的判断
        /// </summary>
        void MouseRoll(object sender, MouseEventArgs e)
        {

            // The hit area is widened to the form's width so the scroll bar column on the right
            // also counts. The new pixel offset is the old one minus Delta. Example: value 20,
            // hidden height 800, Delta 120 gives 160 - 120 = 40 pixels, which is 5 percent. With
            // Delta -120 it gives 280 pixels, 35 percent; the offset is clamped to the hidden height.
            Rectangle mo = this.panelUserListMax.RectangleToScreen(panelUserListMax.DisplayRectangle);
            mo.Width = this.Width;
            if (FormHelper.ISContains(mo, e.X, e.Y))
            {
                double HideH = Math.Max(panelUserListMax.DisplayRectangle.Height - panelUserListMax.Height, 1d);
                double PosData = Math.Min(Math.Max(myScrollBarUserList.Value / 100d * HideH - e.Delta, 0d), HideH);
                double PosData2 = ((PosData) / HideH) * 100;
                if (PosData2 > 100)
                {
                    PosData2 = 100;
                }
                if (PosData2 < 0)
                {
                    PosData2 = 0;
                }
                myScrollBarUserList.Value = GetInt(PosData2, e.Delta);
                panelUserListMax.AutoScrollPosition = new Point(0, (int)PosData);
            }
        }

        #region 全选按钮事件
        /// <summary>
        /// Truncates the percentage and nudges it by one only when there was a fraction: up for
        /// negative deltas, capped at 100, and down for positive ones, floored at 0. Example: 12.5
        /// gives 13 with Delta -120 and 11 with Delta 120; a whole 12 stays 12.
        /// </summary>
        int GetInt(double value,int intdata)
        {
            var Intdata = (int)value;
            if (Intdata < value)
            {
                if (intdata < 0)
                {
                    Intdata++;
                    if (Intdata > 100)
                    {
                        Intdata = 100;
                    }
                }
                else
                {
                    Intdata--;
                    if (Intdata < 0)
                    {
                        Intdata = 0;
                    }
                }
            }
            return Intdata;
        }

        /// <summary>
        /// 全选按钮鼠标按下事件
        /// </summary>
        private void labelAllSelect_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed look: the disabled-style variant of the current ticked or unticked image.
            if (IsSelectALL)
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre_dis"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor_dis"));
            }
        }

        /// <summary>
        /// 全选鼠标进入事件
        /// </summary>
        void labelAllSelect_MouseEnter(object sender, EventArgs e)
        {
            if (!IsSelectALL)
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor_hov"));
            else
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre_hov"));
        }

        /// <summary>
        ///  全选鼠标离开事件
        /// </summary>
        void labelAllSelect_MouseLeave(object sender, EventArgs e)
        {
            if (IsSelectALL)
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor"));
            }
        }

        /// <summary>
        /// 全选鼠标弹起事件
        /// </summary>
        void labelAllSelect_MouseUp(object sender, MouseEventArgs e)
        {
            if (!IsSelectALL)
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor_hov"));
            else
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre_hov"));
        }

        /// <summary>
        /// 全选按钮点击事件
        /// </summary>
        void labelAllSelect_Click(object sender, EventArgs e)
        {
            // Sets IsSelect directly on every row. The image follows ISClickSelectALL rather than
            // the IsSelectALL field that the hover and press handlers read.
            ISClickSelectALL = !ISClickSelectALL;
            foreach (OrganizationUser Item in FlUserList.Controls)
            {
                Item.IsSelect = ISClickSelectALL;
            }

            if (ISClickSelectALL)
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor"));
            }
        }
        #endregion

        #region 底部按钮确定/取消
        /// <summary>
        /// 确定按钮点击事件
        /// </summary>
        private void BtOK_Click(object sender, EventArgs e)
        {
            // Validates the ticks before acting. The dialog hides and OnSelectUser fires only when
            // some row is ticked and the mode's count rule holds. A failed rule shows the tip only
            // in Select mode; Delete mode with nothing ticked does nothing here. The event reads
            // the rows synchronously, before the background clear removes them.
            var re = GetRe();
            if (IsSelectData && re)
            {
                Visibility(false);
                SelectOrganizaionFun();
            }

            if (!re && _SelectUserType == SelectUserType.Select)
            {
                ShowTips();
                return;
            }
            TaskEx.Run(() =>
            {
                RemoveControl();
            });
        }

        bool GetRe()
        {
            // Example: in Select mode two ticked rows fail the exactly-one rule and produce the
            // tip, while in Delete mode the same two pass.
            List<string> selectUserList = GetSelectCountItem();
            bool tempbool = false;
            switch (_SelectUserType)
            {
                case SelectUserType.Delete://全选
                    if (selectUserList.Count>0)
                    {
                        tempbool = true;
                    }
                    break;
                case SelectUserType.Select://单选
                    if (selectUserList.Count == 1)
                    {
                        tempbool = true;
                    }
                    break;
                default: break;
            }
            return tempbool;
        }


        /// <summary>
        /// 选择组织架构方法
        /// </summary>
        void SelectOrganizaionFun()
        {
            // With no subscriber the ticked ids are never collected and nothing is reported.
            if (OnSelectUser != null)
            {
                List<string> selectUserList = GetSelectCountItem();
                OnSelectUser(selectUserList, this._SelectUserType);
            }

        }
        #endregion

        #region 成员选择按钮操作
        /// <summary>
        /// 获取已选择的控件数量
        /// </summary>
        /// <returns></returns>
        List<string> GetSelectCountItem()
        {
            // Ids come from each row's Tag, which BindData sets to the member's UserId; the order
            // is the order of FlUserList.Controls.
            List<string> selectUserList = new List<string>();

            foreach (Control Item in this.FlUserList.Controls)
            {
                OrganizationUser p = (OrganizationUser)Item;
                if (p.IsSelect)
                {
                    selectUserList.Add(Item.Tag.ToString());
                }
            }
            return selectUserList;
        }
        #endregion

        #region 按钮的鼠标事件
        /// <summary>
        /// 确定按钮鼠标按下事件
        /// </summary>
        private void BtOK_MouseDown(object sender, MouseEventArgs e)
        {
            // The OK button and its label share four handlers that pick the pressed, hover or
            // normal image. A "sure" image with white text is used when something is ticked, and a
            // "cancel" image with black text otherwise. Each handler also resets the enabled state
            // from IsSelectData.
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

        /// <summary>
        /// 确定按钮鼠标进入事件
        /// </summary>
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

        /// <summary>
        /// 确定按钮鼠标离开事件
        /// </summary>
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
            // The tip from a rejected OK click stays up until the pointer leaves the OK button or
            // its label.
            HideTips();
        }

        /// <summary>
        /// 确定按钮鼠标弹起事件
        /// </summary>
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
        /// 取消按钮点击事件
        /// </summary>
        private void Btcan_Click(object sender, EventArgs e)
        {
            // The form is disabled at once; rows are cleared and the form hidden on a background
            // task, so handlers still queued for the form find it already disabled.
            _TH.SetControlVisibleandEnabled(this, false);
            _TH.SetControlEnabled(Btcan, false);
            TaskEx.Run(() =>
            {
                RemoveControl();
                Visibility(false);
            });
        }


        /// <summary>
        /// 取消按钮鼠标按下
        /// </summary>
        private void LabCan_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_pre"));
        }

        /// <summary>
        /// 取消按钮鼠标移入
        /// </summary>
        private void LabCan_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_hov"));
        }

        /// <summary>
        /// 取消按钮鼠标离开
        /// </summary>
        private void LabCan_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_nor"));
        }

        /// <summary>
        /// 取消按钮鼠标弹起
        /// </summary>
        private void LabCan_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_hov"));
        }
        #endregion


        /// <summary>
        /// 回车搜索
        /// </summary>
        private void TxtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // On Enter (or a Control key code), unticked rows are dropped and BindData adds
            // matching members; ticked rows stay, and BindData's name check keeps them from being
            // added twice.
            if (e.KeyCode == Keys.Control || e.KeyCode == Keys.Return)
            {
                RemoveControl(false);
                BindData();
            }
        }

        /// <summary>
        /// 移除容器内的控件
        /// </summary>
        void RemoveAll()
        {
            // Handlers are detached before the rows are cleared so no row keeps a handler pointing
            // at this form. The height is then set to 1 so BindData's 40-per-row count starts from
            // nearly zero.
            foreach (OrganizationUser Item in FlUserList.Controls)
            {
                Item.GotFocus -= new EventHandler(this.organizationUser_MouseEnter);
                Item.LostFocus -= new EventHandler(this.organizationUser_MouseLeave);
                Item.ClickEvent -= new OrganizationUser.OnclickEventHelper(this.OrganizationUser_ClickEvent);
            }
            if (FlUserList.InvokeRequired)
            {
                FlUserList.Invoke(new Action(() =>
                {
                    FlUserList.Controls.Clear();
                }));
            }
            else
            {
                FlUserList.Controls.Clear();
            }
            _TH.SetControlHeight(FlUserList, 1);
        }

        /// <summary>
        /// 移除部分容器内的控件
        /// </summary>
        void RemoveControl(bool isShowSelect = true)
        {
            if (isShowSelect)
            {
                RemoveAll();//如果要取消/关闭/隐藏窗体  就清除绘图区所有已绘制的控件
            }
            else//如果是搜索  输入框判断到键盘抬起事件  即非选中的都清除
            {
                // Re-scans until every row left is ticked, removing each unticked row and
                // shrinking the list by that row's height, with a 5 ms pause between passes. With
                // nothing ticked, the loop ends only when the list is empty.
                while (GetSelectCountItem().Count != FlUserList.Controls.Count)
                {
                    foreach (Control Item in this.FlUserList.Controls)
                    {
                        OrganizationUser p = (OrganizationUser)Item;
                        if (!p.IsSelect)
                        {
                            _TH.SetControlHeight(FlUserList, FlUserList.Height - p.Height);
                            p.GotFocus -= new EventHandler(organizationUser_MouseEnter);
                            p.LostFocus -= new EventHandler(organizationUser_MouseLeave);
                            p.ClickEvent -= new OrganizationUser.OnclickEventHelper(OrganizationUser_ClickEvent);
                            // Clears only the local variable; the row is taken out by the
                            // following removal call.
                            p = null;
                            _TH.ControlsRemove(FlUserList, Item);
                        }
                    }
                    System.Threading.Thread.Sleep(5);
                }
                // Passing through LabOK_MouseLeave also hides any tip that is showing.
                LabOK_MouseLeave(BtOK, null);//重置确定按钮的样式
                LoadMyScrollBar(false);//重置滚动条
            }
        }

        #region 绑定数据
        void BindData()
        {
            // Starts from the current height and adds 40 for each member not yet shown, matching the fixed
            // row height. Matching is a substring test on UserName or PositionName; an empty
            // search text matches every member because IndexOf of "" is 0.
            int FlUserListH = FlUserList.Height;
            string searchText = TxtSearch.Text.Trim();
            if (_SearchText != searchText)
            {
                foreach (ApiGroupMember apiGroupMemberContact in _ApiGroup.GroupMember)
                {
                    if (apiGroupMemberContact.UserName.IndexOf(searchText) >= 0 || apiGroupMemberContact.PositionName.IndexOf(searchText) >= 0)
                    {
                        if (!FlUserList.Controls.ContainsKey("organizationUser" + apiGroupMemberContact.UserId))
                            FlUserListH += 40;
                        BindData(apiGroupMemberContact);
                    }
                }
            }
            else
            {
                foreach (ApiGroupMember apiGroupMemberContact in _ApiGroup.GroupMember)
                {
                    // Each task gets its own copy; without it, closures over the foreach variable
                    // can all see the last member under C# versions before 5.
                    ApiGroupMember apiGroupMember = apiGroupMemberContact;
                    bool IsNew = !FlUserList.Controls.ContainsKey("organizationUser" + apiGroupMember.UserId);
                    TaskEx.Run(() =>
                    {
                        BindData(apiGroupMember);
                    });
                    if (IsNew)
                        FlUserListH += 40;
                }
            }
            _TH.SetControlHeight(FlUserList, FlUserListH);
            LoadMyScrollBar(false);
        }
        void BindData(ApiGroupMember apiGroupMember)
        {
            TaskEx.Run(() =>
            {
                // Rows are named "organizationUser" plus the UserId, so a member whose row already
                // exists, such as a ticked row kept through a search, is skipped.
                if (FlUserList.Controls.ContainsKey("organizationUser" + apiGroupMember.UserId))
                { }
                else
                {
                    OrganizationUser organizationUser = new OrganizationUser();
                    organizationUser.SetApiContact(GetApiContact(apiGroupMember));
                    _TH.SetControlLocation(organizationUser, new System.Drawing.Point(0, 0));
                    _TH.SetControlMargin(organizationUser, new Padding(0));
                    _TH.SetControlName(organizationUser, "organizationUser" + apiGroupMember.UserId);
                    _TH.SetControlSize(organizationUser, new Size(280, 40));
                    organizationUser.MinimumSize = new System.Drawing.Size(280, 40);
                    organizationUser.MaximumSize = new System.Drawing.Size(280, 40);
                    // The Tag is the only place GetSelectCountItem reads the user id from.
                    organizationUser.Tag = apiGroupMember.UserId;
                    _TH.SetControlDockStyle(organizationUser, DockStyle.Top);
                    organizationUser.GotFocus += new EventHandler(this.organizationUser_MouseEnter);
                    organizationUser.LostFocus += new EventHandler(this.organizationUser_MouseLeave);
                    organizationUser.ClickEvent += new OrganizationUser.OnclickEventHelper(this.OrganizationUser_ClickEvent);
                    organizationUser.SuspendLayout();
                    _TH.AddControlObject(FlUserList, organizationUser);
                }
            });
        }
        #endregion

        /// <summary>
        /// 显示提示
        /// </summary>
        void ShowTips()
        {
            // Places the tip relative to the OK button in the primary screen's working area.
            // Example: button left at 600 and tip width 200 give x = 500 + 10 = 510. Past the
            // right edge the tip is pinned in from it. It sits 14 pixels below the button, or 14
            // pixels plus the button's height above its top when it would run off the bottom.
            _showTips.TipsText = _TipsText;
            int height = Screen.PrimaryScreen.WorkingArea.Height;
            int width = Screen.PrimaryScreen.WorkingArea.Width;
            Rectangle ReOK = BtOK.RectangleToScreen(BtOK.DisplayRectangle);
            int tempx = ReOK.X - ((int)_showTips.Width / 2);
            if (tempx > width - BtOK.Width / 2)
            {
                tempx = width - _showTips.Width - BtOK.Width / 2;
            }
            else
            {
                tempx = tempx + 10;
            }
            if (ReOK.Y + ReOK.Height + 14 < height)
            {
                _showTips.Location = new Point(tempx, ReOK.Y + ReOK.Height + 14);
            }
            else
            {
                _showTips.Location = new Point(tempx, ReOK.Y - ReOK.Height - 14);
            }
            _showTips.ShowHideForm(true);
        }

        /// <summary>
        /// 隐藏提示
        /// </summary>
        void HideTips()
        {
            _showTips.ShowHideForm(false);
        }

        private void PicSearchClose_Click(object sender, EventArgs e)
        {
            // Restoring the placeholder makes BindData take its no-filter branch, so every missing
            // member is added back and existing rows, ticked or not, stay as they are.
            _TH.SetTextBoxText(TxtSearch, _SearchText);
            _TH.SetControlVisibleandEnabled(PicSearchClose, false);
            LoadMyScrollBar(false);
            BindData();
        }
    }
}
