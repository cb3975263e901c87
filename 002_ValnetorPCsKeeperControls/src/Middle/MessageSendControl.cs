/*
 * Composes and dispatches chat messages for whichever conversation SetInfo last selected, keeping
 * that TalkInfo in talkInfo for every send path. Typed text becomes a MessageInfo raised through
 * SendMessageWithTextEvent; GetMsgContent first turns embedded emoji images back into their face
 * text. Chosen files, screenshots and pasted bitmaps are first written or copied into a per-user,
 * per-day cache folder. They are then raised through SendMessageAndUploadFileEvent inside
 * background tasks. Switching conversations stores the unsent text as a draft on the old TalkInfo
 * and restores any draft of the new one, while in group chats the @-member picker _GroupCall
 * supplies the Follow target of the next text message.
 */
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.IM;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Common;
using Valnetor.PCsKeeper.Logic.Grop;
using Valnetor.PCsKeeper.Logic.IM;
using Valnetor.PCsKeeper.Logic.Mail;
using Valnetor.PCsKeeper.Logic.Win32;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Resources;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using LanguageMessageSendControl = Valnetor.PCsKeeper.Language.Controls.Middle.MessageSendControl;

namespace Valnetor.PCsKeeper.Controls.Middle
{
    internal class MessageSendControl : UserControl
    {
        /// <summary>
        /// Win32 shell call that fills lpszPath with the folder identified by nFolder; the caller's
        /// buffer must have room for MAX_PATH characters.
        /// </summary>
        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);
        const int MAX_PATH = 260;
        const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019;//桌面 
        /// <summary>
        /// 获取所有用户桌面的文件夹路径
        /// </summary>
        /// <returns></returns>
        static string GetAllUsersDesktopFolderPath()
        {
            // shfolder.dll (SHGetFolderPath) is Windows only; the framework gives the same folder.
            StringBuilder str = new StringBuilder(MAX_PATH);
            str.Append(Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory));
            return str.ToString();
        }
        public delegate void SendMessageDelegate(object sender, TalkInfo talkInfo, ApiMessage message);
        public delegate void SendMessageAndUploadFileDelegate(string filePath, MessageInfo message);
        public delegate void ShowRightWindowEventHelper(EventType type);
        /// <summary>
        /// Raised with HistoricalChatMessageDisplay when the history label is clicked.
        /// </summary>
        public event ShowRightWindowEventHelper ShowRightWindow;
        /// <summary>
        /// Public delegate fields rather than events, so the owner assigns them directly; every
        /// shown call uses ?. and does nothing when unassigned. This one is always invoked inside
        /// TaskEx.Run, never directly on the UI thread.
        /// </summary>
        public SendMessageAndUploadFileDelegate SendMessageAndUploadFileEvent;
        /// <summary>
        /// Receives finished text messages from SendMessage, which runs on the UI thread through
        /// BeginInvoke.
        /// </summary>
        public Action<MessageInfo> SendMessageWithTextEvent;
        /// <summary>
        /// 表情功能实例
        /// </summary>
        private UserFace userFace = new UserFace();
        /// <summary>
        /// 表情文字列表
        /// </summary>
        private List<string> faceTextList = new List<string>();
        private List<ApiMessage> messages = new List<ApiMessage>();
        private ShowTips _showTips = new ShowTips();
        /// <summary>
        /// Starts at the all-users desktop and is replaced by the folder of the first file picked
        /// in Picfile_Click, so later dialogs of this control reopen there.
        /// </summary>
        private string OpenFileDialogPath = GetAllUsersDesktopFolderPath();
        Public.ThreadEntrustment _TH {  get; set; }
        /// <summary>
        /// @成员组件
        /// </summary>
        private GroupCall _GroupCall = new GroupCall();
        /// <summary>
        /// @成员对象
        /// </summary>
        private ApiGroupMember GroupCallApiGroupMember = null;
        /// <summary>
        /// Conversation the composer currently sends to; set only by SetInfo and dereferenced
        /// without null checks by the send, screenshot and paste paths, so SetInfo must run before
        /// any of them.
        /// </summary>
        TalkInfo talkInfo { get; set; }

        /// <summary>
        /// Localized texts; null when LanguageLogic finds none, in which case the designer's
        /// default captions remain.
        /// </summary>
        LanguageMessageSendControl _language { get; set; }
        /// <summary>
        /// Group of the current conversation; null for non-group chats and filled in by a
        /// background task in SetInfo, so right after a switch it can still hold the earlier value.
        /// </summary>
        ApiGroup _ApiGroup { get; set; }
        /// <summary>
        /// 消息发送组件
        /// </summary>
        public MessageSendControl()
        {
            // Controls must exist before the handlers below are attached to txtMsgBox and the
            // emoji window.
            InitializeComponent();
            _TH = new Public.ThreadEntrustment(this);
            txtMsgBox.LostFocus += TxtMsgBox_LostFocus;
            txtMsgBox.GotFocus += TxtMsgBox_GotFocus;
            userFace.IsShowInTaskbar = false;
            userFace.OnFaceClilck += UserFace_OnFaceClilck;
            txtMsgBox.ScrollBars = RichTextBoxScrollBars.Vertical;
            _GroupCall.SelectUserEventHelper += _GroupCall_SelectUserEventHelper;
            _language = LanguageLogic.GetLanguage<LanguageMessageSendControl>();
            if (_language != null)
            {
                LabSendMsg.Text = _language.SendTxet;
            }
        }

        /// <summary>
        /// 设置用户信息
        /// </summary>
        /// <param name="talkInfo"></param>
        public void SetInfo(TalkInfo talkInfo)
        {
            // Must run before talkInfo is replaced: it stores the box's current text as the draft
            // of the conversation being left and clears the box.
            SaveMessageToDraft();
            this.talkInfo = talkInfo;
            GroupCallApiGroupMember = null;
            string msgContent = string.Empty;
            // A restored draft is consumed: its text moves into the box, DraftText is emptied and
            // FillMessage re-applies LastMessage with the draft gone.
            if (this.talkInfo.IsDraft)
            {
                this.talkInfo.IsDraft = false;
                msgContent = this.talkInfo.LastMessage.DraftText;
                this.talkInfo.LastMessage.DraftText = string.Empty;
                this.talkInfo.FillMessage(this.talkInfo.LastMessage, true);
            }
            // SetInfo may be called off the UI thread, so the box is written through Invoke when
            // needed; it is set even when msgContent is empty, so no text from before the switch
            // remains.
            if (txtMsgBox.InvokeRequired)
            {
                txtMsgBox.Invoke(new Action(() => { txtMsgBox.Text = msgContent; txtMsgBox.Focus(); }));
            }
            else
            {
                txtMsgBox.Text = msgContent;
                txtMsgBox.Focus();
            }
            // IMType is tested as bit flags: any value with the GroupChat bit set counts as a
            // group, even when other bits are set too.
            TalkType type = talkInfo.IMType & TalkType.GroupChat;
            if (type != TalkType.GroupChat)
            {
                _ApiGroup = null;
                return;
            }
            // The group lookup runs off the UI thread; _GroupCall receives the group only once the
            // lookup finishes.
            TaskEx.Run(() =>
            {
                _ApiGroup = GropHelper.GetGropUser(talkInfo.UserID);
                _GroupCall.SetApiGroup(_ApiGroup);
            });
        }

        /// <summary>
        /// 保存未发送的消息到草稿箱
        /// </summary>
        private void SaveMessageToDraft()
        {
            // Before the first SetInfo there is no conversation to attach a draft to, so nothing
            // is saved.
            if (talkInfo != null)
            {
                if (txtMsgBox.InvokeRequired)
                {
                    txtMsgBox.Invoke(new Action(() => { SaveDraftMessage(); }));
                }
                else
                {
                    SaveDraftMessage();
                }
            }
        }
        /// <summary>
        /// 保存未发送的消息到草稿箱
        /// </summary>
        void SaveDraftMessage()
        {
            // An empty box leaves any draft already on talkInfo untouched. GetMsgContent must run
            // before Clear so the emoji images are still there to be turned into face text.
            if (txtMsgBox.Text.Length > 0)
            {
                string text = GetMsgContent();
                talkInfo.FillDraft(CommonBiz.GetTipsText(text, 0));
                txtMsgBox.Clear();
                faceTextList.Clear();
            }
        }
        /// <summary>
        /// 获取控件竖直位置偏移量
        /// </summary>
        /// <param name="rtb"></param>
        /// <returns></returns>
        private int GetLineNoVscroll(RichTextBox rtb)
        {
            // Returns the line of the character nearest the point given by rtb.Location, as
            // reported by GetCharIndexFromPosition and GetLineFromCharIndex.
            Point pt = rtb.Location;
            int charIndex = rtb.GetCharIndexFromPosition(pt);
            int lineNo = rtb.GetLineFromCharIndex(charIndex);
            return lineNo;
        }
        /// <summary>
        /// 光标移动
        /// </summary>
        /// <param name="iCodeRowsID"></param>
        /// <param name="rtb"></param>
        private void TrunRowsId(int iCodeRowsID, RichTextBox rtb)
        {
            try
            {
                // Puts a zero-length caret at the first character of line iCodeRowsID and scrolls
                // it into view; any exception, for example from an invalid line, is swallowed.
                rtb.SelectionStart = rtb.GetFirstCharIndexFromLine(iCodeRowsID);
                rtb.SelectionLength = 0;
                rtb.ScrollToCaret();            // 这个是滚动插入符号位置到窗口可见位置
            }
            catch { }
        }

        private void MessageSendControl_Load(object sender, EventArgs e)
        {
            // Focuses the box and gives each toolbar icon and the send button its _nor image,
            // since the designer assigns them none.
            if(txtMsgBox.InvokeRequired)
            {
                txtMsgBox.Invoke(new Action(() => { txtMsgBox.Focus(); }));
            }
            else
            {
                txtMsgBox.Focus();
            }
            _TH.SetPictureBoxImage(Picsmile, ResourceSkpeeperManager.GetImage("btn_smile_nor"));
            _TH.SetPictureBoxImage(Picfile, ResourceSkpeeperManager.GetImage("btn_file_nor"));
            _TH.SetPictureBoxImage(Piccut, ResourceSkpeeperManager.GetImage("btn_cut_nor"));
            _TH.SetPictureBoxImage(Picmore_tool, ResourceSkpeeperManager.GetImage("btn_more_tool_nor"));
            _TH.SetControlBackgroundImage(BtSendMsg, ResourceSkpeeperManager.GetImage("set_btn_nor"));
        }
        #region 聊天窗口底部功能图标事件"
        /// <summary>
        /// Each toolbar icon cycles through three image keys: MouseEnter and MouseUp use _hov,
        /// MouseLeave uses _nor and MouseDown uses _pre; Picfile, Piccut and Picmore_tool repeat
        /// the same pattern below.
        /// </summary>
        private void Picsmile_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(Picsmile, ResourceSkpeeperManager.GetImage("btn_smile_hov"));
        }

        private void Picsmile_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(Picsmile, ResourceSkpeeperManager.GetImage("btn_smile_nor"));
        }

        private void Picsmile_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(Picsmile, ResourceSkpeeperManager.GetImage("btn_smile_pre"));
        }

        private void Picsmile_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(Picsmile, ResourceSkpeeperManager.GetImage("btn_smile_hov"));
        }

        private void Picfile_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(Picfile, ResourceSkpeeperManager.GetImage("btn_file_hov"));
        }

        private void Picfile_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(Picfile, ResourceSkpeeperManager.GetImage("btn_file_nor"));
        }

        private void Picfile_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(Picfile, ResourceSkpeeperManager.GetImage("btn_file_pre"));
        }

        private void Picfile_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(Picfile, ResourceSkpeeperManager.GetImage("btn_file_hov"));
        }

        private void Piccut_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(Piccut, ResourceSkpeeperManager.GetImage("btn_cut_hov"));
        }

        private void Piccut_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(Piccut, ResourceSkpeeperManager.GetImage("btn_cut_nor"));
        }

        private void Piccut_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(Piccut, ResourceSkpeeperManager.GetImage("btn_cut_hov"));
        }

        private void Piccut_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(Piccut, ResourceSkpeeperManager.GetImage("btn_cut_pre"));
        }

        private void Picmore_tool_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(Picmore_tool, ResourceSkpeeperManager.GetImage("btn_more_tool_nor"));
        }

        private void Picmore_tool_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(Picmore_tool, ResourceSkpeeperManager.GetImage("btn_more_tool_hov"));
        }

        private void Picmore_tool_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(Picmore_tool, ResourceSkpeeperManager.GetImage("btn_more_tool_pre"));
        }

        private void Picmore_tool_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetPictureBoxImage(Picmore_tool, ResourceSkpeeperManager.GetImage("btn_more_tool_hov"));
        }
        #endregion
        #region 聊天窗口底部“消息记录”事件
        private void labMessageRecord_MouseEnter(object sender, EventArgs e)
        {
            // The history label changes color instead of image: green on enter and release, a
            // darker green while pressed, black when the pointer leaves.
            _TH.SetControlForeColor(labMessageRecord, Color.FromArgb(26, 173, 25));
        }

        private void labMessageRecord_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetControlForeColor(labMessageRecord, Color.FromArgb(0, 0, 0));
        }

        private void labMessageRecord_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetControlForeColor(labMessageRecord, Color.FromArgb(26, 173, 25));
        }

        private void labMessageRecord_MouseDown(object sender, MouseEventArgs e)
        {
            _TH.SetControlForeColor(labMessageRecord, Color.FromArgb(1, 156, 0));
        }
        #endregion
        #region 底部的“发送”按钮无纹理时的事件
        private void LabSendMsg_MouseDown(object sender, MouseEventArgs e)
        {
            // BtSendMsg and LabSendMsg share these handlers, so pressing the label inside the
            // button looks the same as pressing the button.
            _TH.SetControlBackgroundImage(BtSendMsg, ResourceSkpeeperManager.GetImage("set_btn_pre"));
        }

        private void LabSendMsg_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetControlBackgroundImage(BtSendMsg, ResourceSkpeeperManager.GetImage("set_btn_hover"));
            // Also shows the localized tip under the send button through ShowTips;
            // LabSendMsg_MouseLeave hides it again.
            this.ShowTips(_language?.TipsText);
        }

        private void LabSendMsg_MouseLeave(object sender, EventArgs e)
        {
            // While the box has text, leaving keeps the set_btn_hover image that
            // txtMsgBox_TextChanged uses for an enabled button; an empty box falls back to
            // set_btn_nor.
            if (txtMsgBox.TextLength > 0)
                _TH.SetControlBackgroundImage(BtSendMsg, ResourceSkpeeperManager.GetImage("set_btn_hover"));
            else
            {
                _TH.SetControlBackgroundImage(BtSendMsg, ResourceSkpeeperManager.GetImage("set_btn_nor"));
            }
                HideTips();
        }

        private void LabSendMsg_MouseUp(object sender, MouseEventArgs e)
        {
            _TH.SetControlBackgroundImage(BtSendMsg, ResourceSkpeeperManager.GetImage("set_btn_hover"));
        }
        #endregion
        #region 聊天窗口底部功能点击事件
        /// <summary>
        /// 聊天窗口底部截图选项菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Picmore_tool_Click(object sender, EventArgs e)
        {
            // Opens the screenshot menu 5 pixels right of and below the cursor. Yes captures with
            // IsScreenshotHideWindow false, No with it true, and any other result captures
            // nothing. The flag stays set afterwards, so Piccut_Click reuses the last choice.
            Win32API.POINT p = default(Win32API.POINT);
            Win32API.GetCursorPos(ref p);
            Screenshotenu screenshotMenu = new Screenshotenu();
            _TH.SetControlLocation(screenshotMenu, new Point(p.X + 5, p.Y + 5));
            screenshotMenu.Focus();
            DialogResult dr = screenshotMenu.ShowDialog();
            screenshotMenu.Dispose();
            if (dr == DialogResult.Yes)
            {
                GlobaVariable.IsScreenshotHideWindow = false;
                OpenScreenshotWindow();
            }
            if (dr == DialogResult.No)
            {
                GlobaVariable.IsScreenshotHideWindow = true;
                OpenScreenshotWindow();
            }
            // Icons are reset after the modal menu closes, whatever was chosen.
            _TH.SetPictureBoxImage(Piccut, ResourceSkpeeperManager.GetImage("btn_cut_nor"));
            _TH.SetPictureBoxImage(Picmore_tool, ResourceSkpeeperManager.GetImage("btn_more_tool_nor"));
        }
        /// <summary>
        /// 聊天窗口底部截图按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Piccut_Click(object sender, EventArgs e)
        {
            // Captures with whatever IsScreenshotHideWindow value was last set.
            OpenScreenshotWindow();
        }

        internal void OpenScreenshotWindow()
        {
            // A null image ends the method before anything is saved or sent. talkInfo must already
            // be set by SetInfo, because the folder choice reads it.
            Image img = Main_Load.OpenScreenshotWindow(GlobaVariable.IsScreenshotHideWindow);

            #region 保存截图信息
            if (img == null) return;

            string messageType = "SingleChat";
            if ((talkInfo.IMType & TalkType.GroupChat) == TalkType.GroupChat)
                messageType = "GroupChat";
                    
            // Cache folder is Config.UserCachePath, then the uid, Files, SingleChat or GroupChat,
            // and today's yyyyMMdd; it is created on first use.
            string filePath = Path.Combine(Config.UserCachePath, Config.ApiLoginInfo.uid, "Files", messageType, DateTime.Now.ToString("yyyyMMdd"));
            DirectoryInfo FileDir = new DirectoryInfo(filePath);
            if (!FileDir.Exists)
                FileDir.Create();
            // Name is the uid, a new GUID and the pixel size, so an 800x600 capture ends in
            // _800x600.jpg; the GUID keeps repeated captures on the same day from overwriting each
            // other.
            string pictureSize = $"_{img.Width}x{img.Height}";
            filePath = Path.Combine(filePath, Config.ApiLoginInfo.uid + Guid.NewGuid().ToString("D") + pictureSize + ".jpg");

            // Saved as JPEG at quality 100 through the encoder found by MIME type, and the same
            // image is also put on the clipboard.
            ImageCodecInfo encoderInfo = this.GetEncoderInfo("image/jpeg");
            EncoderParameters encoderParameters = new EncoderParameters(1);
            EncoderParameter encoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
            encoderParameters.Param[0] = encoderParameter;
            img.Save(filePath, encoderInfo, encoderParameters);
            Clipboard.SetImage(img);
            #endregion
            _TH.SetPictureBoxImage(Piccut, ResourceSkpeeperManager.GetImage("btn_cut_nor"));
            _TH.SetPictureBoxImage(Picmore_tool, ResourceSkpeeperManager.GetImage("btn_more_tool_nor"));

            #region 发送提示窗口
            // The file is saved before the user confirms; if the dialog returns anything other
            // than OK, it stays in the cache and is not sent.
            SendPhotoTip frm = new SendPhotoTip();
            frm.SetImage(img);
            if (Main_Load.ShowFormDialog(frm, Valnetor.PCsKeeper.Logic.Mail.FormType.SendPhotoTip) == DialogResult.OK)
            {
                // The cached file's own name doubles as OriginFileName.
                SendMessageWithFile(Path.GetFileName(filePath), filePath, MsgType.Image);
            }
            frm.Dispose();
            #endregion
        }
        /// <summary>
        /// 获取指定类型的图片编码器
        /// </summary>
        /// <param name="mimeType">MIME类型</param>
        /// <returns></returns>
        private ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int num;
            // Linear search of the installed GDI+ encoders for an exact MimeType match; returns
            // null when none matches.
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (num = 0; num < (int)encoders.Length; num++)
            {
                if (encoders[num].MimeType == mimeType)
                {
                    return encoders[num];
                }
            }
            return null;
        }
        #endregion
        #region 控件去焦点时改变背景色
        private void TxtMsgBox_GotFocus(object sender, EventArgs e)
        {
            _TH.SetControlBackColor(txtMsgBox, Color.FromArgb(255,255,255));
            _TH.SetControlBackColor(this, Color.FromArgb(255, 255, 255));
        }

        private void TxtMsgBox_LostFocus(object sender, EventArgs e)
        {
            _TH.SetControlBackColor(txtMsgBox, Color.FromArgb(255, 255, 255));
            _TH.SetControlBackColor(this, Color.FromArgb(255, 255, 255));
        }

        #endregion

        private void Picsmile_Click(object sender, EventArgs e)
        {
            // Centers the emoji window horizontally on the cursor with its bottom edge 13 pixels
            // above it; a 300x200 window with the cursor at (500, 700) opens at (350, 487).
            Win32API.POINT p = default(Win32API.POINT);
            Win32API.GetCursorPos(ref p);
            userFace.Location = new Point(p.X - userFace.Width / 2, p.Y - userFace.Height - 13);
            userFace.ShowForm(true);
        }
        /// <summary>
        /// 表情点击事件
        /// </summary>
        /// <param name="image"></param>
        /// <param name="strText"></param>
        private void UserFace_OnFaceClilck(Image image, string strText)
        {
            // The clipboard is borrowed to insert the face: the previous data object is kept, the
            // image from PhotoHelper.ZoomImage with 20, 20 is pasted as a bitmap, and the old data
            // is put back.
            IDataObject _back = Clipboard.GetDataObject();            //备份当前的剪贴板内容
            Clipboard.Clear();                                      //清空剪贴板内容
            Clipboard.SetImage(PhotoHelper.ZoomImage((Bitmap)image, 20, 20));                 //粘贴列表中的图片
            DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);//设置粘贴剪贴板的图片
            if (txtMsgBox.CanPaste(format))                           //判断是否可以粘贴或插入Clipboard剪贴板内容
            {
                txtMsgBox.Paste(format);                               //将剪贴板内容粘贴到富文本编辑器上
                // Face text is recorded only when the paste happened, so the nth entry matches the
                // nth image GetMsgContent finds; the list and the box have to be cleared together.
                faceTextList.Add(strText);
            }
            Clipboard.Clear();
            if (_back != null) Clipboard.SetDataObject(_back);//恢复复制的剪贴板内容 (Mono gives null for an empty clipboard)
        }
        /// <summary>
        /// 向RichTextBox嵌入文件
        /// </summary>
        /// <param name="p_FileFullPath"></param>
        public void AddFile(string p_FileFullPath)
        {
            // The whole file is held in memory; the Image is loaded from it only to learn the
            // pixel size.
            byte[] bufferBite = File.ReadAllBytes(p_FileFullPath);
            Image img = Image.FromStream(new MemoryStream(bufferBite));
            // 32 hex digits without dashes; PointFile reads them back as the embedded object's
            // name.
            string guidString = BitConverter.ToString(Guid.NewGuid().ToByteArray()).Replace("-", "");//GUID

            StringBuilder Rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg936\deff0\deflang1033\deflangfe2052{\fonttbl{\f0\fnil\fcharset134 \'cb\'ce\'cc\'e5;}}\uc1\pard\lang2052\f0\fs18{\object\objemb{\*\objclass Paint.Picture}");
            // RTF object sizes are in twips, 15 per pixel at 96 DPI, so a 40x30 image gives
            // objw600 and objh450.
            int picWidth = img.Width * 15;
            int picHieght = img.Height * 15;
            Rtf.Append(@"\objw" + picWidth.ToString() + @"\objh" + picHieght.ToString());
            Rtf.AppendLine(@"{\*\objdata");
            // After the fixed header come four bytes of length in hex, little-endian on x86: the
            // payload length plus 20, so a 1000-byte file gives 1020, written FC030000. The 20
            // covers the 4-byte marker and 16-byte GUID that precede the file data.
            Rtf.AppendLine(@"010500000200000007000000504272757368000000000000000000" + BitConverter.ToString(BitConverter.GetBytes(bufferBite.Length + 20)).Replace("-", ""));//数据头
            Rtf.Append(@"7A676B65" + guidString);//标识
            // Every file byte becomes two hex digits, so the inserted RTF is about twice the file
            // size.
            Rtf.AppendLine(BitConverter.ToString(bufferBite).Replace("-", ""));//数据
            Rtf.AppendLine(@"0105000000000000}{\result{\pict\wmetafile0}}}}");
            // Replaces the current selection, or inserts at the caret when nothing is selected.
            txtMsgBox.SelectedRtf = Rtf.ToString();
        }

        private void PointFile(string p_Rtf, Point p_StarPoint, int p_Width, int p_Height)
        {
            // Reads back the layout AddFile writes: 80 characters past the objdata tag sits the
            // 8-hex-digit length, decoded byte by byte as little-endian, so FC030000 gives 1020.
            // Returns without change when the tag or the marker is missing.
            int startIndex = p_Rtf.IndexOf(@"{\*\objdata");
            if (startIndex == -1) return;
            startIndex += 80;
            string str = p_Rtf.Substring(startIndex, 8);
            int nFileLen = BitConverter.ToInt32(new byte[]{Convert.ToByte(str.Substring(0,2),16), 
                                                           Convert.ToByte(str.Substring(2, 2), 16), 
                                                           Convert.ToByte(str.Substring(4, 2), 16), 
                                                           Convert.ToByte(str.Substring(6, 2),16)},0);//文件结点长度
            startIndex += 10;
            // Ten more characters past the start of the length field is the marker; any other
            // value means the object was not built by AddFile.
            string strtf = p_Rtf.Substring(startIndex, 8);//文件标识
            if (strtf.ToUpper() != "7A676B65") return;
            startIndex += 8;

            // The GUID's 32 hex digits name the PictureBox, so one embedded object maps to one
            // child control that later calls reuse.
            string FileFullPath = p_Rtf.Substring(startIndex, 32);//获取文件名         

            Control control = this.Controls[FileFullPath];
            if (control == null)
            {
                PictureBox pic = new PictureBox();
                pic.Name = FileFullPath;
                pic.Tag = "0";//默认不显示提示信息
                pic.Location = p_StarPoint;
                pic.Size = new Size(p_Width, p_Height);

                startIndex += 32;//跳过非数据内容
                nFileLen -= 20;//减去非数据内容的长度后等于实际数据长度

                this.Controls.Add(pic);
            }
            else
            {
                // An existing control is only moved and resized.
                control.Location = p_StarPoint;
                control.Size = new Size(p_Width, p_Height);
                control.Tag = "0";//默认不显示提示信息
            }
        }
        /// <summary>
        /// 历史消息记录
        /// </summary>
        private void labMessageRecord_Click(object sender, EventArgs e)
        {
            // Clears IsLoadChatRecordShow before asking the owner to show history; with no
            // ShowRightWindow subscriber nothing happens.
            GlobaVariable.IsLoadChatRecordShow = false;
            ShowRightWindow?.Invoke(EventType.HistoricalChatMessageDisplay);
        }
        /// <summary>
        /// 多行文本框的值发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMsgBox_TextChanged(object sender, EventArgs e)
        {
            // The only shown place that enables the send button and label, which the designer
            // creates disabled. Any text, even spaces, enables them, while SendMessage ignores
            // whitespace-only text.
            if (txtMsgBox.TextLength > 0)
            {
                _TH.SetControlBackgroundImage(BtSendMsg, ResourceSkpeeperManager.GetImage("set_btn_hover"));
                _TH.SetControlEnabled(BtSendMsg, true);
                _TH.SetControlEnabled(LabSendMsg, true);
                _TH.SetControlForeColor(LabSendMsg, Color.FromArgb(255, 255, 255));
            }
            else
            {
                _TH.SetControlBackgroundImage(BtSendMsg, ResourceSkpeeperManager.GetImage("set_btn_nor"));
                _TH.SetControlForeColor(LabSendMsg, Color.FromArgb(0, 0, 0));
                _TH.SetControlEnabled(BtSendMsg, false);
                _TH.SetControlEnabled(LabSendMsg, false);
            }
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtSendMsg_Click(object sender, EventArgs e)
        {
            // The network is checked before queuing; BeginInvoke posts SendMessage to run on the
            // UI thread after the current click or key event finishes.
            if (Config.IsNetworkIsAvailable)
            {
                this.BeginInvoke(new Action(() =>
                {
                    SendMessage();
                }));
            }
            else
            {
                Main_Load.ErrorTip(ErrorEnum.connectFailed);
            }
        }

        private void SendMessage()
        {
            // Text with emoji expanded; whitespace-only input is ignored and stays in the box.
            string text = GetMsgContent();
            if (string.IsNullOrEmpty(text.Trim())) return;
            // The limit applies after emoji expansion; above 10000 characters a notice is shown
            // and the text stays in the box for editing.
            if (text.Length > 10000)
            {
                FormTips formTips = new FormTips();
                formTips.SetTipsText(_language?.MessageTextSizeLimit, _language?.NoticeText, "", _language?.TipsCloseText, false);
                Main_Load.ShowFormDialog(formTips, Valnetor.PCsKeeper.Logic.Mail.FormType.Tips);
                formTips.Dispose();
            }
            else
            {
                MessageInfo message = new MessageInfo();
                // Both branches build the same message; Follow is added only when a member was
                // chosen through _GroupCall.
                if (GroupCallApiGroupMember == null)
                {
                    message = new MessageInfo()
                    {
                        Content = text,
                        IsRead = 2,
                        Receiver = talkInfo.UserID,
                        Sender = Config.ApiLoginInfo.uid,
                        Time = DateTime.Now,
                        MsgType = MsgType.Text,
                        Length = text.Length
                    };
                }
                else
                {
                    message = new MessageInfo()
                    {
                        Content = text,
                        IsRead = 2,
                        Receiver = talkInfo.UserID,
                        Sender = Config.ApiLoginInfo.uid,
                        Time = DateTime.Now,
                        MsgType = MsgType.Text,
                        Length = text.Length,
                        Follow = GroupCallApiGroupMember.UserId
                    };
                }
                // Box and face list are cleared together so later emoji line up with their texts
                // again, and IsDraft is reset so the conversation is no longer marked as having a
                // draft.
                SendMessageWithTextEvent?.Invoke(message);
                txtMsgBox.Clear();
                faceTextList.Clear();
                GroupCallApiGroupMember = null;
                talkInfo.IsDraft = false;
            }
        }
        /// <summary>
        /// 获取消息内容，将图片转为Emoji类型
        /// </summary>
        /// <returns></returns>
        private string GetMsgContent()
        {
            // Rebuilds the text character by character. A position counts as an emoji when Text
            // has a space there and the accessibility Value has '?' at the same index; each such
            // position takes the next face text in order, and once the list runs out further
            // matches stay spaces. With one entry F and Text 'a b' whose middle space is an image,
            // the result is 'aFb'.
            StringBuilder sb = new StringBuilder();
            int count = 0;
            for (int i = 0; i < txtMsgBox.Text.Length; i++)
            {
                if (txtMsgBox.Text[i] == ' ' && txtMsgBox.AccessibilityObject.Value[i] == '?' && faceTextList.Count > count)
                {
                    sb.Append(faceTextList[count++]);
                }
                else
                {
                    sb.Append(txtMsgBox.Text[i]);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 发送多文件以及文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Picfile_Click(object sender, EventArgs e)
        {
            // Multi-select dialog starting in the last used folder; RestoreDirectory leaves the
            // process's current directory unchanged after the dialog.
            OpenFileDialog fd = new OpenFileDialog();
            fd.InitialDirectory = OpenFileDialogPath;
            fd.Title = "请选择要上传的文件";
            fd.Multiselect = true;
            fd.Filter = "所有文件|*.*|图片|*.jpg;*.jpeg;*.gif;*.bmp;*.png|Excel|*.xls;*.xlsx|Word|*.doc;*.docx|PPT|*.ppt;*.pptx|PDF(*.pdf)|*.pdf|TXT(*.txt)|*.txt";
            fd.RestoreDirectory = true;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                //记录上次选择的目录
                if (fd.FileNames.Length != 0)
                {
                    // Only the first selected file's folder is remembered.
                    OpenFileDialogPath = new FileInfo(fd.FileNames[0]).DirectoryName;
                }
                SendFile(fd.FileNames);
            }
            // Resets the icon after the modal dialog, whether or not files were chosen.
            _TH.SetPictureBoxImage(Picfile, ResourceSkpeeperManager.GetImage("btn_file_nor"));
            fd.Dispose();
        }
         
        private void SendFile(string[] fileNames)
        {
            // Maps each rejected path to its reason; accepted files are dispatched as the loop
            // goes, and all rejections are shown together in one dialog at the end.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            messages.Clear();
            foreach (var filePath in fileNames)
            {
                MessageInfo message;
                MsgType fileType = MsgType.OtherAttachment;
                // A result of -2 rejects the file as a system file and 2 marks an image; every
                // other result sends it as an ordinary attachment.
                int result = CommonBiz.GetFileType(filePath);
                if (result == -2)
                {
                    dic.Add(filePath, "不能发送系统文件");
                    continue;
                }


                fileType = result == 2 ? MsgType.Image : MsgType.OtherAttachment;
                FileInfo fileInfo = new FileInfo(filePath);
                message = new MessageInfo()
                {
                    IsRead = 2,
                    Receiver = talkInfo.UserID,
                    Sender = Config.ApiLoginInfo.uid,
                    Time = DateTime.Now,
                    MsgType = fileType,
                    Length = (int)Math.Min(fileInfo.Length, int.MaxValue),
                    OriginFileName = Path.GetFileName(filePath),
                    LocalFilePath = filePath
                };
                // Size rules run before anything is copied, so a rejected file leaves no copy in
                // the cache.
                if (!CheckFileSize(message, filePath, dic))
                {
                    continue;
                }
                string messageType = "SingleChat";
                if ((talkInfo.IMType & TalkType.GroupChat) == TalkType.GroupChat)
                    messageType = "GroupChat";
                string fileName = Path.GetFileName(filePath);
                // Images are renamed to their pixel size plus the original extension, so a
                // 1024x768 photo.png becomes _1024x768.png; other files keep their name.
                if (fileType == MsgType.Image)
                {
                    using (Image img = Image.FromFile(filePath))
                    {
                        fileName = $"_{img.Width}x{img.Height}{Path.GetExtension(filePath)}";
                    }
                }
                // The millisecond timestamp from ConvertDateTimeToInt goes in front of the name,
                // raised by one while that name is already taken, keeping copies of same-named
                // files apart.
                string path = Path.Combine(Config.UserCachePath, Config.ApiLoginInfo.uid, "Files", messageType, DateTime.Now.ToString("yyyyMMdd"));
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                long stamp = ConvertDateTimeToInt(DateTime.Now);
                while (File.Exists(Path.Combine(path, stamp + fileName))) stamp++;
                string fileNameNew = stamp + fileName;
                path = Path.Combine(path, fileNameNew);
                // The upload uses the cached copy: LocalFilePath is switched to it, while
                // OriginFileName keeps the user's file name.
                File.Copy(filePath, path);
                message.LocalFilePath = path;
                // message is declared inside the loop, so each background task captures its own
                // file's message.
                TaskEx.Run(() => { SendMessageAndUploadFileEvent?.Invoke(message.LocalFilePath, message); });
            }

            if (dic.Count > 0)
            {
                ErrorDisplay fileErrorDisplay = new ErrorDisplay("以下文件发送失败", "关闭");
                fileErrorDisplay.SetList(dic);
                Main_Load.ShowFormDialog(fileErrorDisplay, Valnetor.PCsKeeper.Logic.Mail.FormType.ResourcesDisplay);
                fileErrorDisplay.Dispose();
            }
        }
        /// <summary>
        /// 将DateTime类型时间转换为Unix毫秒时间戳
        /// </summary>
        /// <param name="time">DateTime</param>
        /// <returns>long</returns>
        private long ConvertDateTimeToInt(DateTime time)
        {
            // The epoch is shifted into local time so it can be subtracted from a local DateTime;
            // 10000 ticks make a millisecond, so a time one second after the shifted epoch gives
            // 1000.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            long t = (time.Ticks - startTime.Ticks) / 10000;
            return t;
        }

        private bool CheckFileSize(MessageInfo message, string filePath, Dictionary<string, string> dic)
        {
            // Limits are 10485760 bytes (10 MB) for images and 104857600 bytes (100 MB) for other
            // files, and an empty file is rejected either way. Only the first failing rule is
            // recorded, so a 12 MB image gets the image message.
            if (message.MsgType == MsgType.Image && message.Length > 10485760L)
            {
                dic.Add(filePath, "图片超出10MB");
                return false;
            }
            else if (message.MsgType == MsgType.OtherAttachment && message.Length > 104857600L)
            {
                dic.Add(filePath, "文件超出100MB");
                return false;
            }
            else if (message.Length == 0)
            {
                dic.Add(filePath, "不允许上传0KB的文件");
                return false;
            }
            return true;

        }

        private void SendMessageWithFile(string originFileName, string filePath, MsgType fileType)
        {
            // Everything, including reading the file length and talkInfo, happens inside the
            // background task; the same path is passed both as the upload argument and as
            // LocalFilePath.
            TaskEx.Run(() =>
            {
                FileInfo fileInfo = new FileInfo(filePath);
                MessageInfo message = new MessageInfo()
                {
                    IsRead = 2,
                    Receiver = talkInfo.UserID,
                    Sender = Config.ApiLoginInfo.uid,
                    Time = DateTime.Now,
                    MsgType = fileType,
                    Length = (int)fileInfo.Length,
                    OriginFileName = originFileName,
                    LocalFilePath = filePath
                };
                SendMessageAndUploadFileEvent?.Invoke(filePath, message);
            }
            );
        }
        private void ShowTips(string strText, int showTip = 0)
        {
            if (_language != null)
            {
                // The text is replaced only when localization loaded; otherwise the tip keeps
                // whatever text it had.
                _showTips.TipsText = strText;
            }
            var screenHeight = Screen.PrimaryScreen.WorkingArea.Height;
            var screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            var rc = BtSendMsg.RectangleToScreen(BtSendMsg.DisplayRectangle);
            // Starts half the tip width left of the button's left edge, then adds 10: a button at
            // x 900 with a 120-wide tip gives 850. Past screenWidth - 20, the tip is instead
            // placed to end 20 pixels before the working area's right edge.
            int XPosition = rc.X - _showTips.Width / 2;
            if (XPosition > (screenWidth - 20))
            {
                XPosition = screenWidth - _showTips.Width - 20;
            }
            else
            {
                XPosition += 10;
            }
            // Goes 14 pixels below the button when that point is still above the bottom of the
            // primary working area; otherwise its top is one button height plus 14 pixels above
            // the button's top.
            if (rc.Y + rc.Height + 14 < screenHeight)
            {
                _showTips.Location = new System.Drawing.Point(XPosition, rc.Y + rc.Height + 14);//设置tips的出现位置
            }
            else
            {
                _showTips.Location = new System.Drawing.Point(XPosition, rc.Y - rc.Height - 14);//设置tips的出现位置
            }
            // showTip 1 overrides both and centers the tip on the control's sixth ancestor, so six
            // levels of parents must exist.
            if (showTip == 1)
            {
                _showTips.Location = new Point(Parent.Parent.Parent.Parent.Parent.Parent.Location.X + (Parent.Parent.Parent.Parent.Parent.Parent.Width - _showTips.Width) / 2, Parent.Parent.Parent.Parent.Parent.Parent.Location.Y + (Parent.Parent.Parent.Parent.Parent.Parent.Height - _showTips.Height) / 2);
            }
            _showTips.ShowHideForm(true);
        }
        private void HideTips()
        {
            _showTips.ShowHideForm(false);
        }

        private void txtMsgBox_Click(object sender, EventArgs e)
        {
            // Passes the current conversation to MsgTopDonItDisturb.MsgRemind, then resets all
            // four toolbar icons to their _nor images.
            MsgTopDonItDisturb.MsgRemind(true, talkInfo, true);
            _TH.SetPictureBoxImage(Picsmile, ResourceSkpeeperManager.GetImage("btn_smile_nor"));
            _TH.SetPictureBoxImage(Picfile, ResourceSkpeeperManager.GetImage("btn_file_nor"));
            _TH.SetPictureBoxImage(Piccut, ResourceSkpeeperManager.GetImage("btn_cut_nor"));
            _TH.SetPictureBoxImage(Picmore_tool, ResourceSkpeeperManager.GetImage("btn_more_tool_nor"));
        }

        private void txtMsgBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter is left to the box's own handling; only a plain Enter sends.
            if (e.Control && e.KeyCode == Keys.Return)
            {

            }
            else if (e.KeyCode == Keys.Return)
            {
                // When online, the send is queued and the key marked handled, its newline
                // suppressed; offline, only the error tip is shown and the key is not marked handled.
                if (Config.IsNetworkIsAvailable)
                {
                    BtSendMsg_Click(sender, e);
                    e.SuppressKeyPress = true;
                }
                else
                {
                    Main_Load.ErrorTip(ErrorEnum.connectFailed);
                }
            }

            #region 发送图片
            // A bitmap on the clipboard is handled like a screenshot: saved as a quality-100 JPEG
            // in today's cache folder, then sent only if SendPhotoTip returns OK.
            if (e.Control && e.KeyCode == Keys.V)
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null)
                {
                    if (iData.GetDataPresent(DataFormats.Bitmap))//此剪贴板数据的格式是否与指定格式相匹配，返回值为bool型
                    {
                        Image image = (Image)iData.GetData(DataFormats.Bitmap, true);
                        string messageType = "SingleChat";
                        if ((talkInfo.IMType & TalkType.GroupChat) == TalkType.GroupChat)
                            messageType = "GroupChat";
                        string filePath = Path.Combine(Config.UserCachePath, Config.ApiLoginInfo.uid, "Files", messageType, DateTime.Now.ToString("yyyyMMdd"));
                        DirectoryInfo FileDir = new DirectoryInfo(filePath);
                        if (!FileDir.Exists)
                            FileDir.Create();
                        string pictureSize = $"_{image.Width}x{image.Height}";
                        filePath = Path.Combine(filePath, Config.ApiLoginInfo.uid + Guid.NewGuid().ToString("D") + pictureSize + ".jpg");
                        ImageCodecInfo encoderInfo = this.GetEncoderInfo("image/jpeg");
                        EncoderParameters encoderParameters = new EncoderParameters(1);
                        EncoderParameter encoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                        encoderParameters.Param[0] = encoderParameter;
                        image.Save(filePath, encoderInfo, encoderParameters);
                        SendPhotoTip frm = new SendPhotoTip();
                        frm.SetImage(image);
                        // IsSendPhotoTip is true only while the confirmation dialog is open.
                        GlobaVariable.IsSendPhotoTip = true;
                        if (Main_Load.ShowFormDialog(frm, Valnetor.PCsKeeper.Logic.Mail.FormType.SendPhotoTip) == DialogResult.OK)
                        {
                            SendMessageWithFile(Path.GetFileName(filePath), filePath, MsgType.Image);
                        }
                        GlobaVariable.IsSendPhotoTip = false;
                        frm.Dispose();
                    }
                    else
                    {
                        // Clipboard data that is neither a bitmap nor text is discarded.
                        if (!iData.GetDataPresent(DataFormats.Text))
                        {
                            GlobaVariable.IsSendPhotoTip = false;
                            Clipboard.Clear();
                        }
                    }
                }
            }
            #endregion
        }

        private void MessageSendControl_Move(object sender, EventArgs e)
        {
            // Detaches the handlers the constructor attached to the box and the emoji window; it
            // acts only once the control is disposed, so Move events before that leave them attached.
            if (!IsDisposed) return;
            txtMsgBox.LostFocus -= TxtMsgBox_LostFocus;
            txtMsgBox.GotFocus -= TxtMsgBox_GotFocus;
            userFace.OnFaceClilck -= UserFace_OnFaceClilck;//资源释放
        }

        #region 按键手动输入@处理
        private void _GroupCall_SelectUserEventHelper(ApiGroupMember apiGroupMember)
        {
            // SendMessage copies this member's UserId into Follow; a null selection also drops any
            // earlier choice.
            GroupCallApiGroupMember = apiGroupMember;
            if (apiGroupMember == null)
            {
                // With no member chosen, a box holding exactly one character is emptied.
                if (txtMsgBox.TextLength == 1)
                {
                    if (txtMsgBox.InvokeRequired)
                    {
                        txtMsgBox.Invoke(new Action(() => { txtMsgBox.Text = string.Empty; }));
                    }
                    else
                    {
                        txtMsgBox.Text = string.Empty;
                    }
                }
            }
            else
            {
                if (txtMsgBox.InvokeRequired)
                {
                    txtMsgBox.Invoke(new Action(() =>
                    {
                        // Appends the member name and a tab, then puts the caret at the end, so
                        // text 'hi @' with member name N becomes 'hi @N' followed by a tab.
                        txtMsgBox.Text += apiGroupMember.UserName + "\t";
                        txtMsgBox.Select(txtMsgBox.TextLength, 0);
                    }));
                }
                else
                {
                    txtMsgBox.Text += apiGroupMember.UserName + "\t";
                    txtMsgBox.Select(txtMsgBox.TextLength, 0);
                }
            }
        }


        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox Picsmile;
        private System.Windows.Forms.PictureBox Picfile;
        private System.Windows.Forms.PictureBox Piccut;
        private System.Windows.Forms.PictureBox Picmore_tool;
        private System.Windows.Forms.Label labMessageRecord;
        private System.Windows.Forms.Panel panelSendBox;
        private myScrollBar myMsgScrollBar;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel BtSendMsg;
        private System.Windows.Forms.Label LabSendMsg;
        private RichTextBoxPrintCtrl txtMsgBox;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-registered components; child controls are disposed by
            // the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                MessageSendControl_Move(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds the layout: the toolbar strip is docked at the top, the send strip at the bottom,
        /// and txtMsgBox fills the rest. The box has MaxLength 1000. BtSendMsg and LabSendMsg start
        /// disabled and share the same click and mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labMessageRecord = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Picmore_tool = new System.Windows.Forms.PictureBox();
            this.Piccut = new System.Windows.Forms.PictureBox();
            this.Picfile = new System.Windows.Forms.PictureBox();
            this.Picsmile = new System.Windows.Forms.PictureBox();
            this.panelSendBox = new System.Windows.Forms.Panel();
            this.BtSendMsg = new System.Windows.Forms.Panel();
            this.LabSendMsg = new System.Windows.Forms.Label();
            this.myMsgScrollBar = new myScrollBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtMsgBox = new RichTextBoxPrintCtrl();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Picmore_tool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Piccut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picsmile)).BeginInit();
            this.panelSendBox.SuspendLayout();
            this.BtSendMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.labMessageRecord);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 24);
            this.panel1.TabIndex = 0;
            // 
            // labMessageRecord
            // 
            this.labMessageRecord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labMessageRecord.AutoSize = true;
            this.labMessageRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labMessageRecord.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labMessageRecord.ForeColor = System.Drawing.Color.Black;
            this.labMessageRecord.Location = new System.Drawing.Point(535, 2);
            this.labMessageRecord.Margin = new System.Windows.Forms.Padding(0);
            this.labMessageRecord.Name = "labMessageRecord";
            this.labMessageRecord.Size = new System.Drawing.Size(65, 20);
            this.labMessageRecord.TabIndex = 1;
            this.labMessageRecord.Text = "消息记录";
            this.labMessageRecord.Click += new System.EventHandler(this.labMessageRecord_Click);
            this.labMessageRecord.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labMessageRecord_MouseDown);
            this.labMessageRecord.MouseEnter += new System.EventHandler(this.labMessageRecord_MouseEnter);
            this.labMessageRecord.MouseLeave += new System.EventHandler(this.labMessageRecord_MouseLeave);
            this.labMessageRecord.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labMessageRecord_MouseUp);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Picmore_tool);
            this.panel2.Controls.Add(this.Piccut);
            this.panel2.Controls.Add(this.Picfile);
            this.panel2.Controls.Add(this.Picsmile);
            this.panel2.Location = new System.Drawing.Point(20, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(259, 24);
            this.panel2.TabIndex = 0;
            // 
            // Picmore_tool
            // 
            this.Picmore_tool.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Picmore_tool.Location = new System.Drawing.Point(80, 5);
            this.Picmore_tool.Margin = new System.Windows.Forms.Padding(0);
            this.Picmore_tool.MaximumSize = new System.Drawing.Size(13, 20);
            this.Picmore_tool.MinimumSize = new System.Drawing.Size(13, 20);
            this.Picmore_tool.Name = "Picmore_tool";
            this.Picmore_tool.Size = new System.Drawing.Size(13, 20);
            this.Picmore_tool.TabIndex = 3;
            this.Picmore_tool.TabStop = false;
            this.Picmore_tool.Click += new System.EventHandler(this.Picmore_tool_Click);
            this.Picmore_tool.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Picmore_tool_MouseDown);
            this.Picmore_tool.MouseEnter += new System.EventHandler(this.Picmore_tool_MouseEnter);
            this.Picmore_tool.MouseLeave += new System.EventHandler(this.Picmore_tool_MouseLeave);
            this.Picmore_tool.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Picmore_tool_MouseUp);
            // 
            // Piccut
            // 
            this.Piccut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Piccut.Location = new System.Drawing.Point(60, 5);
            this.Piccut.Margin = new System.Windows.Forms.Padding(0);
            this.Piccut.Name = "Piccut";
            this.Piccut.Size = new System.Drawing.Size(20, 20);
            this.Piccut.TabIndex = 2;
            this.Piccut.TabStop = false;
            this.Piccut.Click += new System.EventHandler(this.Piccut_Click);
            this.Piccut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Piccut_MouseDown);
            this.Piccut.MouseEnter += new System.EventHandler(this.Piccut_MouseEnter);
            this.Piccut.MouseLeave += new System.EventHandler(this.Piccut_MouseLeave);
            this.Piccut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Piccut_MouseUp);
            // 
            // Picfile
            // 
            this.Picfile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Picfile.Location = new System.Drawing.Point(30, 5);
            this.Picfile.Margin = new System.Windows.Forms.Padding(0);
            this.Picfile.Name = "Picfile";
            this.Picfile.Size = new System.Drawing.Size(20, 20);
            this.Picfile.TabIndex = 1;
            this.Picfile.TabStop = false;
            this.Picfile.Click += new System.EventHandler(this.Picfile_Click);
            this.Picfile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Picfile_MouseDown);
            this.Picfile.MouseEnter += new System.EventHandler(this.Picfile_MouseEnter);
            this.Picfile.MouseLeave += new System.EventHandler(this.Picfile_MouseLeave);
            this.Picfile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Picfile_MouseUp);
            // 
            // Picsmile
            // 
            this.Picsmile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Picsmile.Location = new System.Drawing.Point(0, 5);
            this.Picsmile.Margin = new System.Windows.Forms.Padding(0);
            this.Picsmile.Name = "Picsmile";
            this.Picsmile.Size = new System.Drawing.Size(20, 20);
            this.Picsmile.TabIndex = 0;
            this.Picsmile.TabStop = false;
            this.Picsmile.Click += new System.EventHandler(this.Picsmile_Click);
            this.Picsmile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Picsmile_MouseDown);
            this.Picsmile.MouseEnter += new System.EventHandler(this.Picsmile_MouseEnter);
            this.Picsmile.MouseLeave += new System.EventHandler(this.Picsmile_MouseLeave);
            this.Picsmile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Picsmile_MouseUp);
            // 
            // panelSendBox
            // 
            this.panelSendBox.BackColor = System.Drawing.Color.Transparent;
            this.panelSendBox.Controls.Add(this.BtSendMsg);
            this.panelSendBox.Controls.Add(this.myMsgScrollBar);
            this.panelSendBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSendBox.Location = new System.Drawing.Point(0, 76);
            this.panelSendBox.Name = "panelSendBox";
            this.panelSendBox.Size = new System.Drawing.Size(608, 34);
            this.panelSendBox.TabIndex = 1;
            // 
            // BtSendMsg
            // 
            this.BtSendMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtSendMsg.Controls.Add(this.LabSendMsg);
            this.BtSendMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtSendMsg.Enabled = false;
            this.BtSendMsg.Location = new System.Drawing.Point(518, 1);
            this.BtSendMsg.Margin = new System.Windows.Forms.Padding(0);
            this.BtSendMsg.Name = "BtSendMsg";
            this.BtSendMsg.Size = new System.Drawing.Size(70, 24);
            this.BtSendMsg.TabIndex = 3;
            this.BtSendMsg.Click += new System.EventHandler(this.BtSendMsg_Click);
            this.BtSendMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabSendMsg_MouseDown);
            this.BtSendMsg.MouseEnter += new System.EventHandler(this.LabSendMsg_MouseEnter);
            this.BtSendMsg.MouseLeave += new System.EventHandler(this.LabSendMsg_MouseLeave);
            this.BtSendMsg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabSendMsg_MouseUp);
            // 
            // LabSendMsg
            // 
            this.LabSendMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabSendMsg.AutoSize = true;
            this.LabSendMsg.BackColor = System.Drawing.Color.Transparent;
            this.LabSendMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabSendMsg.Enabled = false;
            this.LabSendMsg.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.LabSendMsg.Location = new System.Drawing.Point(19, 2);
            this.LabSendMsg.Margin = new System.Windows.Forms.Padding(0);
            this.LabSendMsg.Name = "LabSendMsg";
            this.LabSendMsg.Size = new System.Drawing.Size(35, 19);
            this.LabSendMsg.TabIndex = 0;
            this.LabSendMsg.Text = "发送";
            this.LabSendMsg.Click += new System.EventHandler(this.BtSendMsg_Click);
            this.LabSendMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabSendMsg_MouseDown);
            this.LabSendMsg.MouseEnter += new System.EventHandler(this.LabSendMsg_MouseEnter);
            this.LabSendMsg.MouseLeave += new System.EventHandler(this.LabSendMsg_MouseLeave);
            this.LabSendMsg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabSendMsg_MouseUp);
            // 
            // myMsgScrollBar
            // 
            this.myMsgScrollBar.BottomColor = System.Drawing.Color.Transparent;
            this.myMsgScrollBar.Location = new System.Drawing.Point(599, 3);
            this.myMsgScrollBar.Margin = new System.Windows.Forms.Padding(0);
            this.myMsgScrollBar.MouseDownSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.myMsgScrollBar.MouseOverSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(205)))), ((int)(((byte)(223)))));
            this.myMsgScrollBar.Name = "myMsgScrollBar";
            this.myMsgScrollBar.Size = new System.Drawing.Size(9, 52);
            this.myMsgScrollBar.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.myMsgScrollBar.SliderHeight = 15;
            this.myMsgScrollBar.SliderWidthPercent = 0.8D;
            this.myMsgScrollBar.SmallChange = 1;
            this.myMsgScrollBar.TabIndex = 2;
            this.myMsgScrollBar.Value = 0;
            this.myMsgScrollBar.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 24);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(20, 52);
            this.panel3.TabIndex = 2;
            // 
            // txtMsgBox
            // 
            this.txtMsgBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.txtMsgBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMsgBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsgBox.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtMsgBox.Location = new System.Drawing.Point(20, 24);
            this.txtMsgBox.Margin = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.txtMsgBox.MaxLength = 1000;
            this.txtMsgBox.Name = "txtMsgBox";
            this.txtMsgBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtMsgBox.Size = new System.Drawing.Size(588, 52);
            this.txtMsgBox.TabIndex = 5;
            this.txtMsgBox.Text = "";
            this.txtMsgBox.Click += new System.EventHandler(this.txtMsgBox_Click);
            this.txtMsgBox.TextChanged += new System.EventHandler(this.txtMsgBox_TextChanged);
            this.txtMsgBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMsgBox_KeyDown);
            // 
            // MessageSendControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.Controls.Add(this.txtMsgBox);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelSendBox);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MessageSendControl";
            this.Size = new System.Drawing.Size(608, 110);
            this.Load += new System.EventHandler(this.MessageSendControl_Load);
            this.Move += new System.EventHandler(this.MessageSendControl_Move);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Picmore_tool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Piccut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picsmile)).EndInit();
            this.panelSendBox.ResumeLayout(false);
            this.BtSendMsg.ResumeLayout(false);
            this.BtSendMsg.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
