/*
 * Builds a collapsible department tree from IMContactsDTO data and raises OrgGetUser with a
 * department's UserId whenever it is clicked. Init lays out the top-level departments, and NodeOrg
 * adds one row per department. Each row is a FlowLayoutPanel whose first child is a clickable
 * Panel; the Panel's sub-departments are appended after it as further FlowLayoutPanels. Clicking a
 * row with children adds them on the first click and removes them on the next. _ColickImContacts
 * is the state that click handlers and hover handlers share: it holds the selected department, and
 * hover recolouring skips the panel whose Tag is that object.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Language;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Entity.DTO;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Logic.Win32;
using Valnetor.PCsKeeper.Entity.API.Response;

namespace Valnetor.PCsKeeper.Controls
{
    public partial class OrganizationList : UserControl
    {
        public OrganizationList()
        {
            InitializeComponent();
            _TH = new ThreadEntrustment(this);
            SetStyles();
        }
        private ThreadEntrustment _TH { get; set; }
        /// <summary>
        /// 当前是否搜索状态
        /// </summary>
        private bool IsSeachText { get; set; } = false;
        /// <summary>
        /// Holds the currently selected department. Panels are matched to it by reference against
        /// their Tag. It starts as a fresh object that no panel carries, so before the first click
        /// every panel reacts to hover.
        /// </summary>
        private IMContactsDTO _ColickImContacts = new IMContactsDTO();
        /// <summary>
        /// 通讯录数据初始化
        /// </summary>
        /// <param name="listOrg">源数据</param>
        /// <param name="isSeach">当前是否搜索状态</param>
        public void Init(List<IMContactsDTO> listOrg, Boolean isSeach = false)
        {
            // In search mode, every panel added by NodeOrg is passed to Pane_Click straight away.
            // Because the flag stays true for the whole loop below, the tree expands fully and
            // recursively.
            IsSeachText = isSeach;
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.Controls.Clear();
                }));
            }
            else
            {
                this.Controls.Clear();
            }

            // Passes a height of 1 before rebuilding; each NodeOrg call then asks for 30 more
            // pixels than the current height.
            _TH.SetControlSize(this, new Size(this.Width,1));

            // Higher Sort values come first. Top-level rows start their label at x = 10.
            List<IMContactsDTO> imContacts = (from o in listOrg
                                              orderby o.Sort descending
                                              select o).ToList();
            foreach (IMContactsDTO imContact in imContacts)
            {
                NodeOrg(imContact, this, 10);
            }
            // This amounts to clearing the flag, so later clicks expand one level and highlight
            // normally.
            if (IsSeachText)
            {
                IsSeachText = !IsSeachText;
            }
        }
        /// <summary>
        /// 模拟左侧点击
        /// </summary>
        /// <param name="panel"></param>
        public void PanelClick(Panel panel)
        {
            // Keeps the user's cursor position so it can be put back after the simulated click.
            var formpPint = Control.MousePosition;
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    // Aims at the panel's centre in screen coordinates. For example, a panel at
                    // (0, 60) sized 280x30 gives the local point (140, 75) before conversion.
                    var Point = this.PointToScreen(panel.Location);
                    NativeMethods.MouseEventClick(Point.X + panel.Width / 2, Point.Y + panel.Height / 2);
                    NativeMethods.SetCursorPos(formpPint.X, formpPint.Y);
                }));
            }
            else
            {
                var Point = this.PointToScreen(panel.Location);
                NativeMethods.MouseEventClick(Point.X + panel.Width / 2, Point.Y + panel.Height / 2);
                NativeMethods.SetCursorPos(formpPint.X, formpPint.Y);
            }
        }
        /// <summary>
        /// 拼接控件
        /// </summary>
        /// <param name="imContacts"></param>
        /// <param name="control"></param>
        /// <param name="left"></param>
        public void NodeOrg(IMContactsDTO imContacts, Control control, int left)
        {
            // The wrapper's Tag "panelmax_<left>" marks it as a row container for SelectParent.
            // Children are placed in it after the header panel, at index 1 and up.
            FlowLayoutPanel flowlayout = new FlowLayoutPanel();
            flowlayout.Name = "panelmax_" + imContacts.UserId;
            flowlayout.Margin = new Padding(0);
            flowlayout.Size = new Size(this.Width, 30);
            flowlayout.Dock = DockStyle.Top;
            flowlayout.AutoSize = true;
            flowlayout.Tag = "panelmax_" + left;
            Panel panel = new Panel();
            // The header panel's Name is the department UserId, and its Tag is the DTO. The click,
            // hover and selection code all rely on these two values.
            panel.Name = imContacts.UserId;
            panel.Margin = new Padding(0);
            panel.Size = new Size(this.Width, 30);
            panel.Dock = DockStyle.Top;
            panel.Tag = imContacts;
            panel.MouseEnter += Pane_MouseEnter;
            panel.MouseLeave += Pane_MouseLeave;
            panel.Click += Pane_Click;
            panel.Cursor = Cursors.Hand;
            Label labelName = new Label();
            labelName.Name = "label_" + imContacts.UserId;
            labelName.Size = new Size(100, 21);
            labelName.AutoSize = true;
            labelName.Font = new System.Drawing.Font("微软雅黑", 13.0f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            // Label x offset is the indent: 10 for roots, and 10 more for each level below.
            labelName.Tag = left;
            labelName.Location = new System.Drawing.Point(left, 7);
            labelName.Text = imContacts.UserName;
            labelName.Click += Label_Click;
            labelName.Cursor = Cursors.Hand;

            panel.Controls.Add(labelName);
            panel.SuspendLayout();
            _TH.AddControlObject(flowlayout, panel);
            _TH.AddControlObject(control, flowlayout);
            // Each row adds 30 pixels, matching the fixed panel height above.
            _TH.SetControlSize(this, new Size(this.Width, this.Height + 30));
            // In search mode the new row is clicked at once, so any children it has are added
            // recursively.
            if (IsSeachText)
            {
                Pane_Click(panel, null);
            }
        }
        private void Label_Click(object sender, EventArgs e)
        {
            // The label's Name is "label_" plus the UserId, so stripping the prefix gives the
            // department id. The event is raised on a background task here, but synchronously in
            // Pane_Click.
            var panel = (Control)sender;
            Task.Factory.StartNew(() =>
            {
                GetUser(panel.Name.Replace("label_", ""));
            });
            // Resets the old selection's colours; this must run before _ColickImContacts is
            // replaced, because SeachClick matches on the old reference.
            SeachClick(this);
            // The label's parent is the header panel, whose Tag is the DTO.
            _ColickImContacts = (IMContactsDTO)panel.Parent.Tag;
            _TH.SetControlBackColor(panel.Parent, Color.FromArgb(26, 173, 25));
            _TH.SetControlForeColor(panel, Color.FromArgb(255, 255, 255));
            if (_ColickImContacts.Children.Count > 0)
            {
                int left = 10;
                // Finds the row's FlowLayoutPanel and the child indent. For example, Tag
                // "panelmax_10" gives left = 20.
                var _panel = SelectParent(panel, ref left);
                // A Count of 1 means only the header panel is there, so the row is collapsed and
                // its children are added.
                if (_panel.Controls.Count <= 1)
                {
                    foreach (IMContactsDTO imContact in (from o in _ColickImContacts.Children
                                                         orderby o.Sort descending
                                                         select o).ToList())
                    {
                        NodeOrg(imContact, _panel, left);
                    }
                }
                else
                {
                    // Removes from the end down to index 1 and keeps the header at index 0. With
                    // Count 4, indices 3, 2 and 1 go, and 30 pixels of height are given back for
                    // every row they hold, nested rows included.
                    for (int i = _panel.Controls.Count; i > 1; i--)
                    {
                        if (i != 0)
                        {
                            var row = _panel.Controls[i - 1];
                            int rows = RowCount(row);
                            _TH.ControlsRemove(_panel, row);
                            _TH.SetControlSize(this, new Size(this.Width, this.Height - 30 * rows));
                            DisposeRow(row);
                        }
                    }
                }
            }
        }
        private void SetStyles()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
                    this.UpdateStyles();
                    this.AutoScaleMode = AutoScaleMode.None;
                }));
            }
            else
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
                this.UpdateStyles();
                this.AutoScaleMode = AutoScaleMode.None;
            }
        }
        private void Pane_Click(object sender, EventArgs e)
        {
            SetStyles();
            var panel = (Control)sender;
            // The panel's Name is already the bare UserId, so Replace leaves it unchanged.
            GetUser(panel.Name.Replace("label_", ""));
            SeachClick(this);
            _ColickImContacts = (IMContactsDTO)panel.Tag;
            // In search mode no highlight is applied, because every node is clicked automatically
            // while it is built.
            if (!IsSeachText)
            {
                _TH.SetControlBackColor(panel, Color.FromArgb(26, 173, 25));
                _TH.SetControlForeColor(panel.Controls[0], Color.FromArgb(255, 255, 255));
            }
            if (_ColickImContacts.Children.Count > 0)
            {
                int left = 10;
                // The panel's Tag is a DTO rather than "panelmax_…", so the walk continues to its
                // wrapping FlowLayoutPanel.
                var _panel = SelectParent(panel, ref left);
                if (_panel.Controls.Count <= 1)
                {
                    foreach (IMContactsDTO imContact in (from o in _ColickImContacts.Children
                                                         orderby o.Sort descending
                                                         select o).ToList())
                    {
                        NodeOrg(imContact, _panel, left);
                    }
                }
                else
                {
                    for (int i = _panel.Controls.Count; i > 1; i--)
                    {
                        if (i != 0)
                        {
                            var row = _panel.Controls[i - 1];
                            int rows = RowCount(row);
                            _TH.ControlsRemove(_panel, row);
                            _TH.SetControlSize(this, new Size(this.Width, this.Height - 30 * rows));
                            DisposeRow(row);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取对应组织的成员
        /// </summary>
        /// <param name="strorgID"></param>
        private void GetUser(string strorgID)
        {
            if (OrgGetUser != null)
            {
                OrgGetUser(strorgID);
            }
        }
        /// <summary>
        /// Counts the header panels (rows) held in a control and its descendants.
        /// </summary>
        private int RowCount(Control control)
        {
            int count = control.Tag is IMContactsDTO ? 1 : 0;
            foreach (Control con in control.Controls)
            {
                count += RowCount(con);
            }
            return count;
        }
        /// <summary>
        /// Disposes a removed row, its nested controls and the fonts created for its labels.
        /// </summary>
        private void DisposeRow(Control control)
        {
            foreach (Control con in control.Controls.Cast<Control>().ToList())
            {
                DisposeRow(con);
            }
            Font font = control is Label ? control.Font : null;
            control.Dispose();
            if (font != null)
            {
                font.Dispose();
            }
        }
        /// <summary>
        /// 递归查找主容器
        /// </summary>
        private Control SelectParent(Control control, ref int leftvalue)
        {
            // Walks up the Parent chain until it reaches a control whose Tag text contains
            // "panelmax_". The label's int Tag and the panel's DTO Tag pass through to the
            // wrapper.
            if (control.Tag.ToString().IndexOf("panelmax_") >= 0)
            {
                // The child indent is the wrapper's own indent plus 10.
                leftvalue = int.Parse(control.Tag.ToString().Replace("panelmax_", "")) + 10;
                return control;
            }
            return SelectParent(control.Parent, ref leftvalue);
        }
        private void Pane_MouseLeave(object sender, EventArgs e)
        {
            var control = (Control)sender;
            // The selected panel keeps its green colour; all others return to the idle background.
            if (control.Tag != _ColickImContacts)
            {
                _TH.SetControlBackColor(control, Color.FromArgb(245, 247, 250));
                _TH.SetControlForeColor(control.Controls[0], Color.FromArgb(0, 0, 0));
            }
        }
        private void Pane_MouseEnter(object sender, EventArgs e)
        {
            var control = (Control)sender;
            if (control.Tag != _ColickImContacts)
            {
                _TH.SetControlBackColor(control, Color.FromArgb(223, 228, 240));
                _TH.SetControlForeColor(control.Controls[0], Color.FromArgb(0, 0, 0));
            }
        }
        /// <summary>
        /// 查询对应的选中状态，全部恢复普通状态
        /// </summary>
        private void SeachClick(Control control)
        {
            // Searches depth-first through all nested rows, because the selected panel may sit at
            // any level.
            foreach (Control con in control.Controls)
            {
                if (con.Controls.Count > 0)
                {
                    SeachClick(con);
                }
                if (con.Tag == _ColickImContacts)
                {
                    if (!IsSeachText)
                    {
                        _TH.SetControlBackColor(con, Color.FromArgb(245, 247, 250));
                        _TH.SetControlForeColor(con.Controls[0], Color.FromArgb(0, 0, 0));
                    }
                }
            }
        }
        /// <summary>
        /// Carries the UserId of the clicked department to subscribers.
        /// </summary>
        public delegate void OrgGetUserEventHelper(string Orgid);
        public event OrgGetUserEventHelper OrgGetUser;
    }
}
