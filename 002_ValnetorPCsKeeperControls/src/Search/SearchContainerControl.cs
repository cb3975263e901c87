/*
 * Builds one section of search results from a SearchDTO and keeps the section's height in step
 * with the number of rows shown. SetData records the keyword, type and data, sets the title and
 * total Count, then calls the matching Add method. GetCount decides how many rows to load (two
 * while folded, all when expanded) and resets FlowHeight to 64 for the header, and each row then
 * adds another 64. Rows are built one after another on a task chain and added in result order
 * through AddRow, which drops the rows of an earlier build. Row clicks become
 * OnClickFlowContentEvent, and the show-all label rebuilds the rows with IsShowAll flipped.
 */
using Valnetor.PCsKeeper.Entity.DTO;
using Valnetor.PCsKeeper.Entity.IM;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.IM;
using Valnetor.PCsKeeper.Public;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace Valnetor.PCsKeeper.Controls.Search
{
    public partial class SearchContainerControl : UserControl
    {
        /// <summary>
        /// 是否展示全部
        /// </summary>
        private bool IsShowAll { get; set; }

        /// <summary>
        /// 装载容器的高
        /// </summary>
        private int FlowHeight { get; set; }

        /// <summary>
        /// 装载类型
        /// </summary>
        private SearchDataType SearchDataType { get; set; }

        /// <summary>
        /// 搜索的记录
        /// </summary>
        private SearchDTO Search { get; set; }

        /// <summary>
        /// 记录数量
        /// </summary>
        private int Count { get; set; }

        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 多线程操作
        /// </summary>
        Public.ThreadEntrustment _TH { get; set; }

        /// <summary>
        /// 行加载任务链，保证行按结果顺序加入
        /// </summary>
        private Task _rowTask = Task.FromResult(0);

        /// <summary>
        /// 当前加载批次
        /// </summary>
        private int _buildId;

        /// <summary>
        /// 装载控件大小改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="size"></param>
        public delegate void SizeChanges(object sender, System.Drawing.Size size);
        /// <summary>
        /// Raised at the end of SetData with this control as sender, and on every flow panel resize
        /// with flowLayoutPanel1 as sender.
        /// </summary>
        public event SearchContainerControl.SizeChanges FlowSizeChanged;

        /// <summary>
        /// 控件的点击
        /// </summary> 
        public delegate void SearchClickFlowContent(TalkInfo info, SearchDataType type);

        /// <summary>
        /// Contact and conversation rows both report SearchDataType.User, group rows report Group,
        /// and chat record rows report ChatRecord.
        /// </summary>
        public event SearchClickFlowContent OnClickFlowContentEvent;

        public SearchContainerControl()
        {
            InitializeComponent();
            // These three styles make the control paint through an off-screen buffer, which
            // reduces flicker while rows are added.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            _TH = new ThreadEntrustment(this);
        }

        /// <summary>
        /// Must run before label1_Click has anything to toggle, since it sets the Search,
        /// SearchDataType and Count that the rebuild reads. It always starts folded with an empty
        /// panel, and the Add call sets FlowHeight, which the branches below then adjust.
        /// </summary>
        public void SetData(string keyword, SearchDataType type, SearchDTO search)
        {
            Search = search;
            IsShowAll = false;
            SearchDataType = type;
            Keyword = keyword;
            _buildId++;
            ClearRows();
            flowLayoutPanel1.Controls.Clear();
            switch (type)
            {
                case SearchDataType.ChatRecord:
                    TitleLabel.Text = "聊天记录";//聊天标题
                    Count = search.ChatRecord.Count;//获取数量
                    AddRecord();
                    break;
                case SearchDataType.User:
                    TitleLabel.Text = "联系人";
                    Count = search.SearchUser.Count;
                    AddUser();
                    break;
                case SearchDataType.Group:
                    TitleLabel.Text = "群成员";
                    Count = search.GroupAndMember.Count;
                    AddGroup();
                    break;
                case SearchDataType.Conversation:
                    TitleLabel.Text = "会话";
                    Count = search.SearchConversation.Count;
                    AddConversation();
                    break;
                default:
                    break;
            }
            // Worked heights: Count 0 leaves FlowHeight at 64, and minus 64 gives 0 with the title
            // and bar hidden. Count 1 gives 64 + 64 = 128, minus the 28-pixel show-all bar gives
            // 100. Count 5 gives 64 + 2 × 64 = 192 with both panels visible.
            if (Count == 0)
            {
                //无数据隐藏标题，以及查看全部
                FlowHeight -= 64;
                _TH.SetControlHeight(this, FlowHeight);
                panel2.Hide();
                panel1.Hide();
            }
            else if (Count <= 2)
            {
                //如果不足2，隐藏查看全部
                FlowHeight -= 28;
                _TH.SetControlHeight(this, FlowHeight);
                panel2.Hide();
                panel1.Show();
            }
            else
            {
                panel2.Show();
                panel1.Show();
            }
            //赋值大小
            this.Size = new Size(this.Width, this.Height);
            //正常布局装载大小调整事件
            FlowSizeChanged?.Invoke(this, this.Size);
            // The label carries the full total even while only two rows are loaded.
            label1.Text = string.Format("查看全部({0})", Count);
        }

        private void AddConversation()
        {
            // GetCount must run before the loop, because it resets FlowHeight to 64 and each row
            // then adds its 64 pixels.
            int count = GetCount();
            for (int i = 0; i < count; i++)
            {
                this.FlowHeight += 64;
                AddConversation(Search.SearchConversation[i]);
            }
            //更新高
            _TH.SetControlHeight(this, FlowHeight);
        }
        /// <summary>
        /// The row is created and filled in a task chained after the previous row's, so Init and the
        /// avatar file load run on a thread pool thread. The height sent afterwards is whatever
        /// FlowHeight holds when the task runs, not when it was queued.
        /// </summary>
        private void AddConversation(SearchUserDTO searchConversation)
        {
            int build = _buildId;
            //异步多线程加载
            _rowTask = _rowTask.ContinueWith(t =>
            {
                SearchContactControl searchContactControl1 = new SearchContactControl();
                searchContactControl1.OnClickEventHandler += ContactControl_OnClickEventHandler;
                // The row is named by UserId, which ContactControl_OnClickEventHandler compares to
                // find the selected row.
                searchContactControl1.Name = searchConversation.UserId;
                searchContactControl1.Margin = new Padding(0, 0, 0, 0);
                searchContactControl1.Init(searchConversation, Keyword);
                AddRow(build, searchContactControl1);
                _TH.SetControlHeight(this, FlowHeight);
            });
        }

        private void AddGroup()
        {
            int count = GetCount();
            for (int i = 0; i < count; i++)
            {
                this.FlowHeight += 64;
                AddGroup(Search.GroupAndMember[i]);
            }
            //更新高
            _TH.SetControlHeight(this, FlowHeight);
        }

        private void AddGroup(GroupAndMemberDTO group)
        {
            int build = _buildId;
            //异步多线程加载
            _rowTask = _rowTask.ContinueWith(t =>
            {
                SingleTalkControl singleTalkControl2 = new SingleTalkControl();
                // The prefix keeps group row names apart from chat record row names, and
                // ChangeBackColor matches rows by this name.
                singleTalkControl2.Name = "SingleGroupId_" + group.GroupId;
                singleTalkControl2.OnSingleTalkClick += Single_OnSingleTalkClick;
                singleTalkControl2.SetKeyLabel(Keyword, Color.FromArgb(1, 125, 0));
                singleTalkControl2.Margin = new Padding(0, 0, 0, 0);

                TalkInfo info = new TalkInfo();
                info.LastMessage = new MessageInfo();
                // Member names are joined with "、" to form the preview line; for example, members
                // A and B give "A、B".
                info.LastMessage.TipsText = string.Join("、", group.Members.Select(x => x.UserName).ToList());
                info.UserName = group.GroupName;
                info.Image = group.LocalUrl;
                info.UserID = group.GroupId;
                info.IMType = TalkType.Group;
                singleTalkControl2.Init(info);

                AddRow(build, singleTalkControl2);
                _TH.SetControlHeight(this, FlowHeight);
            });
        }

        private void Single_OnSingleTalkClick(object sourse, TalkInfo info)
        {
            OnClickFlowContentEvent?.Invoke(info, SearchDataType.Group);
            ChangeBackColor(sourse);
        }

        /// <summary>
        /// Highlights the row whose Name equals the sender's and resets every other row to the
        /// section background. The foreach casts every child to SingleTalkControl, matching the
        /// group and chat record sections, whose rows are all of that type.
        /// </summary>
        private void ChangeBackColor(object sourse)
        {
            //标记当前选择，改变背景颜色
            SingleTalkControl newControl = sourse as SingleTalkControl;
            if (newControl == null)
            {
                return;
            }
            foreach (SingleTalkControl item in flowLayoutPanel1.Controls)
            {
                if (item.Name == newControl.Name)
                {
                    _TH.SetControlBackColor(newControl, Color.FromArgb(251, 252, 253));
                }
                else
                {
                    _TH.SetControlBackColor(item, Color.FromArgb(235, 238, 245));
                }
            }

        }

        private void AddUser()
        {
            // Folded, at most the first two entries of Search.SearchUser are added; expanded, all
            // of them are added.
            int count = GetCount();
            for (int i = 0; i < count; i++)
            {
                this.FlowHeight += 64;
                AddUser(Search.SearchUser[i]);
            }
            //更新高
            _TH.SetControlHeight(this, FlowHeight);
        }

        private void AddUser(SearchUserDTO search)
        {
            int build = _buildId;
            //异步多线程加载
            _rowTask = _rowTask.ContinueWith(t =>
            {
                SearchContactControl searchContactControl1 = new SearchContactControl();
                searchContactControl1.OnClickEventHandler += ContactControl_OnClickEventHandler;
                searchContactControl1.Name = search.UserId;
                searchContactControl1.Margin = new Padding(0, 0, 0, 0);
                searchContactControl1.Init(search, Keyword);
                AddRow(build, searchContactControl1);
                _TH.SetControlHeight(this, FlowHeight);
            });
        }

        /// <summary>
        /// Contact and conversation rows both land here, so both report SearchDataType.User with
        /// TalkType.Domain and only UserID set.
        /// </summary>
        private void ContactControl_OnClickEventHandler(object sender, string userId)
        {
            TalkInfo info = new TalkInfo();
            info.IMType = TalkType.Domain;
            info.UserID = userId;
            // The event is raised inside Task.Run, so subscribers run on a thread pool thread and
            // the highlighting below does not wait for them.
            Task.Run(() =>
            {
                OnClickFlowContentEvent?.Invoke(info, SearchDataType.User);
            });
            SearchContactControl newControl = sender as SearchContactControl;
            if (newControl == null)
            {
                return;
            }
            // Same highlighting as ChangeBackColor, but for SearchContactControl rows matched by
            // their UserId name.
            foreach (SearchContactControl item in flowLayoutPanel1.Controls)
            {
                if (item.Name == newControl.Name)
                {
                    _TH.SetControlBackColor(newControl, Color.FromArgb(251, 252, 253));
                }
                else
                {
                    _TH.SetControlBackColor(item, Color.FromArgb(235, 238, 245));
                }
            }
        }

        private void AddRecord()
        {
            int count = GetCount();
            //添加记录
            for (int i = 0; i < count; i++)
            {
                this.FlowHeight += 64;
                AddRecord(Search.ChatRecord[i]);
            }
            //更新高
            _TH.SetControlHeight(this, FlowHeight);
        }

        /// <summary>
        /// 返回要加载的数量
        /// </summary>
        /// <returns></returns>
        private int GetCount()
        {
            // Example: Count 5 returns 2 when folded and 5 when expanded; Count 1 returns 1 either
            // way.
            int count = Count;
            if (!IsShowAll)
            {
                count = count < 2 ? count : 2;//判断总数
            }
            // Resetting here makes every Add call compute the height from scratch instead of
            // growing it on each rebuild.
            FlowHeight = 64;//推送标题高度

            return count;
        }

        private void ClearRows()
        {
            for (int i = flowLayoutPanel1.Controls.Count - 1; i >= 0; i--)
            {
                flowLayoutPanel1.Controls[i].Dispose();
            }
        }

        private void AddRow(int build, Control row)
        {
            this.Invoke(new Action(() =>
            {
                if (build == _buildId)
                {
                    flowLayoutPanel1.Controls.Add(row);
                }
                else
                {
                    row.Dispose();
                }
            }));
        }

        private void AddRecord(SearchAllChatRecordDTO chatRecord)
        {
            int build = _buildId;
            //异步多线程加载
            _rowTask = _rowTask.ContinueWith(t =>
            {
                SingleTalkControl singleTalkControl2 = new SingleTalkControl();
                singleTalkControl2.Name = "SingleRecord_" + chatRecord.Id;
                singleTalkControl2.OnSingleTalkClick += Record_OnSingleTalkClick;
                singleTalkControl2.SetKeyLabel(Keyword, Color.FromArgb(1, 125, 0));
                singleTalkControl2.Margin = new Padding(0, 0, 0, 0);

                TalkInfo info = new TalkInfo();
                info.LastMessage = new MessageInfo();
                info.LastMessage.TipsText = chatRecord.Msg;
                info.LastMessage.Time = TimeStampHelper.ConvertStringToDateTime(chatRecord.UTC);
                // A GroupId of "0" marks a one-to-one record. If the logged-in uid sent it, the
                // row shows the receiver's name, avatar and id; otherwise it shows the sender's.
                if (chatRecord.GroupId == "0")
                {
                    if (Config.ApiLoginInfo.uid == chatRecord.Uid)
                    {
                        if (string.IsNullOrEmpty(chatRecord.ReceiverName))
                        {
                            //填充名称
                            var apiUser = new ContactsBiz().GetUserInfoFromApi(chatRecord.ReceiverUid);
                            if (apiUser != null)
                            {
                                chatRecord.ReceiverName = apiUser.Name;
                            }
                        }
                        info.UserName = chatRecord.ReceiverName;
                        info.Image = chatRecord.ReceiverAvatar;
                        info.UserID = chatRecord.ReceiverUid;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(chatRecord.Nick))
                        {
                            //填充名称
                            var apiUser = new ContactsBiz().GetUserInfoFromApi(chatRecord.Uid);
                            if (apiUser != null)
                            {
                                chatRecord.Nick = apiUser.Name;
                            }
                        }
                        info.UserName = chatRecord.Nick;
                        info.Image = chatRecord.Avatar;
                        info.UserID = chatRecord.Uid;
                    }
                    info.IMType = TalkType.Domain;
                }
                else
                {
                    // Any other GroupId makes a group row from the record's group name, picture
                    // and id.
                    info.UserName = chatRecord.GroupName;
                    info.Image = chatRecord.GroupPic;
                    info.UserID = chatRecord.GroupId;
                    info.IMType = TalkType.Group;
                }
                singleTalkControl2.Init(info);
                //更新UI
                AddRow(build, singleTalkControl2);
                _TH.SetControlHeight(this, FlowHeight);
            });
        }

        private void Record_OnSingleTalkClick(object sourse, TalkInfo info)
        {
            OnClickFlowContentEvent?.Invoke(info, SearchDataType.ChatRecord);
            ChangeBackColor(sourse);
        }

        /// <summary>
        /// Forwards the panel's resize to FlowSizeChanged, passing flowLayoutPanel1 rather than
        /// this control as sender.
        /// </summary>
        private void flowLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            //正常布局装载大小调整事件
            this.Size = new Size(this.Width, this.Height);
            FlowSizeChanged?.Invoke(sender, this.Size);
        }
        /// <summary>
        /// 展示全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label1_Click(object sender, EventArgs e)
        {
            // With two or fewer rows everything is already shown and the bar is hidden, so there
            // is nothing to toggle.
            if (Count <= 2) return;


            // The text is chosen from the state before the flip: going from folded to expanded
            // shows the fold text, and going back restores the total.
            label1.Text = IsShowAll ? string.Format("查看全部({0})", Count) : "折叠";
            IsShowAll = !IsShowAll;
            // Rebuilding through the same Add methods recomputes FlowHeight via GetCount; for
            // example, Count 5 expanded gives 64 + 5 × 64 = 384.
            _buildId++;
            ClearRows();
            flowLayoutPanel1.Controls.Clear();
            switch (SearchDataType)
            {
                case SearchDataType.ChatRecord:
                    AddRecord();
                    break;
                case SearchDataType.User:
                    AddUser();
                    break;
                case SearchDataType.Group:
                    AddGroup();
                    break;
                case SearchDataType.Conversation:
                    AddConversation();
                    break;
                default:
                    break;
            }
        }
    }
}
