/*
 * Shows four result sections stacked top to bottom (contacts, groups, chat history, files)
 * and keeps that stack closed up as sections grow or shrink. Init gives every section the same
 * keyword and search object plus its own data type, and hooks a size handler and the shared click
 * handler on each. When a section's flow changes size, its handler moves every section below it to
 * the bottom edge of the one above and sets this panel's height to the sum of all four heights. A
 * click from any section is raised again through this control's single event.
 */
using Valnetor.PCsKeeper.Controls.Search;
using Valnetor.PCsKeeper.Entity.DTO;
using Valnetor.PCsKeeper.Entity.IM;
using Valnetor.PCsKeeper.Logic;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls.Left
{
    public partial class SearchPanelControl : UserControl
    {
        /// <summary>
        /// 方块内容区  左点击事件
        /// </summary>  
        /// <param name="info"></param> 
        public delegate void ClickFlowContent(TalkInfo info, SearchDataType type);
        /// <summary>
        /// Carries the clicked item together with the data type of the section it came from, so one
        /// subscriber can tell the four sections apart.
        /// </summary>
        public event ClickFlowContent OnClickFlowContentEvent;

        public SearchPanelControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 初始化  
        /// </summary>  
        public void Init(string keyword, SearchDTO search)
        {
            searchContainerControl1.FlowSizeChanged += this.SearchContainerControl1_FlowSizeChanged;
            // Removing the click handler before adding it means a repeated Init still leaves
            // exactly one click subscription on this section.
            searchContainerControl1.OnClickFlowContentEvent -= searchContainer_OnClickFlowContentEvent;
            searchContainerControl1.OnClickFlowContentEvent += searchContainer_OnClickFlowContentEvent;
            // Handlers are attached before SetData, so any size change raised while the section
            // fills is already handled.
            searchContainerControl1.SetData(keyword, SearchDataType.联系人,search);

            searchContainerControl3.OnClickFlowContentEvent -= searchContainer_OnClickFlowContentEvent;
            searchContainerControl3.FlowSizeChanged += this.SearchContainerControl3_FlowSizeChanged;
            searchContainerControl3.OnClickFlowContentEvent += searchContainer_OnClickFlowContentEvent;
            searchContainerControl3.SetData(keyword, SearchDataType.聊天记录, search);

            searchContainerControl4.OnClickFlowContentEvent -= searchContainer_OnClickFlowContentEvent;
            searchContainerControl4.FlowSizeChanged += this.SearchContainerControl4_FlowSizeChanged;
            searchContainerControl4.OnClickFlowContentEvent += searchContainer_OnClickFlowContentEvent;
            searchContainerControl4.SetData(keyword, SearchDataType.文件,search);

            searchContainerControl2.FlowSizeChanged += this.SearchContainerControl2_FlowSizeChanged;
            searchContainerControl2.OnClickFlowContentEvent -= searchContainer_OnClickFlowContentEvent;
            searchContainerControl2.OnClickFlowContentEvent += searchContainer_OnClickFlowContentEvent;
            searchContainerControl2.SetData(keyword, SearchDataType.Group,search);
        }

        /// <summary>
        /// 方块内容区点击
        /// </summary>
        /// <param name="info"></param>
        /// <param name="type"></param>
        private void searchContainer_OnClickFlowContentEvent(TalkInfo info, SearchDataType type)
        {
            // With no subscriber, the click is simply dropped.
            if (OnClickFlowContentEvent != null)
            {
                OnClickFlowContentEvent(info, type);
            }
        }

        /// <summary>
        /// 本地文件大小变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="size"></param>
        private void SearchContainerControl4_FlowSizeChanged(object sender, Size size)
        {
            // The files section is lowest in the stack, so nothing needs moving; only the panel
            // height follows its new size.
            this.Height = searchContainerControl1.Height + searchContainerControl2.Height + searchContainerControl3.Height + searchContainerControl4.Height;
        }

        /// <summary>
        /// 聊天文件大小变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchContainerControl3_FlowSizeChanged(object sender, Size e)
        {
            // Chat history sits above files, so only the files section moves down, to the summed
            // heights of the three sections above it.
            searchContainerControl4.Location = new Point(0, searchContainerControl1.Height + searchContainerControl2.Height + searchContainerControl3.Height);
            this.Height = searchContainerControl1.Height + searchContainerControl2.Height  + searchContainerControl3.Height + searchContainerControl4.Height;
        }

        /// <summary>
        /// 群组大小变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchContainerControl2_FlowSizeChanged(object sender, Size e)
        {
            // The groups section is second, so both sections below it are moved, chat history
            // first, because the files position reads its height.
            searchContainerControl3.Location = new Point(0, searchContainerControl1.Height + searchContainerControl2.Height);
            searchContainerControl4.Location = new Point(0, searchContainerControl1.Height + searchContainerControl2.Height + searchContainerControl3.Height);
            this.Height = searchContainerControl1.Height + searchContainerControl2.Height + searchContainerControl3.Height + searchContainerControl4.Height;
        }

        /// <summary>
        /// 联系人大小变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchContainerControl1_FlowSizeChanged(object sender, Size e)
        {
            // Uses the reported height rather than reading the control. For example, if contacts
            // reports 320 and each other section is 200, groups move to y=320, chat history
            // to 520, files to 720, and the panel height becomes 920.
            searchContainerControl2.Location = new Point(0, e.Height);
            searchContainerControl3.Location = new Point(0, e.Height + searchContainerControl2.Height);
            searchContainerControl4.Location = new Point(0, e.Height + searchContainerControl2.Height + searchContainerControl3.Height);
            this.Height = searchContainerControl1.Height + searchContainerControl2.Height + searchContainerControl3.Height + searchContainerControl4.Height;
        }

        private void SearchPanelControl_Move(object sender, EventArgs e)
        {
        }
    }
}
