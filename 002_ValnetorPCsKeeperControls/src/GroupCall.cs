/*
 * Shows a group's members as clickable rows, raises the chosen member to the owner, and hides
 * itself afterwards. SetApiGroup builds one GroupCallList row per member inside FlUserList, which
 * sits in panelUserListMax, and sizes that list. Pressing Enter in the search box hides the rows
 * whose UserName lacks the text, and the clear icon rebuilds every row. The custom scrollbar works
 * in percent (0–100). The scroll handler, the wheel handler and LoadMyRightScrollBar all map that
 * percent onto panelUserListMax's scroll offset. A global mouse hook, subscribed on Load and
 * removed on FormClosing, dismisses the popup on any click outside it and drives the scrollbar's
 * visibility and wheel scrolling.
 */
using Valnetor.PCsKeeper.Controls.Customontrol;
using Valnetor.PCsKeeper.Controls.Middle;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Customontrol;
using Valnetor.PCsKeeper.Resources;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public partial class GroupCall : ShadowForm
    {
        /// <summary>
        /// Carries the picked member, or null when the popup is dismissed by a click outside it.
        /// </summary>
        internal delegate void SelectUser(ApiGroupMember apiGroupMember);

        internal event SelectUser SelectUserEventHelper;

        /// <summary>
        /// Scroll geometry recomputed by every LoadMyRightScrollBar call; the scroll handler reads
        /// RightPanelLayoutH and RightPanelLayoutDRH from the most recent call.
        /// </summary>
        private double RightPanelShowH = 0;
        private double RightPanelLayoutH = 0;
        private double RightScrollBaH;
        private double RightPanelLayoutDRH = 0; //总高度
        private double RightSbrScale = 0;
        private double RightSBrHeight = 0;

        /// <summary>
        /// Kept so the clear icon can rebuild the full, unfiltered list.
        /// </summary>
        private ApiGroup _ApiGroup;

        private bool _IsHidden = false;
        /// <summary>
        /// 搜索框字体
        /// </summary>
        private readonly Font _SearchFont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
        public GroupCall()
        {
            InitializeComponent();
            this.IsShowInTaskbar = false;
            // These handlers swap the "搜索" placeholder in and out of the box.
            TxtSearch.LostFocus += TxtSearch_LostFocus;
            TxtSearch.GotFocus += TxtSearch_GotFocus;
        }

        internal void Setposition(Rectangle rectangle)
        {
            // Centres the popup horizontally on rectangle.X and puts its bottom 5px above
            // rectangle.Y, e.g. X=400, Y=600 with the 160×149 size gives (320, 446).
            this.Location = new Point(rectangle.X - this.Width / 2, rectangle.Y - this.Height - 5);
        }

        internal void SetApiGroup(ApiGroup apiGroup)
        {
            // Search and clear stay disabled while rows are rebuilt, so a filter cannot run
            // against a half-filled list.
            this.TxtSearch.Enabled = false;
            this.PicSearchClose.Enabled = false;
            this._ApiGroup = apiGroup;
            this.RemoveControl();
            // The list height uses the last row's height; for an empty group the count is 0, so
            // the height is 0 whatever this starting value is.
            var intHeight = 36;
            foreach (var i in apiGroup.GroupMember)
            {
                GroupCallList groupCall = new GroupCallList();
                groupCall.SetUser(i);
                groupCall.GroupCallClickEventHepler += GroupCallList_GroupCallClickEventHepler;
                intHeight = groupCall.Height;
                if (this.FlUserList.InvokeRequired)
                {
                    this.FlUserList.Invoke(new Action(() =>
                    {
                        this.FlUserList.Controls.Add(groupCall);
                    }));
                }
                else
                {
                    this.FlUserList.Controls.Add(groupCall);
                }
            }
            if (this.FlUserList.InvokeRequired)
            {
                this.FlUserList.Invoke(new Action(() =>
                {
                    // Every row is assumed to have the same height, e.g. 5 members × 40px gives
                    // 200px.
                    this.FlUserList.Height = apiGroup.GroupMember.Count * intHeight;
                }));
            }
            else
            {
                this.FlUserList.Height = apiGroup.GroupMember.Count * intHeight;
            }
            LoadMyRightScrollBar(true);
            this.TxtSearch.Enabled = true;
            this.PicSearchClose.Enabled = true;
        }

        private void TxtSearch_GotFocus(object sender, EventArgs e)
        {
            SetHover();
            // The placeholder is stored as real text, so it is cleared on focus rather than
            // searched for.
            if(this.TxtSearch.Text.Trim() == "搜索")
            {
                this.TxtSearch.Text = string.Empty;
            }
        }
        private void TxtSearch_LostFocus(object sender, EventArgs e)
        {
            SetLeave();
            if (this.TxtSearch.Text.Trim() == string.Empty)
            {
                this.TxtSearch.Text = "搜索";
            }
        }

        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            var searchstring = this.TxtSearch.Text.Trim();
            // The placeholder counts as an empty query, so the clear icon stays hidden for it.
            if (searchstring != "搜索" && searchstring != string.Empty)
            {
                this.PicSearchClose.Visible = true;
            }
            else
            {
                this.PicSearchClose.Visible = false;
            }
        }

        private void SetLeave()
        {
            this.TxtSearch.BackColor = Color.White;
            this.TxtSearch.BorderStyle = BorderStyle.None;
            this.TxtSearch.Font = _SearchFont;
            this.TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
        }

        private void SetHover()
        {
            this.TxtSearch.BackColor = Color.White;
            this.TxtSearch.BorderStyle = BorderStyle.None;
            this.TxtSearch.Font = _SearchFont;
            this.TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
        }

        private void PicSearchClose_Click(object sender, EventArgs e)
        {
            this.TxtSearch.Enabled = false;
            this.PicSearchClose.Enabled = false;
            this.TxtSearch.Text = string.Empty;
            this.PicSearchClose.Visible = false;
            // Rows are recreated from the stored group instead of being made visible again, which
            // also restores the full list height; SetApiGroup must have run once before.
            this.SetApiGroup(_ApiGroup);
            this.TxtSearch.Enabled = true;
            this.PicSearchClose.Enabled = true;
        }

        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.TxtSearch.Enabled = false;
                this.PicSearchClose.Enabled = false;
                var searchstring = this.TxtSearch.Text.Trim();
                int inthgiht = 0;
                // An empty query or the placeholder changes nothing, so an earlier filter stays in
                // effect.
                if (searchstring != "搜索" && searchstring != string.Empty)
                {
                    foreach (Control c in this.FlUserList.Controls)
                    {
                        // Every child of FlUserList must be a GroupCallList, or this cast throws.
                        var p = (GroupCallList)c;
                        // A culture-sensitive, case-sensitive substring match on UserName, so "an"
                        // matches "Jan" but not "AN".
                        if (p.GroupMemberInfo.UserName.IndexOf(searchstring) != -1)
                        {
                            c.Visible = true;
                            inthgiht += c.Height;
                        }
                        else
                        {
                            c.Visible = false;
                        }
                    }
                    if (FlUserList.InvokeRequired)
                    {
                        FlUserList.Invoke(new Action(() =>
                        {
                            // The list shrinks to the summed height of the visible rows, so the
                            // scroll range follows the filter.
                            FlUserList.Height = inthgiht;
                        }));
                    }
                    else
                    {
                        FlUserList.Height = inthgiht;
                    }
                    LoadMyRightScrollBar(true);
                }
                this.TxtSearch.Enabled = true;
                this.PicSearchClose.Enabled = true;
            }
        }


        /// <summary>
        /// 单击选择指定的人
        /// </summary>
        /// <param name="groupMember"></param>
        private void GroupCallList_GroupCallClickEventHepler(ApiGroupMember groupMember)
        {
            this.SelectUserEventHelper?.Invoke(groupMember);
            // Hides the popup only after subscribers have received the member.
            this.ShowForm(false);
        }

        /// <summary>
        /// 清除组件
        /// </summary>
        private void RemoveControl()
        {
            if (this.FlUserList.InvokeRequired)
            {
                this.FlUserList.Invoke(new Action(() =>
                {
                    this.ClearRows();
                }));
            }
            else
            {
                this.ClearRows();
            }
        }

        private void ClearRows()
        {
            var rows = new Control[this.FlUserList.Controls.Count];
            this.FlUserList.Controls.CopyTo(rows, 0);
            this.FlUserList.Controls.Clear();
            foreach (var row in rows)
            {
                row.Dispose();
            }
        }

        internal void ShowForm(bool bl)
        {
            // Every row is made visible again, FlUserList regains the full height and the
            // placeholder is restored.
            this._IsHidden = !bl;
            this.Visibility(bl);
            int intHeight = 0;
            foreach(Control c in this.FlUserList.Controls)
            {
                c.Visible = true;
                intHeight += c.Height;
            }
            this.FlUserList.Height = intHeight;
            LoadMyRightScrollBar(true);
            this.TxtSearch.Text = "搜索";
        }

        private void GroupCall_Load(object sender, EventArgs e)
        {
            this.PicSearch_nor.Image = ResourceSkpeeperManager.GetImage("Search_nor");
            this.PicSearchClose.Image = ResourceSkpeeperManager.GetImage("btn_del_search_nor");
            // Rounds the window corners with radius 12 using its size at load time.
            this.Region = RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12);
            this.PicSearchClose.Region = GetPse(PicSearchClose);
            myScrollBarUserList.Scroll += myScrollBarUserList_Scroll;
            // The hook is global, so the handler is removed in GroupCall_FormClosing to stop it
            // running for this form once it closes.
            HooKHelper.OnMouseActivity += HooKHelper_OnMouseActivity;
        }

        /// <summary>
        /// 注销全局事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupCall_FormClosing(object sender, FormClosingEventArgs e)
        {
            myScrollBarUserList.Scroll -= myScrollBarUserList_Scroll;
            HooKHelper.OnMouseActivity -= HooKHelper_OnMouseActivity;
        }

        private Region GetPse(PictureBox picture)
        {
            // The ellipse fills the 16×16 client area, so only the round part of the clear icon is
            // drawn and clickable.
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddEllipse(picture.ClientRectangle);
            graphicsPath.CloseFigure();
            return new Region(graphicsPath);
        }

        private void myScrollBarUserList_Scroll(object sender, ScrollEventArgs e)
        {
            // Treats the scrollbar value as a percent of the hidden height, e.g. a 400px display
            // height, a 112px panel and a value of 50 give (400−112)×50/100 = 144.
            panelUserListMax.AutoScrollPosition = new Point(0, (int)Math.Floor(myScrollBarUserList.Value * ((RightPanelLayoutDRH - RightPanelLayoutH) / 100)));
            LoadMyRightScrollBar(true);
        }

        private void LoadMyRightScrollBar(bool IsShow)
        {
            RightScrollBaH = myScrollBarUserList.Height;//容器自动高度

            RightPanelShowH = FlUserList.Height;//假设的面板高度，可随内容变化
            RightPanelLayoutH = panelUserListMax.Height;//显示的面板真实高度
            RightPanelLayoutDRH = panelUserListMax.DisplayRectangle.Height; //总高度

            // The slider scales with the visible share of the content, e.g. a 112px bar, a 112px
            // panel and a 400px display height give floor(112×0.28) = 31.
            RightSbrScale = RightPanelLayoutH / RightPanelLayoutDRH;
            RightSBrHeight = Math.Floor(RightScrollBaH * RightSbrScale);

            // The cap is the bar height minus 100, so a 112px bar allows at most 12, and the 31
            // above becomes 12.
            if (RightSBrHeight > (RightScrollBaH - 100))
            {
                RightSBrHeight = RightScrollBaH - 100;
            }
            if (this.myScrollBarUserList.InvokeRequired)
            {
                this.myScrollBarUserList.Invoke(new Action(() =>
                {
                    this.myScrollBarUserList.SliderHeight = (int)RightSBrHeight;
                }));
            }
            else
            {
                this.myScrollBarUserList.SliderHeight = (int)RightSBrHeight;
            }
            myScrollBarUserList.Visible = IsShow;
        }

        /// <summary>
        /// 鼠标的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HooKHelper_OnMouseActivity(object sender, MouseEventArgs e)
        {
            // Does nothing once GlobaVariable.IsMainClose is set.
            if (GlobaVariable.IsMainClose)
            {
                return;
            }
            switch (e.Button)
            {
                case MouseButtons.Left:
                case MouseButtons.Right:
                    // DisplayRectangle is converted to screen coordinates because the hook reports
                    // screen positions.
                    var rectangle = DisplayRectangle;
                    var pMainIconRectangle = this.RectangleToScreen(rectangle);
                    if (!this._IsHidden && !FormHelper.ISContains(pMainIconRectangle, e.X, e.Y))
                    {
                        // Null tells subscribers the popup closed without a choice.
                        this.SelectUserEventHelper?.Invoke(null);
                        ShowForm(false);
                    }
                    break;
                case MouseButtons.None:
                    // Events with no button and no delta are treated as moves; with a delta they
                    // are wheel turns.
                    if (e.Delta == 0)
                    {
                        MouseMonve(sender, e);
                    }
                    else
                    {
                        MouseRoll(sender, e);
                    }

                    break;
                default:
                    // Wheel deltas reported with other buttons are still scrolled.
                    if (e.Delta != 0)
                    {
                        MouseRoll(sender, e);
                    }
                    break;
            }
        }
        // 鼠标移动的时候
        private void MouseMonve(object sender, MouseEventArgs e)
        {
            var rectangle = panelUserListMax.DisplayRectangle;
            var pMainIconRectangle = panelUserListMax.RectangleToScreen(rectangle);
            // The 200px panel is narrowed to the list's width, so the bar shows only while the
            // pointer is over the rows.
            pMainIconRectangle.Width = FlUserList.Width;
            myScrollBarUserList.Visible = FormHelper.ISContains(pMainIconRectangle, e.X, e.Y);
        }
        // 滚轮事件
        private void MouseRoll(object sender, MouseEventArgs e)
        {
            var rectangle = panelUserListMax.DisplayRectangle;
            var pMainIconRectangle = panelUserListMax.RectangleToScreen(rectangle);
            // Wheel input counts only over the 160px-wide list area.
            pMainIconRectangle.Width = 160;
            if (FormHelper.ISContains(pMainIconRectangle, e.X, e.Y))
            {
                // Converts the percent to a pixel offset and subtracts the delta, e.g. value 20 on
                // a 400px list with delta −120 gives 80+120 = 200, which is 50 percent.
                var y = myScrollBarUserList.Value / 100d * FlUserList.Height - e.Delta;
                var Value = y / FlUserList.Height * 100;
                if (Value > 100)
                {
                    // Clamps the percent to 0–100; y itself is left unclamped for
                    // AutoScrollPosition.
                    Value = 100;
                }
                if (Value < 0)
                {
                    Value = 0;
                }
                myScrollBarUserList.Value = GetInt(Value, e.Delta);
                panelUserListMax.AutoScrollPosition = new Point(0, (int)y);
            }
        }

        /// <summary>
        /// 按滚动方向取整
        /// </summary>
        /// <param name="value"></param>
        /// <param name="intdata"></param>
        /// <returns></returns>
        int GetInt(double value, int intdata)
        {
            // Truncates, then moves a fractional value by one according to direction: 33.4 with a
            // negative delta gives 34, with a positive delta 32, and whole values stay unchanged.
            int intvalue = (int)value;

            if (intvalue < value)
            {

                if (intdata < 0)
                {
                    intvalue++;
                    // Results stay within 0–100.
                    if (intvalue > 100)
                    {
                        intvalue = 100;
                    }
                }
                else
                {
                    intvalue--;
                    if (intvalue < 0)
                    {
                        intvalue = 0;
                    }
                }
            }

            return intvalue;
        }
    }
}
