/*
 * Runs the client's main borderless window: a modal start dialog gates setup, then the load
 * handler builds the chat box, a background MDI child and the rounded window region, and wires
 * many events raised by Mail.Main_Load, HooKHelper and LeftList to handlers here. Clicks in the
 * left list and ShowRightWindow requests decide what the right panel PlRight holds, with the type
 * shown last kept in _ShowWindoEventType so a repeated request toggles the panel. Work started on
 * background tasks or threads reaches controls through the ThreadEntrustment helper _TH or through
 * Invoke. The custom title bar buttons and hotkeys minimise, restore, hide, fill the working area
 * or start a screenshot, and FormClosing unhooks everything and deletes the zip cache folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Controls.Left;
using System.Threading;
using Valnetor.PCsKeeper.Screenshot;
using Valnetor.PCsKeeper.Controls;
using Valnetor.PCsKeeper.IM;
using Valnetor.PCsKeeper.Logic.Win32;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Entity;
using System.Runtime.InteropServices;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Logic.Customontrol;
using System.Runtime.InteropServices.ComTypes;
using System.IO;
using Valnetor.PCsKeeper.Entity.IM;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Logic.IM;
using Mail = Valnetor.PCsKeeper.Logic.Mail;

namespace Valnetor.PCsKeeper
{
    /// <summary>
    /// PC客服端-兼用版 初版
    /// </summary>
    public partial class Main : Controls.ShadowForm
    {
        #region
        /// <summary>
        /// Localised texts for this window, loaded on a background task in LoadInitializeComponent;
        /// it stays null until then and if loading returns nothing.
        /// </summary>
        private Language.Main _language { get; set; }

        /// <summary>
        /// Helper bound to this form that carries out control changes (text, size, visibility,
        /// parenting, disposal) for code running on other threads; it must be created before any of
        /// the background tasks that use it.
        /// </summary>
        private ThreadEntrustment _TH { get; set; }

        /// <summary>
        /// Chat box MDI child, created once in LoadInitializeComponent and reused for every
        /// conversation; it is null until that task has run, which Screenshot checks.
        /// </summary>
        IMBox _IMBox = null;
        #endregion

        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="lparm"></param>
        /// <returns></returns>
        public delegate bool CALLBACK(int hwnd, int lparm);

        /// <summary>
        /// Win32 enumeration of top-level windows: the callback is called with each window handle
        /// and returning false from it stops the enumeration.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int EnumWindows(CALLBACK x, int y);

        /// <summary>
        /// Copies at most nCount characters of the window's title into the buffer and returns the
        /// number of characters copied.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int GetWindowText(int hWnd, StringBuilder lpText, int nCount);

        public int HANDLE;
        //定义常量
        private const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// SC_MOVE plus HTCAPTION is sent with WM_SYSCOMMAND so the system drags the window as if
        /// its caption were grabbed, which a borderless form has no other way to get.
        /// </summary>
        private const int SC_MOVE = 0xF010;
        private const int HTCAPTION = 0x0002;

        /// <summary>
        /// Type of content last put into the right panel; LoadWindow compares it with the requested
        /// type to choose between hiding, swapping and opening the panel, and SetControl keeps
        /// Order once it is set.
        /// </summary>
        Valnetor.PCsKeeper.Entity.IM.EventType _ShowWindoEventType;
        /// <summary>
        /// Request handed from _IMBox_ShowRightWindow to the LoadWindow thread; both fields are
        /// written before the thread starts and read only by it.
        /// </summary>
        Valnetor.PCsKeeper.Entity.IM.EventType _IMEventtype;
        Logic.TalkInfo _TalkInfo = null;

        /// <summary>
        /// The start dialog is shown before anything else; only when it returns OK are the designer
        /// controls built and the input hook installed, while TopMost is set in every case.
        /// </summary>
        public Main()
        {
            StartForm startForm = new StartForm();
            if (startForm.ShowDialog() == DialogResult.OK)
            {
                InitializeComponent();
                LoadHook();
            }
            this.TopMost = true;
        }

        #region 加载窗口控件
        /// <summary>
        /// 加载窗口控件
        /// </summary>
        private void LoadInitializeComponent()
        {
            #region 初始化多线程操作
            _TH = new ThreadEntrustment(this);
            #endregion

            #region 读取本地设置参数信息
            Config.GetConfig();
            #endregion

            TaskEx.Run(() =>
            {
                //加载窗口多语言设置
                _language = LanguageLogic.GetLanguage<Language.Main>();
                Mail.Main_Load.ErrorEvent += Main_Load_ErrorEvent;
                if (_language != null)
                {
                    _TH.SetControlText(this, _language.Text);
                }
                //提示网络是否可用
                if (Config.IsNetworkIsAvailable == false)
                {
                    Main_Load_ErrorEvent(ErrorEnum.Network);
                }
                #region 初始化聊天窗口
                _IMBox = new IMBox();
                _IMBox.Name = "ImMsgWindow";
                _TH.SetControlMdi(_IMBox, this);
                _TH.SetControlDockStyle(_IMBox, DockStyle.Fill);
                _IMBox.ShowRightWindow += _IMBox_ShowRightWindow;
                _IMBox.Hide();
                #endregion
            });

            #region 加载水位线
            TaskEx.Run(() =>
            {
                ApiUser response = new ContactsBiz().GetUserInfoFromApi(Config.ApiLoginInfo.uid);//当前登录用户信息
                Config.ApiLoginInfo.WaterMark = response.Watermark;                
            });
            #endregion
        }
        #endregion

        #region 注册事件
        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegisterEvent()
        {
            MainTop.MiniEvent += customTitleBar1_MiniEvent;
            MainTop.NormalEvent += customTitleBar1_NormalEvent;
            MainTop.MaxEvent += customTitleBar1_MaxEvent;
            MainTop.CloseEvent += customTitleBar1_CloseEvent;
            MainTop.PanelControlMouseDown += customTitleBar1_PanelControlMouseDown;
            LeftList.OnSingleTalkClick += LeftList_OnSingleTalkClick;
        }
        #endregion

        #region 注销事件
        /// <summary>
        /// 注销事件
        /// </summary>
        private void RemoveEvent()
        {
            MainTop.MiniEvent -= customTitleBar1_MiniEvent;
            MainTop.NormalEvent -= customTitleBar1_NormalEvent;
            MainTop.MaxEvent -= customTitleBar1_MaxEvent;
            MainTop.CloseEvent -= customTitleBar1_CloseEvent;
            MainTop.PanelControlMouseDown -= customTitleBar1_PanelControlMouseDown;
            LeftList.OnSingleTalkClick -= LeftList_OnSingleTalkClick;
        }
        #endregion

        #region 强制绘制
        /// <summary>
        /// 强制绘制,如果没有绘制则重绘
        /// </summary>
        protected override void CreateHandle()
        {
            // Only acts when no handle exists yet; an exception from the base call is swallowed
            // and RecreateHandle is tried once in the finally block if the handle is still
            // missing.
            if (this.IsHandleCreated == false)
            {
                try
                {
                    base.CreateHandle();
                }
                catch { }
                finally
                {
                    if (this.IsHandleCreated == false) { RecreateHandle(); }
                }
            }
        }
        #endregion

        #region 单聊或群聊单击聊天
        /// <summary>
        /// 单聊或群聊单击聊天
        /// </summary>
        /// <param name="sourse"></param>
        /// <param name="info"></param>
        private void LeftList_OnSingleTalkClick(object sourse, TalkInfo info)
        {
            // Every MDI child except the chat box is closed, for example the IMbackground form
            // added in Main_Load, so the chat box is the only child left to show.
            foreach (Form form in this.MdiChildren)
            {
                if (form.IsDisposed == false && form.Name != "ImMsgWindow")
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() => { form.Close(); }));
                    }
                    else
                    {
                        form.Close();
                    }
                }
            }
            // The chat box is switched to the clicked conversation first, then the right panel is
            // adjusted to match it.
            _IMBox.SetTalk(info);
            _TH.SetFormShow(_IMBox);
            // For a user conversation the panel is emptied down to the divider, the form shrinks
            // by the panel's width and the panel is hidden; for other conversations the panel is
            // only rebuilt when already open, so a closed panel stays closed.
            if ((info.IMType & Logic.TalkType.User_Conversation) == Logic.TalkType.User_Conversation)
            {
                // ...except the history a search hit asked for this conversation (its LoadWindow may finish first).
                if (PlRight.Visible && !(GlobaVariable.IsLoadChatRecordShow && _TalkInfo?.UserID == info.UserID))
                {
                    while (RemoveControl() > 1) ;
                    _TH.SetControlSize(this, new Size(this.Width - PlRight.Width, this.Height));
                    _TH.SetControlVisibleandEnabled(PlRight, false);
                }
            }
            else
            {
                if (PlRight.Visible)
                {
                    SetControl(info);
                }
            }
        }
        #endregion

        #region 删除PlRight内所有控件
        /// <summary>
        /// 删除PlRight内所有控件
        /// </summary>
        /// <returns></returns>
        private int RemoveControl()
        {
            // Every control except the one-pixel divider panel8 from the designer is removed and
            // disposed; a ChatRecord control has its browser disposed before removal.
            foreach (Control control in PlRight.Controls)
            {
                if (control.Name != "panel8")
                {
                    try
                    {
                        if (control.Name == "UserDissolveTheGroup")
                        {
                            ((Valnetor.PCsKeeper.Controls.Right.ChatRecord)control).ChromiumWebBrowserDispose();
                        }
                        _TH.ControlsRemove(PlRight, control);
                    }
                    finally { _TH.SetControlDispose(control); }
                }
            }
            // Returns the controls still in the panel; callers repeat the call until only panel8
            // is left, so a count of 1 means the panel is empty.
            return PlRight.Controls.Count;            
        }
        #endregion

        #region 判断打开窗口类型
        /// <summary>
        /// 判断打开窗口类型
        /// </summary>
        /// <param name="info"></param>
        private void SetControl(TalkInfo info)
        {
            // Waits in 5 ms steps until the panel holds only panel8 before adding new content.
            while (RemoveControl() > 1)
            {
                Thread.Sleep(5);
            }
            // Once Order content has been shown, every later call adds Order content again
            // whatever the talk type is.
            if (_ShowWindoEventType != EventType.Order)
            {
                // IMType is tested as flags: User gives the personal panel, Group the group panel,
                // and a type with neither flag gives the Order panel.
                if ((info.IMType & Logic.TalkType.User) == Logic.TalkType.User || (info.IMType & Logic.TalkType.Group) == Logic.TalkType.Group)
                {
                    if ((info.IMType & Logic.TalkType.User) == Logic.TalkType.User)
                    {
                        AddControlRight(EventType.User, info);
                        _ShowWindoEventType = EventType.User;
                    }
                    if ((info.IMType & Logic.TalkType.Group) == Logic.TalkType.Group)
                    {
                        AddControlRight(EventType.Group, info);
                        _ShowWindoEventType = EventType.Group;
                    }
                }
                else
                {
                    AddControlRight(EventType.Order, info);
                    _ShowWindoEventType = EventType.Order;
                }
            }
            else
            {
                AddControlRight(EventType.Order, info);
                _ShowWindoEventType = EventType.Order;
            }
        }
        #endregion

        #region 打开右侧窗口线程操作
        /// <summary>
        /// Stores the request in shared fields and builds the panel on a background thread at
        /// highest priority started through ThreadHelp; GlobaVariable.IsCloseRight stays true until
        /// LoadWindow finishes.
        /// </summary>
        private void _IMBox_ShowRightWindow(EventType type, TalkInfo _info)
        {
            _IMEventtype = type;
            _TalkInfo = _info;
            GlobaVariable.IsCloseRight = true;
            Thread thread = new Thread(LoadWindow);
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.Highest;
            Mail.Main_Load.ThreadHelp.StartThread(thread);
        }
        /// <summary>
        /// Empties the panel except the divider and the chat box, then toggles or swaps it: the
        /// same type while open closes it, a closed panel opens for the requested type, and a
        /// different type while open closes and reopens it with new content.
        /// </summary>
        private void LoadWindow(object objID)
        {
            foreach (Control control in PlRight.Controls)
            {
                if (control.Name != "panel8" && control.Name != "ImMsgWindow")
                {
                    try
                    {
                        if (control.Name == "UserDissolveTheGroup")
                        {
                            ((Valnetor.PCsKeeper.Controls.Right.ChatRecord)control).ChromiumWebBrowserDispose();
                        }
                        _TH.ControlsRemove(PlRight, control);
                    }
                    finally { _TH.SetControlDispose(control); }
                }
            }
            // The old content is gone: the new panel's member tiles may load (RightGroup skips them while the flag is set).
            GlobaVariable.IsCloseRight = false;
            // Asking again for the type already on show closes the panel: a maximised form is set
            // back to the working area size, otherwise it shrinks by the panel's width.
            if (PlRight.Visible && _ShowWindoEventType == _IMEventtype)
            {
                SetStyles();
                if (MainTop.IsMax == true)
                {
                    _TH.SetControlSize(this, new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height));
                }
                else { _TH.SetControlSize(this, new Size(this.Width - PlRight.Width, this.Height)); }
                _TH.SetControlVisibleandEnabled(PlRight, false);
            }
            else
            {
                if (PlRight.Visible == false)
                {
                    _TH.SetControlVisibleandEnabled(PlRight, true);

                    // User and Group content use a 232 pixel panel and Order a 280 pixel one, and
                    // the form widens by the same amount; for example a width of 880 becomes 1112
                    // for a user panel or 1160 for an order panel.
                    switch (_IMEventtype)
                    {
                        case EventType.User:
                        case EventType.Group:
                            SetStyles();
                            _TH.SetControlSize(PlRight, new Size(232, PlRight.Height));
                            _TH.SetControlSize(this, new Size(this.Width + 232, this.Height));
                            break;
                        case EventType.Order:
                            SetStyles();
                            _TH.SetControlSize(PlRight, new Size(280, PlRight.Height));
                            _TH.SetControlSize(this, new Size(this.Width + 280, this.Height));
                            break;
                    }

                    AddControlRight(_IMEventtype, _TalkInfo);//加载聊天框
                }
                else
                {
                    // A different type while the panel is open: the form first shrinks by the old
                    // panel width and the panel is hidden and shown again, then it is resized for
                    // the new type.
                    if (_ShowWindoEventType != _IMEventtype)
                    {
                        SetStyles();
                        if (MainTop.IsMax == true)
                        {
                            _TH.SetControlSize(this, new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height));
                        }
                        else { _TH.SetControlSize(this, new Size(this.Width - PlRight.Width, this.Height)); }
                        _TH.SetControlVisibleandEnabled(PlRight, false);
                        _TH.SetControlVisibleandEnabled(PlRight, true);

                        switch (_IMEventtype)
                        {
                            case EventType.User:
                            case EventType.Group:
                                SetStyles();
                                _TH.SetControlSize(PlRight, new Size(232, PlRight.Height));
                                _TH.SetControlSize(this, new Size(this.Width + 232,this.Height));
                                break;
                            case EventType.Order:
                                SetStyles();
                                _TH.SetControlSize(PlRight, new Size(280, PlRight.Height));
                                _TH.SetControlSize(this, new Size(this.Width + 280, this.Height));
                                break;
                        }

                        AddControlRight(_IMEventtype, _TalkInfo);//加载聊天框
                    }
                }
            }
            // The request becomes the current type, the busy flag is cleared and the argument this
            // thread was started with is passed back to StopThred.
            _ShowWindoEventType = _IMEventtype;
            GlobaVariable.IsCloseRight = false;
            Mail.Main_Load.ThreadHelp.StopThred(objID);
            MainTop.TipsLogic();
        }
        /// <summary>
        /// 右侧布局
        /// </summary>
        /// <param name="type"></param>
        /// <param name="info"></param>
        private void AddControlRight(EventType type, TalkInfo info)
        {
            _ShowWindoEventType = type;
            switch (type)
            {
                case EventType.User:
                case EventType.Group:
                    // Only an IMType equal to User or to Group adds a control here; any other
                    // value leaves the panel empty.
                    switch (info.IMType)
                    {
                        case Logic.TalkType.User:
                            Controls.Right.RightPersonal personal = new Controls.Right.RightPersonal();
                            personal.Name = "PersonalName";
                            _TH.SetControlDockStyle(personal, DockStyle.Fill);
                            personal.SetTalkInfo(info);
                            _TH.AddControlObject(PlRight, personal);
                            break;
                        case Logic.TalkType.Group:
                            Controls.Right.RightGroup group = new Controls.Right.RightGroup();
                            group.Name = "GroupName";
                            _TH.SetControlDockStyle(group, DockStyle.Fill);
                            group.SetTalkInfo(info);
                            _TH.AddControlObject(PlRight, group);
                            break;
                    }
                    break;
                case EventType.Order:
                    Controls.Right.ChatRecord chatRecord = new Controls.Right.ChatRecord();
                    chatRecord.Name = "UserDissolveTheGroup";
                    _TH.SetControlDockStyle(chatRecord, DockStyle.Fill);
                    chatRecord.TalkUserInfo = info;
                    // The chat record can itself request other right panel content, which goes
                    // through the same handler as requests from the chat box.
                    chatRecord.ShowRightWindow += _IMBox_ShowRightWindow;
                    _TH.AddControlObject(PlRight, chatRecord);
                    break;
            }
        }
        #endregion

        #region 最大化、最小化、还原
        /// <summary>
        /// Releases the mouse capture and sends the move command so the title bar drags the
        /// borderless window; errors are passed to ErrorHelper rather than thrown.
        /// </summary>
        private void customTitleBar1_PanelControlMouseDown(object sender, EventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() => {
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
            catch (Exception ex)
            {
                UnhandledExceptionEventArgs arg = new UnhandledExceptionEventArgs(ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(this, arg);
            }
            finally
            {
                //底层鼠标点击事件区域
                _ThisRectangle = this.RectangleToScreen(this.DisplayRectangle);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customTitleBar1_CloseEvent(object sender, EventArgs e)
        {
            Mail.Main_Load.NotifyStop();
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    SetFormFormWindowState(FormWindowState.Minimized);
                    WindowShowInTaskbar(false);
                }));
            }
            else
            {
                SetFormFormWindowState(FormWindowState.Minimized);
                WindowShowInTaskbar(false);
            }
        }

        /// <summary>
        /// 最大化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customTitleBar1_MaxEvent(object sender, EventArgs e)
        {
            Mail.Main_Load.NotifyStop();
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    thisSize = this.Size;
                    WindowShowInTaskbar(true);
                    thisPoint = this.Location;
                    MainTop.SetFlTopBoxLocation();
                    this.Top = 0;
                    this.Left = 0;
                    this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                    this.Height = Screen.PrimaryScreen.WorkingArea.Height;
                }));
            }
            else
            {
                thisSize = this.Size;
                WindowShowInTaskbar(true);
                thisPoint = this.Location;
                MainTop.SetFlTopBoxLocation();
                this.Top = 0;
                this.Left = 0;
                this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            }
        }

        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customTitleBar1_NormalEvent(object sender, EventArgs e)
        {
            Mail.Main_Load.NotifyStop();
            if(Config.ISCombinatorialKeyHide)
            {
                this.Main_Load_ShowMainWindow();                
            }
            else
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        SetFormFormWindowState(FormWindowState.Normal);
                        Visibility(true);
                        MainTop.SetFlTopBoxLocation();
                        if (PlRight.Visible == false) { this.Size = new System.Drawing.Size(880, 600); }
                        else { this.Size = new System.Drawing.Size(880 + PlRight.Width, 600); }
                        thisSize = this.Size;
                        this.Location = thisPoint;
                    }));
                }
                else
                {
                    SetFormFormWindowState(FormWindowState.Normal);
                    Visibility(true);
                    MainTop.SetFlTopBoxLocation();
                    if (PlRight.Visible == false) { this.Size = new System.Drawing.Size(880, 600); }
                    else { this.Size = new System.Drawing.Size(880 + PlRight.Width, 600); }
                    thisSize = this.Size;
                    this.Location = thisPoint;
                }
            }
            // The hotkey hide flag is cleared on every restore, whichever branch ran.
            Config.ISCombinatorialKeyHide = false;

        }

        /// <summary>
        /// 最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customTitleBar1_MiniEvent(object sender, EventArgs e)
        {
            Mail.Main_Load.NotifyStop();
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    SetFormFormWindowState(FormWindowState.Minimized);
                    WindowShowInTaskbar(true);
                    MainTop.SetFlTopBoxLocation();
                }));
            }
            else
            {
                SetFormFormWindowState(FormWindowState.Minimized);
                WindowShowInTaskbar(true);
                MainTop.SetFlTopBoxLocation();
            }
        }
        #endregion

        #region 鼠标悬浮在控件上面
        /// <summary>
        /// Size and location saved when the form is maximised; thisPoint is where a restore puts
        /// the form back.
        /// </summary>
        private System.Drawing.Size thisSize = new System.Drawing.Size(800, 600);
        private System.Drawing.Point thisPoint = new System.Drawing.Point(300, 300);

        /// <summary>
        /// 底层鼠标点击事件区
        /// </summary>
        Rectangle _ThisRectangle = new Rectangle();
        #endregion

        #region 窗口加载事件
        /// <summary>
        /// Takes the initial screen rectangle, starts loading, wires external events, and on
        /// background tasks clips the window to rounded corners, registers title bar events and
        /// shows the background MDI child.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            #region 窗口参数配置
            _ThisRectangle = this.RectangleToScreen(this.DisplayRectangle);
            //多线程加载窗口
            LoadInitializeComponent();
            //加载多线程方法
            Mail.Main_Load.Load();
            // The back colour doubles as the transparency key, so pixels painted in it are
            // see-through.
            this.TransparencyKey = BackColor;
            this.Icon = Resources.ResourceSkpeeperManager.GetIcon("logo");
            #endregion

            #region 绑定控件事件
            Mail.Main_Load.OnOpenScreenshotWindow += Main_Load_OnOpenScreenshotWindow;
            Mail.Main_Load.ShowFormDialogEvent += Main_Load_ShowFormDialogEvent;//加载弹出提示信息
            Mail.Main_Load.OperationUserMsgWindow += Main_Load_OperationUserMsgWindow;//操作聊天框
            Mail.Main_Load.ShowRightWindow += _IMBox_ShowRightWindow;//右侧
            Mail.Main_Load.ShowMainWindow += Main_Load_ShowMainWindow;//显示聊天窗口
            Mail.Main_Load.GetForegroundWindow += Main_Load_GetForegroundWindow;// 激活当前窗口
            Mail.Main_Load.RemoveUserConversation += Main_Load_RemoveUserConversation;//离开删除用户会话事件
            Mail.Main_Load.ShowOneUser += Main_Load_ShowOneUser;//指定用户显示到左侧列表顶部             
            HooKHelper.OnCombinatorialKey += HooKHelper_OnCombinatorialKey;//组合键显示和隐藏
            Mail.Main_Load.OnCloseMainWindow += Main_Load_OnCloseMainWindow;//关闭PC客服端主窗体
            Mail.Main_Load.ShowUpdateTipEvent += Main_Load_ShowUpdateTipEvent;//加载弹出更新提示信息
            LeftList.OnGropUserChange += LeftList_OnGropUserChange;//群聊成员变化 

            TaskEx.Run(() =>
            {
                #region 裁剪窗体为圆角
                // Clips the window to a rounded rectangle with radius 12 at the current size;
                // Main_SizeChanged redraws it whenever the size changes.
                _TH.SetControlRegion(this, RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12));
                #endregion

                #region 加载窗口处理方法
                RegisterEvent();
                MDIOperation.SetBevel(this, false);
                #endregion
                
                #region 聊天窗口背景画面
                IMbackground imbackground = new IMbackground();
                _TH.SetControlMdi(imbackground, this);
                _TH.SetControlDockStyle(imbackground, DockStyle.Fill);
                _TH.SetFormShow(imbackground);
                #endregion

            });

            TaskEx.Run(() =>
            {
                // Main_LostFocus is attached only after three seconds, so losing focus during that time
                // does not clear the TopMost set in the constructor. It listens to Deactivate: Mono raises a
                // form's LostFocus only while the form itself, not one of its controls, has the focus.
                Thread.Sleep(3000);
                this.Deactivate += Main_LostFocus;
            });
            #endregion
        }
        /// <summary>
        /// 指定用户显示到左侧列表顶部
        /// </summary>
        private void Main_Load_ShowOneUser()
        {
            LeftList.ShowOneUser();
        }

        /// <summary>
        /// 关闭主窗体
        /// </summary>
        private void Main_Load_OnCloseMainWindow()
        {
            // Hides the window first, then closes it, which runs the cleanup in Main_FormClosing.
            this.Visibility(false);
            this.Close();
        }

        /// <summary>
        /// 窗口大小发生改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_SizeChanged(object sender, EventArgs e)
        {
            // The region is rebuilt on each size change, because the rounded clip was made for the
            // previous size.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.Region = RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12);
                    this.FromSizeChanged();
                    MainTop.TipsLogic();
                    MainTop.SetFlTopBoxLocation();
                }));
            }
            else
            {
                MainTop.SetFlTopBoxLocation();
                this.Region = RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12);
                this.FromSizeChanged();
                MainTop.TipsLogic();
                MainTop.SetFlTopBoxLocation();
            }
        }

        /// <summary>
        /// 窗口关闭销毁控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The global flags are set first, then every event subscribed in Main_Load and
                // LoadInitializeComponent is removed before Main_Load and the hook are shut down.
                GlobaVariable.IsMainClose = true;
                GlobaVariable.IsShowOrganization = true;
                LeftList.OnGropUserChange -= LeftList_OnGropUserChange;
                #region 注销窗体方法
                Mail.Main_Load.OnOpenScreenshotWindow -= Main_Load_OnOpenScreenshotWindow;//打开截图窗口
                Mail.Main_Load.ShowFormDialogEvent -= Main_Load_ShowFormDialogEvent;//加载弹出提示信息           
                Mail.Main_Load.ErrorEvent -= Main_Load_ErrorEvent;//提示初始化插件不可用
                Mail.Main_Load.OperationUserMsgWindow -= Main_Load_OperationUserMsgWindow;//操作聊天框
                Mail.Main_Load.ShowRightWindow -= _IMBox_ShowRightWindow;//右侧
                Mail.Main_Load.ShowMainWindow -= Main_Load_ShowMainWindow;//显示聊天窗口
                Mail.Main_Load.GetForegroundWindow -= Main_Load_GetForegroundWindow;// 激活当前窗口 
                Mail.Main_Load.ShowUpdateTipEvent -= Main_Load_ShowUpdateTipEvent;//加载弹出更新提示信息      
                Mail.Main_Load.RemoveUserConversation -= Main_Load_RemoveUserConversation;//离开删除用户会话事件
                HooKHelper.OnCombinatorialKey -= HooKHelper_OnCombinatorialKey;//组合键显示和隐藏   
                Mail.Main_Load.OnCloseMainWindow -= Main_Load_OnCloseMainWindow;//关闭PC客服端主窗体
                Mail.Main_Load.ShowOneUser -= Main_Load_ShowOneUser;//指定用户显示到左侧列表顶部    
                Mail.Main_Load.Close();
                UnInstallHook();
                LeftList.ExitClose();
                #endregion

                #region 关闭线程
                Mail.Main_Load.ThreadHelp.Dispose();
                #endregion

                #region 清除缓存
                // The zip cache folder is deleted with everything in it when the window closes.
                if (Directory.Exists(Config.ZipCachePath))
                {
                    DirectoryInfo dir = new DirectoryInfo(Config.ZipCachePath);
                    dir.Delete(true);
                }
                #endregion
            }
            finally
            { 

            }
        }
        #endregion

        #region 激活当前窗口
        /// <summary>
        /// 显示主窗口
        /// </summary>
        private void Main_Load_ShowMainWindow()
        {
            // Acts only when the form is minimised: it takes focus, is shown through the native
            // call, returns to the taskbar and is set to the normal state; otherwise nothing
            // changes.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => {
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        this.Focus();
                        NativeMethods.ShowWindowEx(this.Handle, 9);
                        this.WindowShowInTaskbar(true);
                        this.SetFormFormWindowState(FormWindowState.Normal);
                    }
                }));
            }
            else
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.Focus();
                    NativeMethods.ShowWindowEx(this.Handle, 9);
                    this.WindowShowInTaskbar(true);
                    this.SetFormFormWindowState(FormWindowState.Normal);
                }
            }
        }

        /// <summary>
        /// 激活当前窗口
        /// </summary>
        private void Main_Load_GetForegroundWindow()
        {
            this.FormForegroundWindow();
        }
        #endregion

        #region 焦点事件
        /// <summary>
        /// True while the window is active; Screenshot uses it to choose between the chat box
        /// capture and the general screenshot helper.
        /// </summary>
        private bool _IsFormActivated = false;

        /// <summary>
        /// 窗口激活事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Activated(object sender, EventArgs e)
        {
            // GlobaVariable.MainFormActivated always takes the opposite value of _IsFormActivated,
            // here and in Main_Deactivate.
            GlobaVariable.MainFormActivated = false;
            _IsFormActivated = true;
        }
        /// <summary>
        /// 失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_LostFocus(object sender, EventArgs e)
        {
            // Drops TopMost through the helper and on the form itself once the window loses focus.
            this.SetTopMost(false);
            this.TopMost = false;
        }

        /// <summary>
        /// 窗口不激活事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Deactivate(object sender, EventArgs e)
        {
            // Deactivation also calls NotifyStop, as the title bar handlers do.
            Mail.Main_Load.NotifyStop();

            GlobaVariable.MainFormActivated = true;
            _IsFormActivated = false;
        }
        #endregion

        #region 设置主窗体flag
        /// <summary>
        /// 设置完成后必须执行的操作
        /// </summary>
        /// 第一个参数是true,用户绘制控件表面,否则这个控件是由操作系统来完成的
        /// 第二第三个参数是双缓冲的词汇
        /// 第四个参数与对象的大小有关,如果控件的大小发生改变,则发生重绘
        private void SetStyles()
        {
            this.DoubleBuffered = true;//双缓存
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);//双缓存大小改变时重绘
        }
        #endregion

        #region 提示初始化插件失败
        /// <summary>
        /// 提示初始化插件失败
        /// </summary>
        private void Main_Load_ErrorEvent(ErrorEnum msgEnum)
        {
            // The error is shown as a tip in the title bar rather than as a dialog.
            MainTop.SetTip(msgEnum);
        }
        #endregion

        #region 键盘钩子
        /// <summary>
        /// Called from the constructor after the start dialog returns OK; mouse and key events from
        /// the hook go to HooKHelper's handlers, and the result of InstallHook is kept in
        /// HooKHelper.IsInitialize.
        /// </summary>
        private void LoadHook()
        {
            //初始化热键控件
            HooKHelper.IsInitialize = hook_Main.InstallHook("1");//暂时没用
            hook_Main.OnMouseActivity += HooKHelper.hook_MainMouseMove;
            hook_Main.OnKeyDown += HooKHelper.hook_MainKeyDown;
            hook_Main.OnKeyPress += HooKHelper.hook_MainKeyPress;
            hook_Main.OnKeyUp += HooKHelper.hook_MainKeyUp;
        }

        /// <summary>
        /// 卸载所有的钩子
        /// </summary>
        private void UnInstallHook()
        {
            hook_Main.UnInstallHook();
        }
        /// <summary>
        /// 处理键鼠按键
        /// </summary>
        Hocy_Hook hook_Main = new Hocy_Hook();
        #endregion

        #region 显示单聊、群聊窗口
        /// <summary>
        /// 显示单聊、群聊窗口
        /// </summary>
        /// <param name="userID"></param>
        private void Main_Load_OperationUserMsgWindow(string userID, Mail.WindowOperationType windowOperationType)
        {
            // Runs on a background task so the caller is not blocked; an Add request always adds
            // the id as a user talk.
            TaskEx.Run(() =>
            {
                switch (windowOperationType)
                {
                    case Mail.WindowOperationType.Show:
                        LeftList.ShowUserMsgWindow(userID); break;
                    case Mail.WindowOperationType.Add:
                        LeftList.AddUserMsgWindow(userID, TalkType.User, true); break;
                    case Mail.WindowOperationType.Remove:
                        LeftList.RemoveUserMsgWindow(userID); break;
                }
            });

        }
        #endregion

        #region 窗体弹出提示信息
        /// <summary>
        /// 窗体弹出提示信息
        /// </summary>
        /// <param name="DialogForm"></param>
        /// <param name="formType"></param>
        /// <returns></returns>
        private DialogResult Main_Load_ShowFormDialogEvent(Form DialogForm, Mail.FormType formType)
        {
            // Without a network the dialog is never shown: the network tip appears and Cancel is
            // returned.
            if (Config.IsNetworkIsAvailable)
            {
                return ShowForm(DialogForm, formType);
            }
            else
            {
                Main_Load_ErrorEvent(ErrorEnum.Network);
                return System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Dialogs of the four known types are placed over the saved window rectangle before
        /// ShowDialog, and any other type is shown as it is; when the dialog needs it, the work
        /// runs through its Invoke and the result comes back through the captured local.
        /// </summary>
        private DialogResult ShowForm(Form DialogForm, Mail.FormType formType)
        {
            DialogResult dialogResultLocal = DialogResult.No;
            if (DialogForm.InvokeRequired)
            {
                DialogForm.Invoke(new Action(() =>
                {
                    switch (formType)
                    {
                        case Mail.FormType.USERCARD:
                            ((Controls.UserCard)DialogForm).SetParetLocation(_ThisRectangle); break;
                        case Mail.FormType.FORMTIP:
                            ((Controls.FormTips)DialogForm).SetParetLocation(_ThisRectangle); break;
                        case Mail.FormType.FORMTIP_OK:
                            ((Controls.TipOk)DialogForm).SetParetLocation(_ThisRectangle); break;
                        case Mail.FormType.PICTURETIP:
                            ((Controls.SendPhotoTip)DialogForm).SetParetLocation(_ThisRectangle); break;
                    }
                    dialogResultLocal = DialogForm.ShowDialog();
                }));
            }
            else
            {
                switch (formType)
                {
                    case Mail.FormType.USERCARD:
                        ((Controls.UserCard)DialogForm).SetParetLocation(_ThisRectangle); break;
                    case Mail.FormType.FORMTIP:
                        ((Controls.FormTips)DialogForm).SetParetLocation(_ThisRectangle); break;
                    case Mail.FormType.FORMTIP_OK:
                        ((Controls.TipOk)DialogForm).SetParetLocation(_ThisRectangle); break;
                    case Mail.FormType.PICTURETIP:
                        ((Controls.SendPhotoTip)DialogForm).SetParetLocation(_ThisRectangle); break;
                }
                dialogResultLocal = DialogForm.ShowDialog();
            }
            return dialogResultLocal;
        }
        #endregion

        #region 打开截图窗口
        /// <summary>
        /// 打开截图窗口
        /// </summary>
        /// <param name="iSscreenshotHideWindow"></param>
        /// <returns></returns>
        private System.Drawing.Image Main_Load_OnOpenScreenshotWindow(bool iSscreenshotHideWindow)
        {
            // IsCaptureImage is true while the capture dialog is open; the window is minimised
            // first when asked.
            GlobaVariable.IsCaptureImage = true;
            System.Drawing.Image Img = null;
            if (iSscreenshotHideWindow)
            {
                this.WindowState = FormWindowState.Minimized;
            }
            CaptureImageTool CaptureImageTool = new CaptureImageTool();
            CaptureImageTool.SelectCursor = Mail.CursorManager.Arrow;
            CaptureImageTool.DrawCursor = Mail.CursorManager.Cross;
            // Returns null when the capture dialog ends with anything other than OK.
            if (CaptureImageTool.ShowDialog() == DialogResult.OK)
            {
                Img = CaptureImageTool.Image;
            }
            CaptureImageTool.Dispose();
            GlobaVariable.IsCaptureImage = false;
            // A hidden or minimised window is made visible and normal again after the capture.
            if (!this.Visible || iSscreenshotHideWindow)
            {
                this.Visible = true;
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            return Img;
        }

        /// <summary>
        /// 群聊成员变化 
        /// </summary>
        /// <param name="listUser"></param>
        /// <param name="headType"></param>
        private void LeftList_OnGropUserChange(List<string> listUser, HeadType headType)
        {
            // Member changes are passed on only when group content is on show in an open panel,
            // and only to the control named GroupName.
            if (_ShowWindoEventType == EventType.Group && PlRight.Visible)
            {
                foreach (Control control in PlRight.Controls)
                {
                    if (control.Name == "GroupName")
                    {
                        Controls.Right.RightGroup group = (Controls.Right.RightGroup)(control);
                        group.OnGropUserChange(listUser, headType);
                    }
                }
            }
        }
        #endregion

        #region 离开删除用户会话事件               
        /// <summary>
        /// 离开删除用户会话事件  
        /// </summary>
        /// <param name="strUserID"></param>
        private void Main_Load_RemoveUserConversation(string strUserID)
        {
            LeftList.RemoveUserConversation(strUserID);
        }
        #endregion

        #region 提示软件更新
        /// <summary>
        /// 提示软件更新
        /// </summary>
        /// <param name="clientUpdateInfo"></param>
        /// <returns></returns>
        private DialogResult Main_Load_ShowUpdateTipEvent(ClientUpdateInfo clientUpdateInfo)
        {
            // TopMost is cleared before the update dialog opens.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.TopMost = false;
                }));
            }
            else
            {
                this.TopMost = false;
            }

            DialogResult dialogResult = DialogResult.Cancel;
            // When GlobaVariable.IsUpdateTip is already set, no dialog is shown and Cancel is
            // returned.
            if (GlobaVariable.IsUpdateTip == false)
            {
                UpdateTip updateTip = new UpdateTip();
                updateTip.SetTips(clientUpdateInfo);
                dialogResult = updateTip.ShowDialog();
                // On Cancel the offered version is stored in Config.LatestVersion and TopMost is
                // restored; after any other result the window stays not topmost.
                if (dialogResult == DialogResult.Cancel)
                {
                    Config.LatestVersion = clientUpdateInfo.VersionNo;
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            this.TopMost = true;
                        }));
                    }
                    else
                    {
                        this.TopMost = true;
                    }
                }
            }
            return dialogResult;
        }
        #endregion

        #region 组合键隐藏或显示窗口
        /// <summary>
        /// 键盘按键组合键隐藏或显示窗口
        /// </summary>
        /// <param name="keyGropType"></param>
        private void HooKHelper_OnCombinatorialKey(KeyGropType keyGropType)
        {
            // Errors from any hotkey action go to ErrorHelper rather than up into the hook.
            try
            {
                switch (keyGropType)
                {
                    case KeyGropType.Hide:
                        HideWinodw(); break;
                    case KeyGropType.Show:
                        ShowWinodw(); break;
                    case KeyGropType.SnapShots:
                        Screenshot(); break;
                }
            }
            catch (Exception ex)
            {
                UnhandledExceptionEventArgs arg = new UnhandledExceptionEventArgs(ex, false);
                ErrorHelper.CurrentDomain_UnhandledException(this, arg);
            }
        }
        #endregion

        #region 所有窗体最小化
        /// <summary>
        /// 所有窗体最小化
        /// </summary>
        private void HideWinodw()
        {
            // Only a normal or maximised window is hidden; the flag makes the next restore go
            // through Main_Load_ShowMainWindow.
            if (this.WindowState == FormWindowState.Normal || this.WindowState == FormWindowState.Maximized)
            {
                Config.ISCombinatorialKeyHide = true;
                customTitleBar1_CloseEvent(this, null);
            }
        }
        #endregion

        #region 显示当前顶级窗口
        /// <summary>
        /// 显示顶级窗口
        /// </summary>
        private void ShowWinodw()
        {
            // Restores only a minimised window, while the title bar tips are refreshed every time.
            if (this.WindowState == FormWindowState.Minimized) customTitleBar1_NormalEvent(this, null);
            MainTop.TipsLogic();
        }
        #endregion

        #region 截图服务
        /// <summary>
        /// 截图服务 
        /// </summary>
        private void Screenshot()
        {
            // The chat box's own capture is used only when the window is active and the chat
            // window is loaded; otherwise the general screenshot helper runs.
            if (_IsFormActivated)
            {
                if (GlobaVariable.IsLoadImWindow && _IMBox != null)
                {
                    _IMBox.OpenScreenshotWindow();
                }
                else
                {
                    Valnetor.PCsKeeper.Controls.ScreenshotHelper.Screenshot();
                }
            }
            else
            {
                Valnetor.PCsKeeper.Controls.ScreenshotHelper.Screenshot();
            }
        }
        #endregion
    }
}
