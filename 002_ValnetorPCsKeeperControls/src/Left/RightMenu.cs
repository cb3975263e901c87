/*
 * Pop-up menu form bound to one TalkInfo conversation. Assigning info relabels the pin and mute
 * rows from the conversation's Flag bits, shows or hides the delete row, resizes the form and
 * enables or disables pinning. A click on a row or its label raises OnUserClilck with a
 * RightMenuType chosen from the current flags and the bound TalkInfo; the subscriber carries out
 * the change, because this form never alters the TalkInfo. Paint and SizeChanged rebuild a rounded
 * region of radius 12 to fit the current size.
 */
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Customontrol;
using Valnetor.PCsKeeper.Public;
using System;
using System.Drawing;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Language;
using RightMenuLanguage = Valnetor.PCsKeeper.Language.Controls.Left.RightMenu;

namespace Valnetor.PCsKeeper.Controls.Left
{
    public partial class RightMenu : ShadowForm
    {
        /// <summary>
        /// 绑定值
        /// </summary>
        public TalkInfo info
        {
            // Returns the same instance that handlers receive as talk.
            get { return _info; }
            set
            {
                // Every assignment reruns LoadData, so reassigning the same object after its Flag
                // changed refreshes the labels and the layout.
                _info = value;
                LoadData();
            }
        }
        /// <summary>
        /// 绑定值私有
        /// </summary>
        private TalkInfo _info;
        /// <summary>
        /// 语言
        /// </summary>
        private RightMenuLanguage _language { get; set; }
        /// <summary>
        /// 线程调用类
        /// </summary>
        private ThreadEntrustment _TH { get; set; }


        /// <summary>
        /// The action is chosen from info's current flags, and talk is always the bound _info
        /// instance.
        /// </summary>
        public delegate void OnClilckEventHelper(RightMenuType menuType, TalkInfo talk);
        public event OnClilckEventHelper OnUserClilck;

        public RightMenu()
        {
            InitializeComponent();
            _TH = new ThreadEntrustment(this);
            // If this returns null, LoadData exits early and the rows keep their designer text.
            _language = LanguageLogic.GetLanguage<RightMenuLanguage>();
            this.IsShowInTaskbar = false;
        }

        internal void ShowForm(bool isShow)
        {

            // IsShowOrganization is recorded before the visibility changes.
            this.SetStyles(); GlobaVariable.IsShowOrganization = isShow;

            this.Visibility(isShow);
        }

        private void SetStyles()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);
        }

        private void RightMenu_Load(object sender, EventArgs e)
        {

        }

        private void panelTOP_MouseEnter(object sender, EventArgs e)
        {
            // Hover uses the light blue 235,238,245, and leaving restores white, the form's own
            // BackColor.
            _TH.SetControlBackColor(this.panelTOP, Color.FromArgb(235, 238, 245));
        }

        private void panelTOP_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackColor(this.panelTOP, Color.FromArgb(255, 255, 255));
        }

        private void panelDisturb_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlBackColor(this.panelDisturb, Color.FromArgb(235, 238, 245));
        }

        private void labelDisturb_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackColor(this.panelDisturb, Color.FromArgb(255, 255, 255));
        }

        private void labelDelete_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlBackColor(this.panelDelete, Color.FromArgb(235, 238, 245));
        }

        private void labelDelete_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlBackColor(this.panelDelete, Color.FromArgb(255, 255, 255));
        }

        private void panelTOP_Click(object sender, EventArgs e)
        {
            // With no subscriber, clicks on the menu do nothing.
            if (OnUserClilck != null)
            {
                // info must be assigned before any click, because _info is read without a null
                // check. Example: Flag = Top|MsgNoLarm gives ShangNo here.
                if ((_info.Flag & TalkFlag.Top) == TalkFlag.Top)
                {
                    OnUserClilck.Invoke(RightMenuType.ShangNo, this._info);//取消置顶消息
                }
                else
                {
                    OnUserClilck.Invoke(RightMenuType.ShangYes, this._info);//设置置顶消息
                }
            }
        }

        private void panelDisturb_Click(object sender, EventArgs e)
        {
            if (OnUserClilck != null)
            {
                // Mirrors the pin test: if MsgNoLarm is set, DisturbNO is raised, otherwise
                // DisturbYes.
                if ((_info.Flag & TalkFlag.MsgNoLarm) == TalkFlag.MsgNoLarm)
                {
                    OnUserClilck.Invoke(RightMenuType.DisturbNO, this._info);//取消免打扰
                }
                else
                {
                    OnUserClilck.Invoke(RightMenuType.DisturbYes, this._info);//设置免打扰
                }
            }
        }

        private void labelDelete_Click(object sender, EventArgs e)
        {
            if (OnUserClilck != null)
            {
                OnUserClilck.Invoke(RightMenuType.Delete, this._info);//删除会话
            }
        }

        private void RightMenu_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The region is rebuilt on every paint from the current Width and Height, so it
                // always matches the size set by HideDelete or ShowDelete.
                _TH.SetControlRegion(this, RoundRectOperation.DrawRoundRect(Width, Height, 12));
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed so that painting goes on. The message
                // interpolates the exception.
                ErrorHelper.WriteLog($"菜单圆角重绘异常RightMenu_Paint,{ex}");
            }
        }

        private void RightMenu_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                _TH.SetControlRegion(this, RoundRectOperation.DrawRoundRect(Width, Height, 12));
                // Invoked by hand with null EventArgs, so it must not depend on its event
                // argument.
                this.IrregularForm_Load(this, null);//悬停边框三角形
            }
            catch (Exception ex)
            {
                ErrorHelper.WriteLog($"菜单圆角重绘异常RightMenu_SizeChanged,{ex}");
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            try
            {
                // Both the language pack and the conversation are required. Otherwise nothing is
                // updated and the previous labels and size remain.
                if (_language == null || _info == null) return;

                #region 设置文字
                if ((_info.Flag & TalkFlag.Top) == TalkFlag.Top)
                {
                    _TH.SetLabelText(this.labelTOP, _language.CancelTOp);//取消项顶
                }
                else
                {
                    _TH.SetLabelText(this.labelTOP, _language.SetTop);//设置项顶
                }
                if ((_info.Flag & TalkFlag.MsgNoLarm) == TalkFlag.MsgNoLarm)
                {
                    _TH.SetLabelText(this.labelDisturb, _language.CancelNoDisturb);//取消免打扰
                }
                else
                {
                    _TH.SetLabelText(this.labelDisturb, _language.SetNoDisturb);//设置免打扰
                }
                #endregion

                #region 显示入口
                // Delete appears only for conversations that are not Mail and have no SysNotice
                // flag. Example: a Mail conversation gets a 106x78 menu, and an ordinary chat gets
                // 106x114.
                if (_info.IMType == TalkType.Mail)
                {
                    HideDelete();
                }
                else
                {
                    if ((_info.Flag & TalkFlag.SysNotice) == TalkFlag.SysNotice)
                    {
                        HideDelete();
                    }
                    else
                    {
                        ShowDelete();
                    }
                }
                #endregion

                #region 系统对话
                if ((_info.Flag & TalkFlag.SysNotice) == TalkFlag.SysNotice)
                {
                    // Both the panel and its label are disabled, because each one routes its
                    // clicks to panelTOP_Click.
                    _TH.SetControlEnabled(panelTOP, false);
                    _TH.SetControlEnabled(labelTOP, false);
                }
                else
                {
                    _TH.SetControlEnabled(panelTOP, true);
                    _TH.SetControlEnabled(labelTOP, true);
                }
                #endregion


            }
            finally
            {

            }




        }
        /// <summary>
        /// 隐藏删除
        /// </summary>
        private void HideDelete()
        {
            // Sizes follow the designer layout. 78 = 3 top padding + two 36-pixel rows + 3 bottom
            // padding.
            _TH.SetControlVisibleandEnabled(this.panelDelete, false);
            // When the size actually changes, SizeChanged fires and reapplies the rounded region
            // for the new height.
            _TH.SetControlSize(this, new Size(106, 78));
        }
        /// <summary>
        /// 显示删除
        /// </summary>
        private void ShowDelete()
        {
            _TH.SetControlVisibleandEnabled(this.panelDelete, true);
            // 114 = 3 + three 36-pixel rows + 3, which matches the designer ClientSize.
            _TH.SetControlSize(this, new Size(106, 114));
        }
    }
}
