/*
 * Shows a paged chat history for one conversation inside an embedded Chromium browser, with a
 * search box and first/previous/next/last buttons below it. On Load it sets the button images,
 * creates the browser on a local chatLog.html page and registers functions the page's JavaScript
 * can call. The page calls initData to request the first page, and every load goes through
 * LoadChatLog. LoadChatLog queries MessageBiz with the current PageIndex, PageSize, Keyword and
 * the UserID and IMType of TalkUserInfo, stores PageTotal, pushes the result into the page and
 * then refreshes the four paging buttons. Paging clicks and search input change PageIndex or
 * Keyword and reload, while the close icon raises ShowRightWindow.
 */
namespace Valnetor.PCsKeeper.Controls.Right
{
    #region 引用

    using global::System;
    using global::System.IO;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::System.Drawing;
    using global::System.Drawing.Drawing2D;
    using global::System.Windows.Forms;
    using global::System.Diagnostics;
    using global::Chromium.Remote.Event;
    using global::Chromium.WebBrowser;
    using Valnetor.PCsKeeper.Entity;
    using Valnetor.PCsKeeper.Entity.IM;
    using Valnetor.PCsKeeper.Logic;
    using Newtonsoft.Json;
    using Valnetor.PCsKeeper.Resources;
    using Valnetor.PCsKeeper.Language;
    using Valnetor.PCsKeeper.Logic.IM;
    using Valnetor.PCsKeeper.Entity.DTO;
    using Valnetor.PCsKeeper.Public;
    using Valnetor.PCsKeeper.Public.Extentions;
    using Valnetor.PCsKeeper.Public.Helper;
    using tasks = global::System.Threading.Tasks;

    #endregion

    public partial class ChatRecord : UserControl
    {
        #region 字段
        /// <summary>
        /// Created only in LoadChromiumWebBrowser, which the Load handler calls; before that it is
        /// null and ChromiumWebBrowserDispose does nothing.
        /// </summary>
        private ChromiumWebBrowser _ChatRecordWeb;
        /// <summary>
        /// 搜索框字体
        /// </summary>
        private readonly Font _SearchFont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
        /// <summary>
        /// Loaded once in the constructor; SeachTitle doubles as the search box placeholder and is
        /// compared with the box text in Keyword and in the key, focus and text-change handlers.
        /// </summary>
        private Language.Controls.Right.ChatRecord _language { get; set; }
        #endregion

        #region 线程委托调用辅助类

        /// <summary>
        /// Created in the constructor around this control; most control updates in this class go
        /// through its Set* and Add* helpers rather than touching the controls directly.
        /// </summary>
        private ThreadEntrustment _TH { get; set; }

        #endregion

        #region 变量声明

        /// <summary>
        /// Starts as an empty TalkInfo so reads never meet null; every load reads its UserID and
        /// IMType at call time, and the close click passes it back out through ShowRightWindow.
        /// </summary>
        private TalkInfo _TalkInfo = new TalkInfo();
        public TalkInfo TalkUserInfo
        {
            get
            {
                return _TalkInfo;
            }
            set
            {
                _TalkInfo = value;
            }
        }

        /// <summary>
        /// Raised only by PicMsgConlse_Click, with EventType.ChatList and the current talk info.
        /// </summary>
        public delegate void ShowRightWindowEventHelper(EventType type, TalkInfo _info);
        public event ShowRightWindowEventHelper ShowRightWindow;

        #endregion

        /// <summary>
        /// One instance reused for every history query; the download-complete path creates its own
        /// MessageBiz instead.
        /// </summary>
        MessageBiz messageBiz = new MessageBiz();

        /// <summary>
        /// 当前页数
        /// </summary>
        private int PageIndex { get; set; } = 1;
        /// <summary>
        /// 每页显示条数
        /// </summary>
        private int PageSize { get; set; } = 20;

        /// <summary>
        /// Treats the placeholder as no keyword: a box holding "  hello " yields "hello", while a
        /// box whose trimmed text equals SeachTitle yields an empty string.
        /// </summary>
        private string Keyword
        {
            get
            {
                return TxtSearch.Text.Trim() == _language.SeachTitle ? string.Empty : TxtSearch.Text.Trim();
            }
        }

        /// <summary>
        /// Set only from the last LoadChatLog result and stays 0 until the first load, so Next and
        /// Last clicks return early until data has arrived.
        /// </summary>
        private int PageTotal { get; set; }

        /// <summary>
        /// InitializeComponent must run first because the helper and the text setters work on the
        /// designer's controls. The placeholder is written, then overwritten with
        /// GlobaVariable.LeftSeachKeyWord when IsLoadChatRecordShow is set, so a keyword entered
        /// elsewhere carries into this search.
        /// </summary>
        public ChatRecord()
        {
            InitializeComponent();
            _TH = new ThreadEntrustment(this);
            _language = LanguageLogic.GetLanguage<Language.Controls.Right.ChatRecord>();
            if (_language != null)
            {
                _TH.SetLabelText(LabMsgTitle, _language.ChatRecordTitle);
                _TH.SetTextBoxText(TxtSearch, _language.SeachTitle);
            }
            if (GlobaVariable.IsLoadChatRecordShow) _TH.SetTextBoxText(TxtSearch, GlobaVariable.LeftSeachKeyWord);

            TxtSearch.LostFocus += new EventHandler(TxtSearch_LostFocus);
            TxtSearch.GotFocus += new EventHandler(TxtSearch_GotFocus);
        }

        /// <summary>
        /// Disposes the browser on the thread that owns it, using Invoke when called from another
        /// thread; the field keeps its reference after disposal.
        /// </summary>
        public void ChromiumWebBrowserDispose()
        {
            if (_ChatRecordWeb != null)
            {
                if (this._ChatRecordWeb.InvokeRequired)
                {
                    this._ChatRecordWeb.Invoke(new Action(() =>
                    {
                        this._ChatRecordWeb.Dispose();
                    }));
                }
                else
                {
                    _ChatRecordWeb.Dispose();
                }
            }
        }

        /// <summary>
        /// 加载谷歌插件
        /// </summary>
        private void LoadChromiumWebBrowser()
        {
            _ChatRecordWeb = new ChromiumWebBrowser();
            // A default Region covers an unbounded area, so this invalidates the whole browser
            // control.
            Region region = new Region();
            _ChatRecordWeb.Invalidate(region);
            _TH.SetControlDockStyle(_ChatRecordWeb, DockStyle.Fill); //Web控件停靠

            //加载本地html文件
            String url = Config.ZipCachePath.Replace("\\", "/") + "/UI/chatLog.html";
            // The cache path has its backslashes turned into slashes, so C:\cache becomes
            // C:/cache/UI/chatLog.html.
            _ChatRecordWeb.LoadUrl(url);
            _ChatRecordWeb.SuspendLayout(); //先将UI挂起

            //将Web控件添加到消息面板
            _TH.AddControlObject(panelMsgBox, _ChatRecordWeb);

            //打开图片
            _ChatRecordWeb.GlobalObject.AddFunction("showImg").Execute += new CfrV8HandlerExecuteEventHandler(ShowImg_Execute);

            //打开文件
            _ChatRecordWeb.GlobalObject.AddFunction("openFile").Execute += new CfrV8HandlerExecuteEventHandler(OpenFile_Execute);

            //下载文件
            _ChatRecordWeb.GlobalObject.AddFunction("downLoadFile").Execute += new CfrV8HandlerExecuteEventHandler(DownLoadFile_Execute);

            // The page calls initData to ask for data; nothing is pushed into the page until then,
            // so the first load is driven by the page rather than by Load.
            _ChatRecordWeb.GlobalObject.AddFunction("initData").Execute += new CfrV8HandlerExecuteEventHandler(InitData_Execute);

            // Lets links in the history page open in the system browser instead of inside the
            // embedded control.
            _ChatRecordWeb.GlobalObject.AddFunction("openWebBrowser").Execute += new CfrV8HandlerExecuteEventHandler(OpenWebBrowser_Execute);
        }


        #region 外置浏览器打开URL

        /// <summary>
        /// 外置浏览器打开URL
        /// </summary>
        void OpenWebBrowser_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The first JavaScript argument is handed on unchanged as the address to open.
            var openUrl = e.Arguments[0].ToString();
            BrowserHelper.OpenBrowserUrl(openUrl);
        }
        #endregion

        #region 初始化页面加载 数据

        /// <summary>
        /// 初始化页面加载 数据
        /// </summary>
        void InitData_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Uses the current PageIndex, so if the page calls initData again the page being
            // viewed is reloaded rather than page 1.
            this.LoadChatLog(PageIndex, PageSize, this.TalkUserInfo.UserID, this.Keyword, this.TalkUserInfo.IMType);
        }

        #endregion

        #region 打开本地文件

        /// <summary>
        /// 打开本地文件
        /// </summary>
        void OpenFile_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Slashes become backslashes for Windows paths, and a path that does not exist does
            // nothing. With type "0", C:/a/b.txt is opened as /select,"C:\a\b.txt", which shows
            // the file selected in Explorer; any other type passes the quoted path so Explorer
            // opens the file itself.
            var openUrl = e.Arguments[0].ToString().Replace("/", "\\");
            var type = e.Arguments[1].ToString();
            if (File.Exists(openUrl))
            {
                openUrl = type == "0" ? "/select,\"" + openUrl + "\"" : "\"" + openUrl + "\"";
                System.Diagnostics.Process.Start("explorer.exe", openUrl);
            }
        }

        #endregion

        #region 下载文件

        /// <summary>
        /// 下载文件
        /// </summary>
        void DownLoadFile_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The page passes the message id first and the remote object path second.
            var id = e.Arguments[0].ToString();
            var ossPath = e.Arguments[1].ToString();

            // Builds uid\Files\GroupChat or SingleChat\today's date in yyyyMMdd form, so downloads
            // are grouped by user, chat kind and day.
            string dirPath = System.IO.Path.Combine(Config.ApiLoginInfo.uid, "Files",
                   TalkUserInfo.IMType == TalkType.Group ? "GroupChat" : "SingleChat", DateTime.Now.ToString("yyyyMMdd"));

            //下载保存地址
            string localtionPath = System.IO.Path.Combine(Config.UserCachePath, dirPath, System.IO.Path.GetFileName(ossPath));

            //执行下载
            FileHelper fileHelper = new FileHelper(id, localtionPath);
            // Subscribed before the download task starts so no progress report is missed.
            fileHelper.UpdateProgressStateEvent += new FileHelper.UploadFileDelegate(FileHelper_UpdateProgressStateEvent);
            // Runs the download off the UI thread; progress comes back through
            // FileHelper_UpdateProgressStateEvent.
            tasks.TaskEx.Run(() =>
            {
                fileHelper.GetObjectProgress(ossPath);
            });
        }

        void FileHelper_UpdateProgressStateEvent(object sender, UploadFileResult uploadFileResult)
        {
            tasks.TaskEx.Run(() =>
            {
                _ChatRecordWeb.ExecuteJavascript("progress('" + uploadFileResult.Id + "','" + (((float)uploadFileResult.CompletedParts) / uploadFileResult.TotalParts) * 100 + "','" + uploadFileResult.LocalFilePath.Replace("\\", "/").Replace("'", "\\'") + "')");
                if (uploadFileResult.CompletedParts == uploadFileResult.TotalParts)
                {
                    new MessageBiz().UpdateLocalUrl(uploadFileResult.Id, uploadFileResult.LocalFilePath.Replace(Config.UserCachePath, "").Replace("\\", "/"));
                }
            });
        }

        #endregion

        #region 查看图片

        /// <summary>
        /// 查看图片
        /// </summary>
        void ShowImg_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            // The first argument is a JSON array of image paths and the second an id; each call
            // opens a new, non-modal UserPhoto window.
            var file = JsonConvert.DeserializeObject<List<string>>(e.Arguments[0].ToString());
            var id = e.Arguments[1].ToString();

            UserPhoto up = new UserPhoto(file, id);
            up.Show();
        }

        #endregion


        /// <summary>
        /// Sets every button to its normal image before any page count is known, creates the
        /// browser, then clips the clear-search icon to a round shape.
        /// </summary>
        private void ChatRecord_Load(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(this.PicSearch_nor, ResourceSkpeeperManager.GetImage("Search_nor"));
            _TH.SetPictureBoxImage(this.PicSearchClose, ResourceSkpeeperManager.GetImage("btn_del_search_nor"));
            _TH.SetPictureBoxImage(this.PicFirst, ResourceSkpeeperManager.GetImage("btn_first_page_nor"));
            _TH.SetPictureBoxImage(this.PicPrevious, ResourceSkpeeperManager.GetImage("btn_last_page_nor"));
            _TH.SetPictureBoxImage(this.PicExit, ResourceSkpeeperManager.GetImage("btn_next_page_nor"));
            _TH.SetPictureBoxImage(this.PicLast, ResourceSkpeeperManager.GetImage("btn_final_page_nor"));
            _TH.SetPictureBoxImage(this.PicMsgConlse, ResourceSkpeeperManager.GetImage("btn_off_histroy_nor"));
            this.LoadChromiumWebBrowser();
            this._TH.SetControlRegion(this.PicSearchClose, this.GetPse(this.PicSearchClose));
        }

        /// <summary>
        /// Returns an ellipse inscribed in the picture's client rectangle, so the 16 by 16 clear
        /// icon becomes a circle of diameter 16.
        /// </summary>
        private Region GetPse(PictureBox picture)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(picture.ClientRectangle);
            //封闭图形对象，连接起点和终点
            path.CloseFigure();
            Region reg = new Region(path);
            return reg;
        }


        #region 第一页
        /// <summary>
        /// The hover and press images go through PicFirstStateChange, which substitutes the
        /// disabled image when the button is unusable, so pointer effects never make a disabled
        /// button look active; the previous, next and last handlers below work the same way.
        /// </summary>
        private void PicFirst_MouseDown(object sender, MouseEventArgs e)
        {
            PicFirstStateChange("btn_first_page_pre");
        }

        private void PicFirst_MouseEnter(object sender, EventArgs e)
        {
            PicFirstStateChange("btn_first_page_hov");
        }

        private void PicFirst_MouseLeave(object sender, EventArgs e)
        {
            PicFirstStateChange("btn_first_page_nor");
        }

        private void PicFirst_MouseUp(object sender, MouseEventArgs e)
        {
            PicFirstStateChange("btn_first_page_hov");
        }
        #endregion

        #region 上一页
        private void PicPrevious_MouseDown(object sender, MouseEventArgs e)
        {
            PicPreviousStateChange("btn_last_page_pre");
        }

        private void PicPrevious_MouseEnter(object sender, EventArgs e)
        {
            PicPreviousStateChange("btn_last_page_hov");
        }

        private void PicPrevious_MouseLeave(object sender, EventArgs e)
        {
            PicPreviousStateChange("btn_last_page_nor");
        }

        private void PicPrevious_MouseUp(object sender, MouseEventArgs e)
        {
            PicPreviousStateChange("btn_last_page_hov");
        }
        #endregion

        #region 下一页
        private void PicExit_MouseDown(object sender, MouseEventArgs e)
        {
            PicExitStateChange("btn_next_page_pre");
        }

        private void PicExit_MouseEnter(object sender, EventArgs e)
        {
            PicExitStateChange("btn_next_page_hov");
        }

        private void PicExit_MouseLeave(object sender, EventArgs e)
        {
            PicExitStateChange("btn_next_page_nor");
        }

        private void PicExit_MouseUp(object sender, MouseEventArgs e)
        {
            PicExitStateChange("btn_next_page_hov");
        }
        #endregion

        #region 终页
        private void PicLast_MouseDown(object sender, MouseEventArgs e)
        {
            PicLastStateChange("btn_final_page_pre");
        }

        private void PicLast_MouseEnter(object sender, EventArgs e)
        {
            PicLastStateChange("btn_final_page_hov");
        }

        private void PicLast_MouseLeave(object sender, EventArgs e)
        {
            PicLastStateChange("btn_final_page_nor");
        }

        private void PicLast_MouseUp(object sender, MouseEventArgs e)
        {
            PicLastStateChange("btn_final_page_hov");
        }
        #endregion


        #region 关闭
        /// <summary>
        /// The close icon has no paging rules, so its images are set directly.
        /// </summary>
        private void PicMsgConlse_MouseDown(object sender, MouseEventArgs e)
        {
            this._TH.SetPictureBoxImage(this.PicMsgConlse, ResourceSkpeeperManager.GetImage("btn_off_histroy_pre"));
        }
        private void PicMsgConlse_MouseEnter(object sender, EventArgs e)
        {
            this._TH.SetPictureBoxImage(this.PicMsgConlse, ResourceSkpeeperManager.GetImage("btn_off_histroy_hov"));
        }
        private void PicMsgConlse_MouseLeave(object sender, EventArgs e)
        {
            this._TH.SetPictureBoxImage(this.PicMsgConlse, ResourceSkpeeperManager.GetImage("btn_off_histroy_nor"));
        }
        private void PicMsgConlse_MouseUp(object sender, MouseEventArgs e)
        {
            this._TH.SetPictureBoxImage(this.PicMsgConlse, ResourceSkpeeperManager.GetImage("btn_off_histroy_hov"));
        }
        #endregion

        #region 关闭效果2
        /// <summary>
        /// Hands control back to whoever listens, asking for the chat list with the current talk
        /// info; with no subscriber the click does nothing.
        /// </summary>
        private void PicMsgConlse_Click(object sender, EventArgs e)
        {
            if (ShowRightWindow != null)
            {
                ShowRightWindow(EventType.ChatList, this._TalkInfo);
            }
        }
        #endregion

        #region 最后一页
        /// <summary>
        /// Skips the reload when already on the last page or before any load. With PageTotal 5 and
        /// PageIndex 2, it jumps to page 5.
        /// </summary>
        private void PicLast_Click(object sender, EventArgs e)
        {
            if (this.PageIndex == this.PageTotal || this.PageTotal == 0)
            {
                return;
            }

            this.PageIndex = this.PageTotal;
            this.LoadChatLog(PageIndex, PageSize, this.TalkUserInfo.UserID, this.Keyword, this.TalkUserInfo.IMType);
        }
        #endregion

        #region 下一页

        /// <summary>
        /// Same guard as the last-page click; from page 4 of 5 it moves to page 5.
        /// </summary>
        private void PicExit_Click(object sender, EventArgs e)
        {
            if (this.PageIndex == this.PageTotal || this.PageTotal == 0)
            {
                return;
            }

            this.PageIndex++;
            this.LoadChatLog(PageIndex, PageSize, this.TalkUserInfo.UserID, this.Keyword, this.TalkUserInfo.IMType);
        }

        #endregion

        #region 第一页

        /// <summary>
        /// No guard, so it reloads page 1 even when that page is already shown.
        /// </summary>
        private void PicFirst_Click(object sender, EventArgs e)
        {
            this.PageIndex = 1;
            this.LoadChatLog(PageIndex, PageSize, this.TalkUserInfo.UserID, this.Keyword, this.TalkUserInfo.IMType);
        }

        #endregion

        #region 上一页
        /// <summary>
        /// Stops at page 1; from page 3 it moves to page 2.
        /// </summary>
        private void PicPrevious_Click(object sender, EventArgs e)
        {
            if (this.PageIndex == 1)
            {
                return;
            }

            this.PageIndex--;
            this.LoadChatLog(PageIndex, PageSize, this.TalkUserInfo.UserID, this.Keyword, this.TalkUserInfo.IMType);
        }
        #endregion

        #region 搜索框回车
        /// <summary>
        /// Searches only when the box holds something other than the placeholder, and restarts at
        /// page 1 because the keyword changes the page count; an empty box searches the whole
        /// history.
        /// </summary>
        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && TxtSearch.Text.Trim() != _language.SeachTitle)
            {
                this.PageIndex = 1;
                this.LoadChatLog(PageIndex, PageSize, this.TalkUserInfo.UserID, this.Keyword, this.TalkUserInfo.IMType);
            }
        }
        #endregion

        #region 清空搜索框
        /// <summary>
        /// Setting Text to empty also fires TextChanged, which hides the icon as well. The reload
        /// then runs with an empty keyword from page 1.
        /// </summary>
        private void PicSearchClose_Click(object sender, EventArgs e)
        {
            this.SetHover();
            this._TH.SetControlVisibleandEnabled(this.PicSearchClose, false);
            this.TxtSearch.Text = string.Empty;
            this.PageIndex = 1;
            this.LoadChatLog(PageIndex, PageSize, this.TalkUserInfo.UserID, this.Keyword, this.TalkUserInfo.IMType);
        }
        #endregion

        #region 加载聊天记录
        /// <summary>
        /// The query runs synchronously on the calling thread. PageTotal is stored before the
        /// buttons are refreshed because all four state methods read it. The result is serialized
        /// to JSON, passed through ReplaceOutputToHtml and wrapped in single quotes as the argument
        /// of getChatLog. The buttons are reset to their normal images, which replaces any hover
        /// image.
        /// </summary>
        private void LoadChatLog(int pageIndex, int pageSize, string userID, string keyword, TalkType talkType)
        {
            HistoryChatRecordDTO model = messageBiz.SearchHistory(pageIndex, pageSize, userID, keyword, talkType);

            this.PageTotal = model.PageTotal;

            this._ChatRecordWeb.ExecuteJavascript("getChatLog('" + JsonConvert.SerializeObject(model).ReplaceOutputToHtml() + "')");

            PicFirstStateChange("btn_first_page_nor");
            PicPreviousStateChange("btn_last_page_nor");
            PicExitStateChange("btn_next_page_nor");
            PicLastStateChange("btn_final_page_nor");
        }

        /// <summary>
        /// Disabled with a grey image when there is only one page or the view is already on page 1
        /// or before it; otherwise enabled with the requested image. With PageTotal 0 and PageIndex
        /// 1, the second branch disables it.
        /// </summary>
        private void PicFirstStateChange(string img = "")
        {
            if (this.PageTotal == 1)
            {
                this._TH.SetPictureBoxEnableAndImage(PicFirst, false, ResourceSkpeeperManager.GetImage("btn_first_page_dis"));
            }
            else if (this.PageIndex <= 1)
            {
                this._TH.SetPictureBoxEnableAndImage(PicFirst, false, ResourceSkpeeperManager.GetImage("btn_first_page_dis"));
            }
            else
            {
                this._TH.SetPictureBoxEnableAndImage(PicFirst, true, ResourceSkpeeperManager.GetImage(img));
            }
        }

        /// <summary>
        /// Same rules as the first-page button: disabled on a single page or at page 1.
        /// </summary>
        private void PicPreviousStateChange(string img = "")
        {
            if (this.PageTotal == 1)
            {
                this._TH.SetPictureBoxEnableAndImage(PicPrevious, false, ResourceSkpeeperManager.GetImage("btn_last_page_dis"));
            }
            else if (this.PageIndex <= 1)
            {
                this._TH.SetPictureBoxEnableAndImage(PicPrevious, false, ResourceSkpeeperManager.GetImage("btn_last_page_dis"));
            }
            else
            {
                this._TH.SetPictureBoxEnableAndImage(PicPrevious, true, ResourceSkpeeperManager.GetImage(img));
            }
        }

        /// <summary>
        /// Disabled on a single page or once PageIndex reaches PageTotal; with PageTotal 0 and
        /// PageIndex 1 it is disabled, and on page 3 of 5 it is enabled.
        /// </summary>
        private void PicExitStateChange(string img = "")
        {
            if (this.PageTotal == 1)
            {
                this._TH.SetPictureBoxEnableAndImage(PicExit, false, ResourceSkpeeperManager.GetImage("btn_next_page_dis"));
            }
            else if (this.PageIndex >= this.PageTotal)
            {
                this._TH.SetPictureBoxEnableAndImage(PicExit, false, ResourceSkpeeperManager.GetImage("btn_next_page_dis"));
            }
            else
            {
                this._TH.SetPictureBoxEnableAndImage(PicExit, true, ResourceSkpeeperManager.GetImage(img));
            }
        }

        /// <summary>
        /// Same rules as the next-page button: disabled on a single page or at the last page.
        /// </summary>
        private void PicLastStateChange(string img = "")
        {
            if (this.PageTotal == 1)
            {
                this._TH.SetPictureBoxEnableAndImage(PicLast, false, ResourceSkpeeperManager.GetImage("btn_final_page_dis"));
            }
            else if (this.PageIndex >= this.PageTotal)
            {
                this._TH.SetPictureBoxEnableAndImage(PicLast, false, ResourceSkpeeperManager.GetImage("btn_final_page_dis"));
            }
            else
            {
                this._TH.SetPictureBoxEnableAndImage(PicLast, true, ResourceSkpeeperManager.GetImage(img));
            }
        }
        #endregion

        #region 搜索框状态切换
        /// <summary>
        /// The unfocused look: tinted background on both the box and its panel, with no border.
        /// </summary>
        private void SetLeave()
        {
            this.PlSearchControlBox.BackColor = Color.FromArgb(217, 223, 237);
            this.TxtSearch.BackColor = Color.FromArgb(217, 223, 237);
            this.TxtSearch.BorderStyle = BorderStyle.None;
            this.TxtSearch.Font = _SearchFont;
            this.TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
            this.PlSearchControlBox.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// The focused look: white background with a single-line border drawn by the panel.
        /// </summary>
        private void SetHover()
        {
            this.PlSearchControlBox.BackColor = Color.White;
            this.TxtSearch.BackColor = Color.White;
            this.TxtSearch.BorderStyle = BorderStyle.None;
            this.TxtSearch.Font = _SearchFont;
            this.TxtSearch.ForeColor = Color.FromArgb(102, 102, 102);
            this.PlSearchControlBox.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Removes the placeholder on focus so typing starts in an empty box.
        /// </summary>
        private void TxtSearch_GotFocus(object sender, EventArgs e)
        {
            this.SetHover();
            if (this.TxtSearch.Text.Trim() == _language.SeachTitle)
            {
                this.TxtSearch.Text = string.Empty;
            }
        }

        /// <summary>
        /// Restores the placeholder when the box is left blank, and text that is only spaces counts
        /// as blank.
        /// </summary>
        private void TxtSearch_LostFocus(object sender, EventArgs e)
        {
            this.SetLeave();
            if (this.TxtSearch.Text.Trim() == string.Empty)
            {
                this.TxtSearch.Text = _language.SeachTitle;
            }
        }

        /// <summary>
        /// Shows the clear icon only for real search text, never for the placeholder or blank
        /// input.
        /// </summary>
        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            var txt = this.TxtSearch.Text.Trim();
            if (txt != _language.SeachTitle && txt != string.Empty)
            {
                this._TH.SetControlVisibleandEnabled(this.PicSearchClose, true);
            }
            else
            {
                this._TH.SetControlVisibleandEnabled(this.PicSearchClose, false);
            }
        }
        #endregion
    }
}
