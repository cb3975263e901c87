/*
 * Runs a contact picker window with a department tree on the left (either the full tree or a
 * search-result tree, only one visible at a time) and the members of the picked department on the
 * right as 40-pixel selectable rows. Loading runs on background threads started through
 * Main_Load.ThreadHelp or TaskEx.Run, and control updates go through _TH. Picking a department
 * raises OrgGetUser, which fetches its users and appends rows to FlUserList. The rows' selection
 * drives the select-all icon and the OK button. Confirming raises SelectOrganizaion with the Tag
 * (user ID) of every selected row. Shared flags coordinate these paths: GlobaVariable.IsMainClose
 * while a reload runs, GlobaVariable.IsShowOrganization for visibility, and IsSeach for search
 * mode.
 */
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Customontrol;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Logic.Organization;
using Valnetor.PCsKeeper.Logic.Win32;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    /// <summary>
    /// Borderless, fixed-size dialog derived from ShadowForm. It draws its own scrollbars
    /// (myScrollBar) and positions the AutoScroll panels from their slider percentage instead of
    /// showing the panels' native scrollbars.
    /// </summary>
    internal partial class Contact : ShadowForm
    {
        #region property



        /// <summary>
        /// Receives every control update made from background threads in this class, built in the
        /// constructor with this form as its owner.
        /// </summary>
        private ThreadEntrustment _TH { get; set; }
        /// <summary>
        /// 搜索框字体
        /// </summary>
        private readonly Font _SearchFont = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));

        /// <summary>
        /// Localized strings. Its Search text doubles as the search box placeholder, so code that
        /// reads the box compares against it before treating the text as a query.
        /// </summary>
        private Language.Controls.Organization _Language { get; set; }

        /// <summary>
        /// Source of department trees (GetOrg, ResetOrg, GetOrg with a keyword) and of a
        /// department's users (UserList).
        /// </summary>
        private OrgUser _orgUser = new OrgUser();

        /// <summary>
        /// Set by the refresh label so the next LoadData calls ResetOrg instead of GetOrg. LoadData
        /// clears it again after one use.
        /// </summary>
        private bool IsReset { get; set; }

        /// <summary>
        /// True when every row in FlUserList is selected, as recomputed by
        /// OrganizationUser_ClickEvent. It only chooses which select-all icon the hover and press
        /// handlers show.
        /// </summary>
        private bool IsSelectALL = false;

        /// <summary>
        /// Toggle state of the select-all label. Each click flips it and pushes the new value to
        /// every row.
        /// </summary>
        private bool ISClickSelectALL = false;

        /// <summary>
        /// True when at least one row is selected. It gates the OK button's look, its Enabled
        /// state, and whether LabOK_Click raises SelectOrganizaion.
        /// </summary>
        private bool IsSelectData = false;

        /// <summary>
        /// True while a keyword search's results are shown. OrgGetUser then appends rows instead of
        /// clearing unselected ones, and the scroll math measures the search list instead of the
        /// main list.
        /// </summary>
        private bool IsSeach = false;

        /// <summary>
        /// Caller-supplied mode stored by ShowForm and handed back unchanged in SelectOrganizaion.
        /// </summary>
        private OpenOrganizationType _OpenOrganizationType;

        #endregion

        #region 成员

        #region 私有成员

        /// <summary>
        /// Win32 values used by panelTop_MouseDown. Posting WM_SYSCOMMAND with SC_MOVE + HTCAPTION
        /// makes Windows start a caption-style drag of this borderless window.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MOVE = 0xF010;
        private const int HTCAPTION = 2;

        /// <summary>
        /// Cached measurements for the right-hand custom scrollbar, written by
        /// LoadMyRightScrollBar. myScrollBarUserList_Scroll reads RightPanelLayoutDRH and
        /// RightPanelLayoutH from here, so those must have been computed at least once before the
        /// first scroll.
        /// </summary>
        private double RightPanelShowH = 0, RightPanelLayoutH = 0, RightPanelLayoutDRH = 0, RightSbrScale = 0, RightSBrHeight = 0, RightScrollBaH = 0;
        /// <summary>
        /// Same cache for the left-hand department scrollbar, written by LoadMyLeftScrollBar and
        /// read by PanelScrollBar_Scroll.
        /// </summary>
        private double LeftPanelShowH = 0, LeftPanelLayoutH = 0, LeftPanelLayoutDRH = 0, LeftSbrScale = 0, LeftSBrHeight = 0, LeftScrollBaH = 0;

        #endregion

        #region 公有成员

        /// <summary>
        /// 用于传入任意参数
        /// </summary>
        internal object ObjectData;

        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// The order is required: controls must exist before _TH and the handlers touch them.
        /// Organization_Load() starts the first LoadData thread, so the department tree begins
        /// loading as soon as the form is constructed.
        /// </summary>
        internal Contact()
        {
            InitializeComponent();
            _TH = new ThreadEntrustment(this);
            _Language = LanguageLogic.GetLanguage<Language.Controls.Organization>();
            if (_Language != null)
            {
                // Puts the localized placeholder into the empty search box. It is skipped when no
                // language pack was found.
                _TH.SetTextBoxText(TxtSearch, _Language.Search);
            }
            myScrollBarUserList.Scroll += new ScrollEventHandler(myScrollBarUserList_Scroll);
            OrganizationPanelScrollBar.Scroll += new ScrollEventHandler(PanelScrollBar_Scroll);
            Organization_Load();
            // Both the main and the search department list report a picked department through the
            // same handler, so the right-hand list behaves the same in both modes.
            OrganizationFlConversationBox.OrgGetUser += OrganizationFlConversationBox_OrgGetUser;
            OrganizationSeachFlConversationBox.OrgGetUser += OrganizationFlConversationBox_OrgGetUser;
        }
        #endregion

        #region 事件

        /// <summary>
        /// Signature of the confirm callback: the selected user IDs, the open mode given to
        /// ShowForm, and ObjectData.
        /// </summary>
        public delegate void SelectOrganizaionEventHelper(List<string> userList, OpenOrganizationType openOrganizationType, object obj);

        /// <summary>
        /// Raised only from SelectOrganizaionFun, which runs when OK is clicked with at least one
        /// row selected.
        /// </summary>
        public event SelectOrganizaionEventHelper SelectOrganizaion;

        #endregion

        #region 系统函数

        /// <summary>
        /// Entry point for callers to show or hide the dialog. It resets the left slider to the
        /// top, records the mode and the visibility flag, then does the heavier reset on a
        /// background thread through ShowForm(object).
        /// </summary>
        internal void ShowForm(bool isShow, OpenOrganizationType openOrganizationType)
        {
            // The call may come from any thread, so the scrollbar value is set through Invoke when
            // the caller is not on the control's thread.
            if (OrganizationPanelScrollBar.InvokeRequired)
            {
                OrganizationPanelScrollBar.Invoke(new Action(() =>
                {
                    OrganizationPanelScrollBar.Value = 0;
                }));
            }
            else
            {
                OrganizationPanelScrollBar.Value = 0;
            }
            _OpenOrganizationType = openOrganizationType;
            GlobaVariable.IsShowOrganization = isShow;
            Thread th = new Thread(new ParameterizedThreadStart(ShowForm));
            th.IsBackground = true;
            th.Priority = ThreadPriority.Highest;
            Main_Load.ThreadHelp.StartThread(th);
        }

        /// <summary>
        /// Background half of ShowForm. The argument it receives is handed back to
        /// Main_Load.ThreadHelp.StopThred when it finishes, so every exit must reach that last
        /// line.
        /// </summary>
        private void ShowForm(object objID)
        {
            SetStyles();
            // Visibility reads the flag that the public ShowForm set just before starting this
            // thread.
            Visibility(GlobaVariable.IsShowOrganization);
            _TH.SetTextBoxText(TxtSearch, _Language.Search);
            _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor"));
            IsSelectData = false;
            // Empties the member list entirely, including selected rows, detaching this form's
            // handlers from each row before removing it. The outer while repeats the sweep until
            // no child is left.
            while (FlUserList.Controls.Count != 0)
            {
                foreach (Control ct in FlUserList.Controls)
                {
                    OrganizationUser us = (OrganizationUser)ct;
                    if (us != null)
                    {
                        us.GotFocus -= organizationUser_MouseEnter;
                        us.LostFocus -= organizationUser_MouseLeave;
                        us.ClickEvent -= OrganizationUser_ClickEvent;
                        us = null;
                    }
                    _TH.ControlsRemove(FlUserList, ct);
                }
            }
            LabOK_MouseLeave(BtOK, null);
            // Re-selects the first department so the right side is repopulated for the fresh
            // session.
            ClickOneControl();
            LoadMyRightScrollBar(false);
            Main_Load.ThreadHelp.StopThred(objID);
        }

        /// <summary>
        /// Opens the first department automatically. It is skipped when
        /// GlobaVariable.IsSingleTalkClick is set. It runs on a task because it sleeps and waits.
        /// </summary>
        private void ClickOneControl()
        {
            if (GlobaVariable.IsSingleTalkClick)
            {
                return;
            }
            TaskEx.Run(() =>
            {
                // Polls every 50 ms until a running reload has cleared IsMainClose. This lets
                // LoadData start the auto-click before the tree is marked ready.
                while (GlobaVariable.IsMainClose)
                {
                    Thread.Sleep(50);
                }
                if (OrganizationFlConversationBox.Controls.Count > 0 && GlobaVariable.IsShowOrganization)
                {
                    // Assumes the first child of the department list is a FlowLayoutPanel of
                    // Panels. It clicks the first and, if present, the second panel of that inner
                    // list, 50 ms apart.
                    FlowLayoutPanel flcromax = (FlowLayoutPanel)OrganizationFlConversationBox.Controls[0];
                    if (flcromax.Controls.Count > 0)
                    {
                        Panel pl = (Panel)flcromax.Controls[0];
                        OrganizationFlConversationBox.PanelClick(pl);
                        Thread.Sleep(50);
                        if (flcromax.Controls.Count > 1)
                        {
                            OrganizationFlConversationBox.PanelClick((Panel)flcromax.Controls[1]);
                            Thread.Sleep(50);
                        }
                        //点击一次，无法捕捉事件，手动点击一次
                        var point = Control.MousePosition;
                        NativeMethods.MouseEventClick(this.Left + 105, this.Top + 163);
                        NativeMethods.SetCursorPos(point.X, point.Y);
                    }
                }
            });
        }

        /// <summary>
        /// Enables double buffering and full repaint on resize to reduce flicker while rows are
        /// added and removed from other threads.
        /// </summary>
        private void SetStyles()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Background loader for the department tree, started by Organization_Load() and
        /// labRefresh_Click. It disables refresh, clears every member row, resets button images,
        /// fetches the tree, fills OrganizationFlConversationBox, and then restores refresh.
        /// </summary>
        private void LoadData(object objid)
        {
            // No rows remain after the clear below, so nothing is selected and the OK button must
            // read as disabled.
            IsSelectData = false;
            _TH.SetControlEnabled(labRefresh, false);
            _TH.SetLabelText(labRefresh, "加载中.");
            // false removes selected rows too: a reload starts the selection from scratch.
            RmonveRightList(false);
            _TH.SetPictureBoxImage(PicRefresh, ResourceSkpeeperManager.GetImage("btn_flash_nor"));
            _TH.SetPictureBoxImage(PicSearch_nor, ResourceSkpeeperManager.GetImage("Search_nor"));
            _TH.SetPictureBoxImage(PicSearchClose, ResourceSkpeeperManager.GetImage("btn_del_search_nor"));
            _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor"));
            _TH.SetControlBackgroundImage(BtOK, ResourceSkpeeperManager.GetImage("cancel_btn_nor"));
            _TH.SetControlBackgroundImage(Btcan, ResourceSkpeeperManager.GetImage("cancel_btn_nor"));
            _TH.SetControlVisibleandEnabled(PicSearchClose, false);
            List<Entity.DTO.IMContactsDTO> list = null;
            // One-shot choice: a refresh click asks for ResetOrg, while every other load uses
            // GetOrg.
            if (IsReset)
            {
                list = _orgUser.ResetOrg();
                IsReset = false;
            }
            else
            {
                list = _orgUser.GetOrg();
            }

            OrganizationFlConversationBox.Init(list, false);
            _TH.SetPictureBoxImage(PicRefresh, ResourceSkpeeperManager.GetImage("btn_flash_nor"));
            _TH.SetLabelText(labRefresh, "刷新");
            _TH.SetControlEnabled(labRefresh, true);
            // Queued before IsMainClose is cleared on the next line. The task inside
            // ClickOneControl polls that flag, so the auto-click fires only once this load is
            // marked complete.
            ClickOneControl();
            GlobaVariable.IsMainClose = false;
            Main_Load.ThreadHelp.StopThred(objid);
        }

        /// <summary>
        /// Handler for HooKHelper mouse activity. e.X and e.Y are compared with screen rectangles,
        /// so they are screen coordinates. It is ignored entirely while a reload holds IsMainClose.
        /// </summary>
        private void HooKHelper_OnMouseActivity(object sender, MouseEventArgs e)
        {
            if (GlobaVariable.IsMainClose)
            {
                return;
            }
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                // A left or right press anywhere outside the form's screen rectangle hides the
                // dialog.
                Rectangle popupbox = RectangleToScreen(DisplayRectangle);
                if (!FormHelper.ISContains(popupbox, e.X, e.Y))
                {
                    ShowForm(false, _OpenOrganizationType);
                }

                // Presses inside the search box apply the focused style and clear the placeholder.
                // Presses elsewhere restore the idle style and the placeholder.
                var serch = PlSearchControlBox.RectangleToScreen(PlSearchControlBox.DisplayRectangle);

                if (!FormHelper.ISContains(serch, e.X, e.Y))
                {
                    TxtSearch_LostFocus(TxtSearch, null);
                }
                else
                {
                    TxtSearch_GotFocus(TxtSearch, null);
                }
            }
            else
            {
                // A plain move with no button and no wheel only toggles which custom scrollbar is
                // visible. Any wheel delta scrolls the panel under the pointer.
                if (e.Button == MouseButtons.None && e.Delta == 0)
                {
                    MouseMonve(sender, e);
                }
                else if (e.Delta != 0)
                {
                    MouseRoll(sender, e);//滚轴
                }
            }
        }

        /// <summary>
        /// Called once from the constructor, not from the Form Load event. It wires the search box
        /// focus handlers and the mouse hook, then starts the first LoadData.
        /// </summary>
        private void Organization_Load()
        {
            TxtSearch.LostFocus += new EventHandler(TxtSearch_LostFocus);
            TxtSearch.GotFocus += new EventHandler(TxtSearch_GotFocus);
            HooKHelper.OnMouseActivity += HooKHelper_OnMouseActivity;
            Thread th = new Thread(new ParameterizedThreadStart(LoadData));
            th.IsBackground = true;
            th.Priority = ThreadPriority.Highest;
            Main_Load.ThreadHelp.StartThread(th);
        }

        /// <summary>
        /// Unhooks everything the constructor and Organization_Load() attached. The HooKHelper
        /// handler matters most, because the hook would otherwise keep calling into a closed form.
        /// </summary>
        private void Organization_FormClosing(object sender, FormClosingEventArgs e)
        {
            myScrollBarUserList.Scroll -= new ScrollEventHandler(myScrollBarUserList_Scroll);
            OrganizationPanelScrollBar.Scroll -= new ScrollEventHandler(PanelScrollBar_Scroll);
            OrganizationFlConversationBox.OrgGetUser -= OrganizationFlConversationBox_OrgGetUser;
            OrganizationSeachFlConversationBox.OrgGetUser -= OrganizationFlConversationBox_OrgGetUser;
            TxtSearch.LostFocus -= new EventHandler(TxtSearch_LostFocus);
            TxtSearch.GotFocus -= new EventHandler(TxtSearch_GotFocus);
            HooKHelper.OnMouseActivity -= HooKHelper_OnMouseActivity;
            Visibility(false);
            GlobaVariable.IsShowOrganization = false;
        }

        #region label 刷新
        /// <summary>
        /// The four label handlers below only recolor the refresh text for hover, press, and
        /// release.
        /// </summary>
        private void labRefresh_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlForeColor(labRefresh, Color.FromArgb(26, 173, 25));
        }

        private void labRefresh_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlForeColor(labRefresh, Color.FromArgb(102, 102, 102));
        }

        private void labRefresh_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetControlForeColor(labRefresh, Color.FromArgb(1, 156, 0));
        }

        private void labRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetControlForeColor(labRefresh, Color.FromArgb(26, 173, 25));
        }

        /// <summary>
        /// Full reload of the tree. IsReset makes LoadData use ResetOrg. IsMainClose pauses the
        /// mouse hook handler and the auto-click until LoadData clears it.
        /// </summary>
        private void labRefresh_Click(object sender, EventArgs e)
        {
            IsReset = true;
            TaskEx.Run(new Action(() =>
            {
                GlobaVariable.IsMainClose = true;
                SetStyles();
                if (OrganizationPanelScrollBar.InvokeRequired)
                {
                    OrganizationPanelScrollBar.Invoke(new Action(() =>
                    {
                        OrganizationPanelScrollBar.Value = 0;
                    }));
                }
                else
                {
                    OrganizationPanelScrollBar.Value = 0;
                }
                // Leaves search mode before reloading: placeholder back, search list hidden, main
                // list shown at the top.
                _TH.SetTextBoxText(TxtSearch, _Language.Search);
                _TH.SetControlVisibleandEnabled(OrganizationSeachFlConversationBox, false);
                _TH.SetControlVisibleandEnabled(OrganizationFlConversationBox, true);
                _TH.SetControlLocation(OrganizationFlConversationBox, new Point(0, 0));
                // false clears selected rows as well, so a refresh drops the current selection.
                RmonveRightList(false);
                Thread th2 = new Thread(new ParameterizedThreadStart(LoadData));
                th2.IsBackground = true;
                th2.Priority = ThreadPriority.Highest;
                Main_Load.ThreadHelp.StartThread(th2);
            }));
        }
        #endregion

        /// <summary>
        /// Runs when a department is picked in either list. A non-placeholder search text is passed
        /// to UserList as a filter, and the placeholder or empty text means no filter.
        /// </summary>
        private void OrganizationFlConversationBox_OrgGetUser(string Orgid)
        {
            var list = new List<Entity.API.Response.ApiContact>();
            string strs = TxtSearch.Text.Trim();
            if (strs == _Language.Search || strs == string.Empty)
            {
                list = _orgUser.UserList(Orgid, null);
            }
            else
            {
                list = _orgUser.UserList(Orgid, strs);
            }
            // Outside search mode, rows that are not selected are cleared first, so selections
            // made in other departments survive switching departments. In search mode the new
            // users are appended to what is already shown.
            if (!IsSeach)
            {
                RmonveRightList();
            }
            // An empty result adds nothing. The list still shows any rows kept by the clear above.
            if (list.Count > 0)
            {
                AddRitht(list);
            }
            _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor"));
        }

        #region Search

        /// <summary>
        /// Clears the placeholder so typing starts in an empty box. Text the user typed is left
        /// alone.
        /// </summary>
        private void TxtSearch_GotFocus(object sender, EventArgs e)
        {
            SetHover();
            if (TxtSearch.Text.Trim() == _Language.Search)
            {
                _TH.SetTextBoxText(TxtSearch, string.Empty);
            }
        }

        /// <summary>
        /// Restores the placeholder only if the box is blank and a language pack exists.
        /// </summary>
        private void TxtSearch_LostFocus(object sender, EventArgs e)
        {
            SetLeave();
            if (TxtSearch.Text.Trim() == string.Empty && _Language != null)
            {
                _TH.SetTextBoxText(TxtSearch, _Language.Search);
            }
        }

        /// <summary>
        /// Shows the clear icon only for a real query. Blank or placeholder text drops back to the
        /// main department list at the top and recomputes the left slider for it.
        /// </summary>
        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            string strsearch = TxtSearch.Text.Trim();
            if (strsearch != _Language.Search && strsearch != string.Empty)
            {
                _TH.SetControlVisibleandEnabled(PicSearchClose, true);
            }
            else
            {
                _TH.SetControlVisibleandEnabled(PicSearchClose, false);
                IsSeach = false;
                _TH.SetControlVisibleandEnabled(OrganizationSeachFlConversationBox, false);
                _TH.SetControlVisibleandEnabled(OrganizationFlConversationBox, true);
                _TH.SetControlLocation(OrganizationFlConversationBox, new Point(0, 0));
                LoadMyLeftScrollBar(false);
            }
        }

        /// <summary>
        /// Idle look of the search box. It differs from SetHover only in background color.
        /// </summary>
        private void SetLeave()
        {
            PlSearchControlBox.BackColor = Color.FromArgb(217, 223, 237);
            TxtSearch.BackColor = Color.FromArgb(217, 223, 237);
            TxtSearch.BorderStyle = BorderStyle.None;
            TxtSearch.Font = _SearchFont;
            TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
        }

        private void SetHover()
        {
            PlSearchControlBox.BackColor = Color.White;
            TxtSearch.BackColor = Color.White;
            TxtSearch.BorderStyle = BorderStyle.None;
            TxtSearch.Font = _SearchFont;
            TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
        }

        /// <summary>
        /// Clear-search action: leaves search mode, scrolls left to the top, restores the
        /// placeholder, shows the main list, drops unselected rows, and re-opens the first
        /// department.
        /// </summary>
        private void PicSearchClose_Click(object sender, EventArgs e)
        {
            IsSeach = false;
            if (OrganizationPanelScrollBar.InvokeRequired)
            {
                OrganizationPanelScrollBar.Invoke(new Action(() =>
                {
                    OrganizationPanelScrollBar.Value = 0;
                }));
            }
            else
            {
                OrganizationPanelScrollBar.Value = 0;
            }
            _TH.SetTextBoxText(TxtSearch, _Language.Search);
            _TH.SetControlVisibleandEnabled(OrganizationSeachFlConversationBox, false);
            _TH.SetControlVisibleandEnabled(OrganizationFlConversationBox, true);
            _TH.SetControlLocation(OrganizationFlConversationBox, new Point(0, 0));
            RmonveRightList();
            ClickOneControl();
            LoadMyLeftScrollBar(false);
        }
        #endregion

        #region 底层函数

        /// <summary>
        /// Wheel scrolling for the two panels. The hit rectangle is narrowed to 280 px, the row
        /// width, so only the visible list column reacts. The slider value is a 0–100 percentage.
        /// </summary>
        private void MouseRoll(object sender, MouseEventArgs e)
        {
            Rectangle red = panelUserListMax.RectangleToScreen(panelUserListMax.DisplayRectangle);
            red.Width = 280;
            if (FormHelper.ISContains(red, e.X, e.Y))
            {
                // New percentage = (current pixel offset − Delta) / list height × 100. Example:
                // Value 20, height 800, Delta −120 gives j = 160 + 120 = 280 and k = 35. Delta
                // +120 gives j = 40 and k = 5.
                double j = myScrollBarUserList.Value / 100.00 * FlUserList.Height - e.Delta;
                double k = (j / FlUserList.Height) * 100;
                if (k > 100)
                {
                    k = 100;
                }
                if (k < 0)
                {
                    k = 0;
                }
                myScrollBarUserList.Value = GetInt(k, e.Delta);
            }
            else
            {
                red = OrganizationPanelLayout.RectangleToScreen(OrganizationPanelLayout.DisplayRectangle);
                red.Width = 280;
                if (FormHelper.ISContains(red, e.X, e.Y))
                {
                    double j = OrganizationPanelScrollBar.Value / 100.00 * OrganizationFlConversationBox.Height - e.Delta;
                    double k = (j / OrganizationFlConversationBox.Height) * 100;
                    // In search mode the percentage is measured against the search list, which is
                    // the one that is visible.
                    if (IsSeach)
                    {
                        j = OrganizationPanelScrollBar.Value / 100.00 * OrganizationSeachFlConversationBox.Height - e.Delta;
                        k = (j / OrganizationSeachFlConversationBox.Height) * 100;
                    }
                    // Clamped to 0–100 before rounding, since the scrollbar Value is a percentage.
                    if (k > 100)
                    {
                        k = 100;
                    }
                    if (k < 0)
                    {
                        k = 0;
                    }
                    OrganizationPanelScrollBar.Value = GetInt(k, e.Delta);
                }
            }
        }

        /// <summary>
        /// 小数向上进一
        /// </summary>
        /// <param name="value">要除的数据</param>
        /// <param name="intdata">方向</param>
        /// <returns></returns>
        private int GetInt(double value, int intdata)
        {
            // Turns a fractional percentage into an integer in the scroll direction. Example: 37.4
            // with a negative delta gives 38, and with a positive delta gives 36. Whole values
            // pass through unchanged. The result stays within 0–100.
            int i = (int)value;
            if (i < value)
            {
                if (intdata < 0)
                {
                    i = i + 1;
                    if (i > 100)
                    {
                        i = 100;
                    }
                }
                else
                {
                    i = i - 1;
                    if (i < 0)
                    {
                        i = 0;
                    }
                }
            }
            return i;
        }

        /// <summary>
        /// Shows the right-hand scrollbar only while the pointer is over the member rows, and the
        /// left-hand one only while it is over the left box. At most one is visible at a time.
        /// </summary>
        private void MouseMonve(object sender, MouseEventArgs e)
        {
            Rectangle red = panelUserListMax.RectangleToScreen(panelUserListMax.DisplayRectangle);
            red.Width = FlUserList.Width;
            if (FormHelper.ISContains(red, e.X, e.Y))
            {
                _TH.SetControlVisibleandEnabled(myScrollBarUserList, true);
                _TH.SetControlVisibleandEnabled(OrganizationPanelScrollBar, false);
            }
            else
            {
                _TH.SetControlVisibleandEnabled(myScrollBarUserList, false);
                Rectangle grey = panelLeftBox.RectangleToScreen(panelLeftBox.DisplayRectangle);
                if (FormHelper.ISContains(grey, e.X, e.Y))
                {
                    _TH.SetControlVisibleandEnabled(OrganizationPanelScrollBar, true);
                }
                else
                {
                    _TH.SetControlVisibleandEnabled(OrganizationPanelScrollBar, false);
                }
            }
        }

        /// <summary>
        /// Row highlight on focus. It is attached in AddRitht and detached wherever rows are
        /// removed.
        /// </summary>
        private void organizationUser_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlBackColor((Control)sender, Color.FromArgb(223, 238, 240));
        }

        private void organizationUser_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackColor((Control)sender, Color.FromArgb(255, 255, 255));
        }

        /// <summary>
        /// Sizes the right slider from visible height ÷ content height and caches the values used
        /// by myScrollBarUserList_Scroll. Example: panel 376, content 800 gives scale 0.47 and
        /// slider floor(176.72) = 176. The cap keeps the slider at least 100 px shorter than the
        /// track (376 − 100 = 276).
        /// </summary>
        private void LoadMyRightScrollBar(bool IsShow)
        {
            RightScrollBaH = myScrollBarUserList.Height;
            RightPanelShowH = FlUserList.Height;
            RightPanelLayoutH = panelUserListMax.Height;
            RightPanelLayoutDRH = panelUserListMax.DisplayRectangle.Height;
            RightSbrScale = RightPanelLayoutH / RightPanelLayoutDRH;
            RightSBrHeight = Math.Floor(RightScrollBaH * RightSbrScale);
            if (RightSBrHeight > (RightScrollBaH - 100))
            {
                RightSBrHeight = RightScrollBaH - 100;
            }
            if (myScrollBarUserList.InvokeRequired)
            {
                myScrollBarUserList.Invoke(new Action(() =>
                {
                    myScrollBarUserList.SliderHeight = (int)RightSBrHeight;
                }));
            }
            else
            {
                myScrollBarUserList.SliderHeight = (int)RightSBrHeight;
            }
            _TH.SetControlVisibleandEnabled(myScrollBarUserList, IsShow);
        }

        /// <summary>
        /// Left-hand equivalent of LoadMyRightScrollBar. It must run after the main/search list
        /// switch so that the cached heights describe the list actually shown.
        /// </summary>
        private void LoadMyLeftScrollBar(bool IsShow)
        {
            LeftScrollBaH = OrganizationPanelScrollBar.Height;
            if (!IsSeach)
            {
                LeftPanelShowH = OrganizationFlConversationBox.Height;
            }
            else
            {
                LeftPanelShowH = OrganizationSeachFlConversationBox.Height;
            }
            LeftPanelLayoutH = OrganizationPanelLayout.Height;
            LeftPanelLayoutDRH = OrganizationPanelLayout.DisplayRectangle.Height;
            LeftSbrScale = LeftPanelLayoutH / LeftPanelLayoutDRH;
            LeftSBrHeight = Math.Floor(LeftScrollBaH * LeftSbrScale);
            if (LeftSBrHeight > (LeftScrollBaH - 100))
            {
                LeftSBrHeight = LeftScrollBaH - 100;
            }
            if (OrganizationPanelScrollBar.InvokeRequired)
            {
                OrganizationPanelScrollBar.Invoke(new Action(() =>
                {
                    OrganizationPanelScrollBar.SliderHeight = (int)LeftSBrHeight;
                }));
            }
            else
            {
                OrganizationPanelScrollBar.SliderHeight = (int)LeftSBrHeight;
            }
            _TH.SetControlVisibleandEnabled(OrganizationPanelScrollBar, IsShow);
        }

        /// <summary>
        /// Converts the 0–100 value into a pixel offset over the scrollable range. Example: Value
        /// 50, content 800, panel 376 gives 50 × 4.24 = 212. It uses the cached heights, then
        /// recomputes them and keeps the bar visible.
        /// </summary>
        private void myScrollBarUserList_Scroll(object sender, ScrollEventArgs e)
        {
            panelUserListMax.AutoScrollPosition = new Point(0, (int)Math.Floor(myScrollBarUserList.Value * ((RightPanelLayoutDRH - RightPanelLayoutH) / 100)));
            LoadMyRightScrollBar(true);
        }

        private void PanelScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            OrganizationPanelLayout.AutoScrollPosition = new Point(0, (int)Math.Floor(OrganizationPanelScrollBar.Value * ((LeftPanelLayoutDRH - LeftPanelLayoutH) / 100)));
            LoadMyLeftScrollBar(true);
        }

        /// <summary>
        /// Appends one 280×40 row per new user and skips any user whose row name already exists, so
        /// repeated departments or searches never duplicate a person. The row's Tag holds the
        /// UserId that GetSelectCountItem later returns.
        /// </summary>
        private void AddRitht(List<Entity.API.Response.ApiContact> list)
        {
            // Height bookkeeping starts from the rows already present. Each added row adds 40, and
            // the total becomes FlUserList's height so that the outer panel's scroll range matches
            // the content.
            int ih = FlUserList.Controls.Count * 40;
            foreach (var item in list)
            {
                if (FlUserList.Controls.Find("organizationUser" + item.UserId, false).Count(x => x.Name == "organizationUser" + item.UserId) <= 0)
                {
                    OrganizationUser organizationUser = new OrganizationUser();
                    organizationUser.SetApiContact(item);
                    _TH.SetControlLocation(organizationUser, new Point(0, 0));
                    _TH.SetControlMargin(organizationUser, new Padding(0));
                    _TH.SetControlName(organizationUser, "organizationUser" + item.UserId);
                    _TH.SetControlSize(organizationUser, new Size(280, 40));
                    organizationUser.Tag = item.UserId;
                    organizationUser.Enabled = !_DisableItems.Contains(item.UserId);
                    _TH.SetControlDockStyle(organizationUser, DockStyle.Top);
                    organizationUser.GotFocus += new EventHandler(organizationUser_MouseEnter);
                    organizationUser.LostFocus += new EventHandler(organizationUser_MouseLeave);
                    organizationUser.ClickEvent += OrganizationUser_ClickEvent;
                    organizationUser.SuspendLayout();
                    _TH.AddControlObject(FlUserList, organizationUser);
                    ih += 40;
                }
            }
            _TH.SetControlSize(FlUserList, new Size(FlUserList.Width, ih));
            LoadMyRightScrollBar(false);
        }

        /// <summary>
        /// Recomputes both selection flags from every row after any row is clicked. With no rows at
        /// all, IsSelectALL stays true and IsSelectData false.
        /// </summary>
        private void OrganizationUser_ClickEvent(string strUserID)
        {
            IsSelectALL = true;
            IsSelectData = false;
            foreach (OrganizationUser us in FlUserList.Controls)
            {
                if (!us.IsSelect)
                {
                    IsSelectALL = false;
                }
                else
                {
                    IsSelectData = true;
                }
            }
            if (IsSelectALL)
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor"));
            }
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
            // Enabled is re-applied on every change, so the OK button accepts clicks only while
            // something is selected.
            _TH.SetControlEnabled(BtOK, IsSelectData);
            _TH.SetControlEnabled(LabOK, IsSelectData);
            LoadMyRightScrollBar(false);
        }

        #region 全选
        /// <summary>
        /// The four hover and press handlers pick the select-all icon variant from IsSelectALL.
        /// </summary>
        private void label1_MouseEnter(object sender, EventArgs e)
        {
            if (!IsSelectALL)
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor_hov"));
            else
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre_hov"));
            }
        }

        private void label1_MouseLeave(object sender, EventArgs e)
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

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            if (IsSelectALL)
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre_dis"));
            }
            else
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor_dis"));
            }
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            if (!IsSelectALL)
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_nor_hov"));
            else
            {
                _TH.SetPictureBoxImage(PicSelectALL, ResourceSkpeeperManager.GetImage("btn_selece_pre_hov"));
            }
        }

        /// <summary>
        /// Flips the select-all toggle and applies it to every row currently listed. It does not
        /// reload any data.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            ISClickSelectALL = !ISClickSelectALL;
            foreach (OrganizationUser us in FlUserList.Controls)
            {
                us.IsSelect = ISClickSelectALL && us.Enabled;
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

        #region BtOK

        /// <summary>
        /// Clips the sending button to a rounded rectangle with radius 12 each time it paints.
        /// </summary>
        private void button2_Paint(object sender, PaintEventArgs e)
        {
            ((Button)sender).Region = Logic.Customontrol.RoundRectOperation.DrawRoundRect(((Button)sender).Width, ((Button)sender).Height, 12);
        }

        /// <summary>
        /// Every BtOK and LabOK mouse handler re-derives the look and the Enabled state from
        /// IsSelectData, so hover effects cannot re-enable the button with nothing selected.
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
        /// Confirms only when something is selected: hides the dialog, then raises
        /// SelectOrganizaion with the current selection.
        /// </summary>
        private void LabOK_Click(object sender, EventArgs e)
        {
            if (IsSelectData)
            {
                GlobaVariable.IsShowOrganization = false;
                Visibility(false);
                SelectOrganizaionFun();
            }
        }
        #endregion

        #region Btcan
        /// <summary>
        /// Cancel hides the dialog without raising SelectOrganizaion. The rows and their selection
        /// stay in place until the next ShowForm clears them.
        /// </summary>
        private void Btcan_Click(object sender, EventArgs e)
        {
            GlobaVariable.IsShowOrganization = false;
            Visibility(false);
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
        #endregion

        /// <summary>
        /// Return (or Control) runs a keyword search on a task. The box, the clear icon, and
        /// refresh are disabled while the search tree loads into the search list.
        /// </summary>
        private void TxtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Control || e.KeyCode == Keys.Return)
            {
                TaskEx.Run(new Action(() =>
                                            {
                                                if (TxtSearch.Text.Trim() != string.Empty && TxtSearch.Text.Trim() != _Language.Search)
                                                {
                                                    // IsSeach stays set while the search results are
                                                    // shown. The shared tail below re-enables the box
                                                    // and the clear icon.
                                                    IsSeach = true;
                                                    _TH.SetControlEnabled(PicSearchClose, false);
                                                    _TH.SetControlEnabled(TxtSearch, false);
                                                    _TH.SetControlEnabled(labRefresh, false);
                                                    _TH.SetLabelText(labRefresh, "加载中.");
                                                    // Unselected rows are dropped before the search so
                                                    // only carried-over selections remain on the right.
                                                    RmonveRightList();
                                                    _TH.SetControlVisibleandEnabled(OrganizationFlConversationBox, false);
                                                    _TH.SetControlVisibleandEnabled(OrganizationSeachFlConversationBox, true);
                                                    _TH.SetControlLocation(OrganizationSeachFlConversationBox, new Point(0, 0));
                                                    List<Entity.DTO.IMContactsDTO> list = _orgUser.GetOrg(TxtSearch.Text.Trim());
                                                    OrganizationSeachFlConversationBox.Init(list, true);
                                                    _TH.SetPictureBoxImage(PicRefresh, ResourceSkpeeperManager.GetImage("btn_flash_nor"));
                                                    _TH.SetLabelText(labRefresh, "刷新");
                                                    _TH.SetControlEnabled(labRefresh, true);
                                                    LoadMyLeftScrollBar(false);
                                                }
                                                else
                                                {
                                                    // An empty or placeholder query leaves search mode
                                                    // and scrolls the left list back to the top.
                                                    IsSeach = false;
                                                    if (OrganizationPanelScrollBar.InvokeRequired)
                                                    {
                                                        OrganizationPanelScrollBar.Invoke(new Action(() =>
                                                        {
                                                            OrganizationPanelScrollBar.Value = 0;
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        OrganizationPanelScrollBar.Value = 0;
                                                    }
                                                }
                                                _TH.SetControlEnabled(TxtSearch, true);
                                                _TH.SetControlEnabled(PicSearchClose, true);
                                            }));
            }
        }
        #endregion

        #region 分页加载数据
        /// <summary>
        /// Removes member rows. With isShowSelect true it keeps the selected ones; with false it
        /// removes all. The loop runs until the child count equals the number to keep, then
        /// refreshes the OK button look and the right slider.
        /// </summary>
        private void RmonveRightList(bool isShowSelect = true)
        {
            bool isx = false;
            int count = 0;
            if (isShowSelect)
            {
                // Target count: the selected rows when they are kept, otherwise zero.
                count = GetSelectCountItem().Count;
            }
            while (count != FlUserList.Controls.Count)
            {
                foreach (Control ct in FlUserList.Controls)
                {
                    // Casting every child assumes FlUserList only ever holds OrganizationUser
                    // rows, as AddRitht guarantees.
                    OrganizationUser con = (OrganizationUser)ct;
                    if (isShowSelect)
                    {
                        if (!con.IsSelect)
                        {
                            if (!isx)
                            {
                                con.GotFocus -= organizationUser_MouseEnter;
                                con.LostFocus -= organizationUser_MouseLeave;
                                con.ClickEvent -= OrganizationUser_ClickEvent;
                                con = null;
                            }
                            _TH.ControlsRemove(FlUserList, ct);
                        }
                    }
                    else
                    {
                        if (!isx)
                        {
                            con.GotFocus -= organizationUser_MouseEnter;
                            con.LostFocus -= organizationUser_MouseLeave;
                            con.ClickEvent -= OrganizationUser_ClickEvent;
                            con = null;
                        }
                        _TH.ControlsRemove(FlUserList, ct);
                    }
                    if (!isx)
                    {
                        isx = true;
                    }
                }
            }
            LabOK_MouseLeave(BtOK, null); ;
            LoadMyRightScrollBar(false);
        }
        #endregion

        /// <summary>
        /// Raises SelectOrganizaion only when someone subscribed, passing the selected IDs, the
        /// stored open mode, and ObjectData.
        /// </summary>
        private void SelectOrganizaionFun()
        {
            if (SelectOrganizaion != null)
            {
                List<string> list = GetSelectCountItem();
                SelectOrganizaion(list, _OpenOrganizationType, ObjectData);
            }
        }

        /// <summary>
        /// Collects the Tag (UserId) of each selected row in FlUserList display order. It returns
        /// an empty list when nothing is selected.
        /// </summary>
        private List<string> GetSelectCountItem()
        {
            List<string> list = new List<string>();
            foreach (Control ct in FlUserList.Controls)
            {
                OrganizationUser us = (OrganizationUser)ct;
                if (us.IsSelect)
                {
                    list.Add(ct.Tag.ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// Form Load event handler, distinct from the parameterless Organization_Load. It rounds
        /// the window corners (radius 12) and makes the search clear icon circular.
        /// </summary>
        private void Organization_Load(object sender, EventArgs e)
        {
            _TH.SetControlRegion(this, Logic.Customontrol.RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12));
            _TH.SetControlRegion(PicSearchClose, GetPse(PicSearchClose));
        }

        /// <summary>
        /// The elliptical region clips both drawing and hit-testing, so clicks in the icon's
        /// corners fall through.
        /// </summary>
        private Region GetPse(PictureBox picture)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(picture.ClientRectangle);
            path.CloseFigure();
            return new Region(path);
        }

        /// <summary>
        /// Lets the borderless window be dragged by its title panel: mouse capture is released,
        /// then the system move is triggered with the caption flag.
        /// </summary>
        private void panelTop_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    Win32API.ReleaseCapture();
                    Win32API.SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
                }));
            }
            else
            {
                Win32API.ReleaseCapture();
                Win32API.SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }
        #endregion

        #region 设计器自动生成

        /// <summary>
        /// Designer component container, disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then defers to ShadowForm.
        /// </summary>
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
        /// Fixed 561×521 layout. A 280-wide left column holds the search box above
        /// OrganizationPanelLayout, in which the main and the search department lists overlap, with
        /// the search list hidden. A 1-px divider follows, then the select-all bar, the member
        /// panel with FlUserList, and the OK/Cancel row. Both custom scrollbars start hidden, and
        /// BtOK/LabOK start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labRefresh = new System.Windows.Forms.Label();
            this.PicRefresh = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelRefreshLeft = new System.Windows.Forms.Panel();
            this.panelLeftBox = new System.Windows.Forms.Panel();
            this.OrganizationPanelScrollBar = new Valnetor.PCsKeeper.Controls.myScrollBar();
            this.OrganizationPanelLayout = new System.Windows.Forms.Panel();
            this.OrganizationSeachFlConversationBox = new Valnetor.PCsKeeper.Controls.OrganizationList();
            this.OrganizationFlConversationBox = new Valnetor.PCsKeeper.Controls.OrganizationList();
            this.panelSeach = new System.Windows.Forms.Panel();
            this.PlSearchControlBox = new System.Windows.Forms.Panel();
            this.TxtSearch = new System.Windows.Forms.TextBox();
            this.PicSearch_nor = new System.Windows.Forms.PictureBox();
            this.PicSearchClose = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.PicSelectALL = new System.Windows.Forms.PictureBox();
            this.FlUserList = new System.Windows.Forms.FlowLayoutPanel();
            this.myScrollBarUserList = new Valnetor.PCsKeeper.Controls.myScrollBar();
            this.panelUserListMax = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.Btcan = new System.Windows.Forms.Panel();
            this.LabCan = new System.Windows.Forms.Label();
            this.BtOK = new System.Windows.Forms.Panel();
            this.LabOK = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicRefresh)).BeginInit();
            this.panelRefreshLeft.SuspendLayout();
            this.panelLeftBox.SuspendLayout();
            this.OrganizationPanelLayout.SuspendLayout();
            this.panelSeach.SuspendLayout();
            this.PlSearchControlBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSelectALL)).BeginInit();
            this.panelUserListMax.SuspendLayout();
            this.panel4.SuspendLayout();
            this.Btcan.SuspendLayout();
            this.BtOK.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Controls.Add(this.labRefresh);
            this.panelTop.Controls.Add(this.PicRefresh);
            this.panelTop.Controls.Add(this.labelTitle);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(561, 41);
            this.panelTop.TabIndex = 0;
            this.panelTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTop_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel1.Location = new System.Drawing.Point(10, 40);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(541, 1);
            this.panel1.TabIndex = 3;
            // 
            // labRefresh
            // 
            this.labRefresh.AutoSize = true;
            this.labRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labRefresh.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labRefresh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.labRefresh.Location = new System.Drawing.Point(499, 15);
            this.labRefresh.Name = "labRefresh";
            this.labRefresh.Size = new System.Drawing.Size(37, 20);
            this.labRefresh.TabIndex = 2;
            this.labRefresh.Text = "刷新";
            this.labRefresh.Click += new System.EventHandler(this.labRefresh_Click);
            this.labRefresh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labRefresh_MouseDown);
            this.labRefresh.MouseEnter += new System.EventHandler(this.labRefresh_MouseEnter);
            this.labRefresh.MouseLeave += new System.EventHandler(this.labRefresh_MouseLeave);
            this.labRefresh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labRefresh_MouseUp);
            // 
            // PicRefresh
            // 
            this.PicRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicRefresh.Location = new System.Drawing.Point(486, 21);
            this.PicRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.PicRefresh.Name = "PicRefresh";
            this.PicRefresh.Size = new System.Drawing.Size(12, 12);
            this.PicRefresh.TabIndex = 1;
            this.PicRefresh.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelTitle.Location = new System.Drawing.Point(5, 12);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(54, 20);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "通讯录";
            // 
            // panelRefreshLeft
            // 
            this.panelRefreshLeft.Controls.Add(this.panelLeftBox);
            this.panelRefreshLeft.Controls.Add(this.panelSeach);
            this.panelRefreshLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelRefreshLeft.Location = new System.Drawing.Point(0, 41);
            this.panelRefreshLeft.Name = "panelRefreshLeft";
            this.panelRefreshLeft.Size = new System.Drawing.Size(280, 480);
            this.panelRefreshLeft.TabIndex = 1;
            // 
            // panelLeftBox
            // 
            this.panelLeftBox.Controls.Add(this.OrganizationPanelScrollBar);
            this.panelLeftBox.Controls.Add(this.OrganizationPanelLayout);
            this.panelLeftBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeftBox.Location = new System.Drawing.Point(0, 48);
            this.panelLeftBox.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeftBox.MaximumSize = new System.Drawing.Size(280, 432);
            this.panelLeftBox.MinimumSize = new System.Drawing.Size(280, 432);
            this.panelLeftBox.Name = "panelLeftBox";
            this.panelLeftBox.Size = new System.Drawing.Size(280, 432);
            this.panelLeftBox.TabIndex = 1;
            // 
            // OrganizationPanelScrollBar
            // 
            this.OrganizationPanelScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OrganizationPanelScrollBar.BottomColor = System.Drawing.Color.Transparent;
            this.OrganizationPanelScrollBar.CausesValidation = false;
            this.OrganizationPanelScrollBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OrganizationPanelScrollBar.Enabled = false;
            this.OrganizationPanelScrollBar.Location = new System.Drawing.Point(271, 0);
            this.OrganizationPanelScrollBar.Margin = new System.Windows.Forms.Padding(0);
            this.OrganizationPanelScrollBar.MouseDownSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.OrganizationPanelScrollBar.MouseOverSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(205)))), ((int)(((byte)(223)))));
            this.OrganizationPanelScrollBar.Name = "OrganizationPanelScrollBar";
            this.OrganizationPanelScrollBar.Size = new System.Drawing.Size(9, 432);
            this.OrganizationPanelScrollBar.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.OrganizationPanelScrollBar.SliderHeight = 100;
            this.OrganizationPanelScrollBar.SliderWidthPercent = 0.8D;
            this.OrganizationPanelScrollBar.SmallChange = 1;
            this.OrganizationPanelScrollBar.TabIndex = 5;
            this.OrganizationPanelScrollBar.TabStop = false;
            this.OrganizationPanelScrollBar.Value = 0;
            this.OrganizationPanelScrollBar.Visible = false;
            // 
            // OrganizationPanelLayout
            // 
            this.OrganizationPanelLayout.AutoScroll = true;
            this.OrganizationPanelLayout.BackColor = System.Drawing.Color.Transparent;
            this.OrganizationPanelLayout.Controls.Add(this.OrganizationSeachFlConversationBox);
            this.OrganizationPanelLayout.Controls.Add(this.OrganizationFlConversationBox);
            this.OrganizationPanelLayout.Dock = System.Windows.Forms.DockStyle.Left;
            this.OrganizationPanelLayout.Location = new System.Drawing.Point(0, 0);
            this.OrganizationPanelLayout.Margin = new System.Windows.Forms.Padding(0);
            this.OrganizationPanelLayout.Name = "OrganizationPanelLayout";
            this.OrganizationPanelLayout.Size = new System.Drawing.Size(317, 432);
            this.OrganizationPanelLayout.TabIndex = 6;
            // 
            // OrganizationSeachFlConversationBox
            // 
            this.OrganizationSeachFlConversationBox.Location = new System.Drawing.Point(0, 286);
            this.OrganizationSeachFlConversationBox.Margin = new System.Windows.Forms.Padding(0);
            this.OrganizationSeachFlConversationBox.Name = "OrganizationSeachFlConversationBox";
            this.OrganizationSeachFlConversationBox.Size = new System.Drawing.Size(280, 292);
            this.OrganizationSeachFlConversationBox.TabIndex = 3;
            this.OrganizationSeachFlConversationBox.TabStop = false;
            this.OrganizationSeachFlConversationBox.Visible = false;
            // 
            // OrganizationFlConversationBox
            // 
            this.OrganizationFlConversationBox.Location = new System.Drawing.Point(0, 0);
            this.OrganizationFlConversationBox.Margin = new System.Windows.Forms.Padding(0);
            this.OrganizationFlConversationBox.Name = "OrganizationFlConversationBox";
            this.OrganizationFlConversationBox.Size = new System.Drawing.Size(280, 292);
            this.OrganizationFlConversationBox.TabIndex = 2;
            this.OrganizationFlConversationBox.TabStop = false;
            // 
            // panelSeach
            // 
            this.panelSeach.Controls.Add(this.PlSearchControlBox);
            this.panelSeach.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeach.Location = new System.Drawing.Point(0, 0);
            this.panelSeach.Name = "panelSeach";
            this.panelSeach.Size = new System.Drawing.Size(280, 48);
            this.panelSeach.TabIndex = 0;
            // 
            // PlSearchControlBox
            // 
            this.PlSearchControlBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(228)))), ((int)(((byte)(240)))));
            this.PlSearchControlBox.Controls.Add(this.TxtSearch);
            this.PlSearchControlBox.Controls.Add(this.PicSearch_nor);
            this.PlSearchControlBox.Controls.Add(this.PicSearchClose);
            this.PlSearchControlBox.Location = new System.Drawing.Point(10, 10);
            this.PlSearchControlBox.Margin = new System.Windows.Forms.Padding(0);
            this.PlSearchControlBox.Name = "PlSearchControlBox";
            this.PlSearchControlBox.Size = new System.Drawing.Size(260, 28);
            this.PlSearchControlBox.TabIndex = 0;
            // 
            // TxtSearch
            // 
            this.TxtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(237)))));
            this.TxtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtSearch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.TxtSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.TxtSearch.Location = new System.Drawing.Point(25, 4);
            this.TxtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.TxtSearch.MaximumSize = new System.Drawing.Size(211, 19);
            this.TxtSearch.MinimumSize = new System.Drawing.Size(211, 19);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.Size = new System.Drawing.Size(211, 19);
            this.TxtSearch.TabIndex = 2;
            this.TxtSearch.TabStop = false;
            this.TxtSearch.TextChanged += new System.EventHandler(this.TxtSearch_TextChanged);
            this.TxtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtSearch_KeyUp);
            // 
            // PicSearch_nor
            // 
            this.PicSearch_nor.Location = new System.Drawing.Point(7, 7);
            this.PicSearch_nor.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearch_nor.MaximumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.MinimumSize = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.Name = "PicSearch_nor";
            this.PicSearch_nor.Size = new System.Drawing.Size(14, 14);
            this.PicSearch_nor.TabIndex = 3;
            this.PicSearch_nor.TabStop = false;
            // 
            // PicSearchClose
            // 
            this.PicSearchClose.BackColor = System.Drawing.Color.Transparent;
            this.PicSearchClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSearchClose.Location = new System.Drawing.Point(236, 5);
            this.PicSearchClose.Margin = new System.Windows.Forms.Padding(0);
            this.PicSearchClose.Name = "PicSearchClose";
            this.PicSearchClose.Size = new System.Drawing.Size(16, 16);
            this.PicSearchClose.TabIndex = 4;
            this.PicSearchClose.TabStop = false;
            this.PicSearchClose.Click += new System.EventHandler(this.PicSearchClose_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(280, 41);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 480);
            this.panel2.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.PicSelectALL);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(281, 41);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(280, 48);
            this.panel3.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(36, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "全选";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseEnter += new System.EventHandler(this.label1_MouseEnter);
            this.label1.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // PicSelectALL
            // 
            this.PicSelectALL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicSelectALL.Location = new System.Drawing.Point(12, 20);
            this.PicSelectALL.Margin = new System.Windows.Forms.Padding(0);
            this.PicSelectALL.Name = "PicSelectALL";
            this.PicSelectALL.Size = new System.Drawing.Size(18, 18);
            this.PicSelectALL.TabIndex = 0;
            this.PicSelectALL.TabStop = false;
            this.PicSelectALL.Click += new System.EventHandler(this.label1_Click);
            this.PicSelectALL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.PicSelectALL.MouseEnter += new System.EventHandler(this.label1_MouseEnter);
            this.PicSelectALL.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
            this.PicSelectALL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // FlUserList
            // 
            this.FlUserList.BackColor = System.Drawing.Color.White;
            this.FlUserList.Location = new System.Drawing.Point(0, 0);
            this.FlUserList.Margin = new System.Windows.Forms.Padding(0);
            this.FlUserList.MinimumSize = new System.Drawing.Size(280, 376);
            this.FlUserList.Name = "FlUserList";
            this.FlUserList.Size = new System.Drawing.Size(280, 376);
            this.FlUserList.TabIndex = 0;
            // 
            // myScrollBarUserList
            // 
            this.myScrollBarUserList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myScrollBarUserList.BottomColor = System.Drawing.Color.Transparent;
            this.myScrollBarUserList.CausesValidation = false;
            this.myScrollBarUserList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myScrollBarUserList.Location = new System.Drawing.Point(552, 88);
            this.myScrollBarUserList.Margin = new System.Windows.Forms.Padding(0);
            this.myScrollBarUserList.MouseDownSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.myScrollBarUserList.MouseOverSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(205)))), ((int)(((byte)(223)))));
            this.myScrollBarUserList.Name = "myScrollBarUserList";
            this.myScrollBarUserList.Size = new System.Drawing.Size(9, 376);
            this.myScrollBarUserList.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.myScrollBarUserList.SliderHeight = 100;
            this.myScrollBarUserList.SliderWidthPercent = 0.8D;
            this.myScrollBarUserList.SmallChange = 1;
            this.myScrollBarUserList.TabIndex = 6;
            this.myScrollBarUserList.TabStop = false;
            this.myScrollBarUserList.Value = 0;
            this.myScrollBarUserList.Visible = false;
            // 
            // panelUserListMax
            // 
            this.panelUserListMax.AutoScroll = true;
            this.panelUserListMax.BackColor = System.Drawing.Color.Transparent;
            this.panelUserListMax.Controls.Add(this.FlUserList);
            this.panelUserListMax.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUserListMax.Location = new System.Drawing.Point(281, 89);
            this.panelUserListMax.Margin = new System.Windows.Forms.Padding(0);
            this.panelUserListMax.MaximumSize = new System.Drawing.Size(320, 376);
            this.panelUserListMax.MinimumSize = new System.Drawing.Size(320, 376);
            this.panelUserListMax.Name = "panelUserListMax";
            this.panelUserListMax.Size = new System.Drawing.Size(320, 376);
            this.panelUserListMax.TabIndex = 7;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.Btcan);
            this.panel4.Controls.Add(this.BtOK);
            this.panel4.Location = new System.Drawing.Point(281, 465);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(280, 56);
            this.panel4.TabIndex = 8;
            // 
            // Btcan
            // 
            this.Btcan.Controls.Add(this.LabCan);
            this.Btcan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btcan.Location = new System.Drawing.Point(193, 17);
            this.Btcan.Margin = new System.Windows.Forms.Padding(0);
            this.Btcan.MaximumSize = new System.Drawing.Size(66, 24);
            this.Btcan.MinimumSize = new System.Drawing.Size(66, 24);
            this.Btcan.Name = "Btcan";
            this.Btcan.Size = new System.Drawing.Size(66, 24);
            this.Btcan.TabIndex = 1;
            this.Btcan.Click += new System.EventHandler(this.Btcan_Click);
            this.Btcan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseDown);
            this.Btcan.MouseEnter += new System.EventHandler(this.Btcan_MouseEnter);
            this.Btcan.MouseLeave += new System.EventHandler(this.Btcan_MouseLeave);
            this.Btcan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseUp);
            // 
            // LabCan
            // 
            this.LabCan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabCan.AutoSize = true;
            this.LabCan.BackColor = System.Drawing.Color.Transparent;
            this.LabCan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabCan.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabCan.Location = new System.Drawing.Point(17, 2);
            this.LabCan.Margin = new System.Windows.Forms.Padding(0);
            this.LabCan.Name = "LabCan";
            this.LabCan.Size = new System.Drawing.Size(35, 19);
            this.LabCan.TabIndex = 0;
            this.LabCan.Text = "取消";
            this.LabCan.Click += new System.EventHandler(this.Btcan_Click);
            this.LabCan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseDown);
            this.LabCan.MouseEnter += new System.EventHandler(this.Btcan_MouseEnter);
            this.LabCan.MouseLeave += new System.EventHandler(this.Btcan_MouseLeave);
            this.LabCan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btcan_MouseUp);
            // 
            // BtOK
            // 
            this.BtOK.Controls.Add(this.LabOK);
            this.BtOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtOK.Enabled = false;
            this.BtOK.Location = new System.Drawing.Point(114, 17);
            this.BtOK.Margin = new System.Windows.Forms.Padding(0);
            this.BtOK.MaximumSize = new System.Drawing.Size(66, 24);
            this.BtOK.MinimumSize = new System.Drawing.Size(66, 24);
            this.BtOK.Name = "BtOK";
            this.BtOK.Size = new System.Drawing.Size(66, 24);
            this.BtOK.TabIndex = 0;
            this.BtOK.Click += new System.EventHandler(this.LabOK_Click);
            this.BtOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtOK_MouseDown);
            this.BtOK.MouseEnter += new System.EventHandler(this.LabOK_MouseEnter);
            this.BtOK.MouseLeave += new System.EventHandler(this.LabOK_MouseLeave);
            this.BtOK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabOK_MouseUp);
            // 
            // LabOK
            // 
            this.LabOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabOK.AutoSize = true;
            this.LabOK.BackColor = System.Drawing.Color.Transparent;
            this.LabOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabOK.Enabled = false;
            this.LabOK.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabOK.Location = new System.Drawing.Point(17, 2);
            this.LabOK.Margin = new System.Windows.Forms.Padding(0);
            this.LabOK.Name = "LabOK";
            this.LabOK.Size = new System.Drawing.Size(35, 19);
            this.LabOK.TabIndex = 0;
            this.LabOK.Text = "确定";
            this.LabOK.Click += new System.EventHandler(this.LabOK_Click);
            this.LabOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtOK_MouseDown);
            this.LabOK.MouseEnter += new System.EventHandler(this.LabOK_MouseEnter);
            this.LabOK.MouseLeave += new System.EventHandler(this.LabOK_MouseLeave);
            this.LabOK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabOK_MouseUp);
            // 
            // Organization
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(561, 521);
            this.Controls.Add(this.myScrollBarUserList);
            this.Controls.Add(this.panelUserListMax);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelRefreshLeft);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panel4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(561, 521);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(561, 521);
            this.Name = "Organization";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Organization";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Organization_FormClosing);
            this.Load += new System.EventHandler(this.Organization_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicRefresh)).EndInit();
            this.panelRefreshLeft.ResumeLayout(false);
            this.panelLeftBox.ResumeLayout(false);
            this.OrganizationPanelLayout.ResumeLayout(false);
            this.panelSeach.ResumeLayout(false);
            this.PlSearchControlBox.ResumeLayout(false);
            this.PlSearchControlBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearch_nor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicSearchClose)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSelectALL)).EndInit();
            this.panelUserListMax.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.Btcan.ResumeLayout(false);
            this.Btcan.PerformLayout();
            this.BtOK.ResumeLayout(false);
            this.BtOK.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #region 控件
        private Panel panelTop;
        private Label labelTitle;
        private PictureBox PicRefresh;
        private Panel panel1;
        private Panel panelRefreshLeft;
        private Panel panel2;
        private Panel panelSeach;
        private Panel PlSearchControlBox;
        private TextBox TxtSearch;
        private Panel panel3;
        private PictureBox PicSelectALL;
        private Label label1;
        /// <summary>
        /// Member rows for the picked departments. Its height is set manually by AddRitht so that
        /// panelUserListMax can scroll it.
        /// </summary>
        private FlowLayoutPanel FlUserList;
        private myScrollBar myScrollBarUserList;
        private Panel panelUserListMax;
        private Panel panel4;
        private Panel BtOK;
        private Label LabOK;
        private Panel Btcan;
        private Label LabCan;
        private Panel panelLeftBox;
        private myScrollBar OrganizationPanelScrollBar;
        private Panel OrganizationPanelLayout;
        /// <summary>
        /// Full department tree filled by LoadData. OrganizationSeachFlConversationBox below holds
        /// keyword-search results, and only one of the two is shown at a time.
        /// </summary>
        private OrganizationList OrganizationFlConversationBox;
        private Label labRefresh;
        private PictureBox PicSearch_nor;
        private PictureBox PicSearchClose;
        /// <summary>
        /// Search-result department tree, filled by TxtSearch_KeyUp and hidden whenever the search
        /// is cleared or the tree is refreshed.
        /// </summary>
        private OrganizationList OrganizationSeachFlConversationBox;
        #endregion
        #endregion
    }
}
