/*
 * Builds a borderless emoticon popup whose contents are loaded on a background task: each entry
 * becomes a 24-pixel picture box in a flow panel, and the panel is then sized to fit the rows. A
 * custom slider scrollbar drives vertical scrolling, so the slider length and the scroll offsets
 * all come from height fields that LoadMyScrollBar caches. Each picture box keeps its ToolTip in
 * Tag, and that ToolTip keeps the display name in its own Tag for the hover and click handlers. A
 * global mouse hook, subscribed on Load, hides the popup on any outside click.
 */
using Valnetor.PCsKeeper.Entity.EmoticonPackage;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Customontrol;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls.Middle
{
    internal class UserFace : ShadowForm
    {
        /// <summary>
        /// Raised only when a face is clicked and a handler is attached; with no subscriber the
        /// click does nothing and the popup stays visible.
        /// </summary>
        internal event FaceClickEventHelper OnFaceClilck;
        /// <summary>
        /// The image is the clicked picture box's Image and strText is the raw name from the
        /// tooltip's Tag, brackets included, for example "[Smile]" under English.
        /// </summary>
        internal delegate void FaceClickEventHelper(Image image, String strText);

        /// <summary>
        /// Scrollbar track height in pixels, cached by LoadMyScrollBar and used as the basis for
        /// the slider length.
        /// </summary>
        double ScrollBaH;
        /// <summary>
        /// Height of the flow panel holding the icons, as sized by the loader; recorded here but
        /// not read by the scroll handlers.
        /// </summary>
        double PanelShowH = 0;
        /// <summary>
        /// Visible height of the outer scrolling panel; with PanelLayoutDRH it gives the visible
        /// fraction and the scrollable range.
        /// </summary>
        double PanelLayoutH = 0;
        /// <summary>
        /// Full scrollable height of the outer panel, taken from its DisplayRectangle;
        /// PanelScrollBar_Scroll maps the 0 to 100 scrollbar value onto PanelLayoutDRH minus
        /// PanelLayoutH.
        /// </summary>
        double PanelLayoutDRH = 0;
        /// <summary>
        /// Visible fraction, PanelLayoutH divided by PanelLayoutDRH; 1 when everything fits.
        /// </summary>
        double SbrScale = 0;
        /// <summary>
        /// Slider length in pixels after flooring and capping; kept only until it is pushed to the
        /// scrollbar.
        /// </summary>
        double SBrHeight = 0;

        /// <summary>
        /// Used by the background loader to add controls and resize the flow panel instead of
        /// touching those controls directly from the worker thread.
        /// </summary>
        private ThreadEntrustment _TH { get; set; }

        /// <summary>
        /// Construction is cheap: the emoticon grid is filled afterwards on a worker thread, so the
        /// form can be shown before all icons have been added.
        /// </summary>
        internal UserFace()
        {
            InitializeComponent();
            // Must exist before the background load starts, because UserFace_Load() relies on it
            // for every icon it adds.
            _TH = new ThreadEntrustment(this);
            //设置窗体圆角 

            this.Region = RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12);
            // Keeps the popup out of the taskbar.
            IsShowInTaskbar = false;
            // Whenever the form itself gets focus, the handler treats that as a dismissal.
            GotFocus += UserFace_GotFocus;

                // Dragging the custom scrollbar moves panelFaceBox; the mouse wheel is wired
                // separately inside the loader.
                myUserFaceScrollBar.Scroll += PanelScrollBar_Scroll;


            Action action = () =>
            {
                UserFace_Load();
            };
            // TaskEx.Run comes from Microsoft.Bcl.Async on .NET 4.0 and runs the loader on a
            // thread-pool thread. Nothing awaits it, so an exception in the loader, such as a
            // missing emotion.xml, does not reach the constructor's caller.
            System.Threading.Tasks.TaskEx.Run(action);
        }

        /// <summary>
        /// Called by the owner to toggle the popup; Visibility is applied before the window is
        /// actually shown or hidden so both stay in step.
        /// </summary>
        public void ShowForm(bool isShow)
        {
            Visibility(isShow);
            if (isShow) Show();
            else
                this.Hide();
        }

        #region 窗体加载事件
        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UserFace_Load(object sender, EventArgs e)
        {
            // Starts watching mouse clicks anywhere, so HooKHelper_OnMouseActivity can hide the
            // popup on an outside click; the closing handler removes this same subscription.
            HooKHelper.OnMouseActivity += HooKHelper_OnMouseActivity;

            Visibility(true);
            Show();
        }

        /// <summary>
        /// 加载表情
        /// </summary>
        void UserFace_Load()
        {
            // The wheel handler is attached to the inner flow panel, so wheel events are handled
            // while the pointer is over the icon area.
            FlUserFaceBox.MouseWheel += FlConversationBox_MouseWheel;
            this.Region = RoundRectOperation.DrawRoundRect(this.Width, this.Height, 12);

            // The file lives under the application base directory in Xml\UserFace; its
            // EmoticonList order decides the grid order, and i below counts its entries.
            EmoticonConfig config = XmlUtil.Deserialize<EmoticonConfig>(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Xml", "UserFace", "emotion.xml"));
            int i = 0;
            foreach (Emoticon item in config.EmoticonList)
            {
                PictureBox pci = new PictureBox();
                // A 5-pixel margin on every side plus the fixed 24-pixel size makes each cell 34
                // pixels tall and wide, which the row-height calculation below depends on.
                pci.Margin = new Padding(5);

                pci.MaximumSize = new Size(24, 24);
                pci.MinimumSize = new Size(24, 24);
                // Names are numbered in list order, pictureBox0, pictureBox1 and so on.
                pci.Name = "pictureBox" + i;
                pci.Size = new Size(24, 24);
                pci.SizeMode = PictureBoxSizeMode.StretchImage;
                // The Image value from the XML is a resource key for ResourceSkpeeperManager, for
                // example f_static_023 or f108.
                pci.Image = ResourceSkpeeperManager.GetImage(item.Image);

                ToolTip tip = new ToolTip();
                tip.IsBalloon = false;

                // Chinese and any other language show Name, and only English shows EnName. The
                // chosen string is both the tooltip text and the text passed to OnFaceClilck.
                switch (LanguageLogic._languageType)
                {
                    case LanguageType.zh_CN:
                        tip.Tag = item.Name;
                        break;
                    case LanguageType.en_US:
                        tip.Tag = item.EnName;
                        break;
                    default:
                        tip.Tag = item.Name;
                        break;
                }


                tip.UseFading = true;
                tip.Active = true;

                // The picture box carries its own ToolTip, so the shared hover, leave and click
                // handlers can recover both the tooltip and the name from the sender alone.
                pci.Tag = tip;
                pci.MouseEnter += PciBox_MouseEnter;
                pci.MouseLeave += PciBox_MouseLeave;
                pci.Click += PciBox_Click;

                // The icon is appended to FlUserFaceBox through _TH rather than added directly,
                // since this code runs on the worker thread.
                _TH.AddControlObject(FlUserFaceBox, pci);
                i++;
            }

            //重设高度
            int rows = i / 11;
            // Rounds up to whole rows. The flow panel is 400 wide with 13 padding per side,
            // leaving 374 pixels, which fits 11 cells of 34. With 23 icons, 23 / 11 is 2 and 22 <
            // 23, so rows becomes 3.
            if (rows * 11 < i)
            {
                rows = rows + 1;
            }
            // Each row adds 34 pixels, plus 25 extra. With 3 rows the height is 3 * 34 + 25 = 127.
            // Resizing the inner panel grows the outer panel's DisplayRectangle, which
            // LoadMyScrollBar reads next.
            _TH.SetControlSize(FlUserFaceBox, new Size(FlUserFaceBox.Width, rows * 34 + 25));
            //重设高度

            // 初始化滚动条参数
            LoadMyScrollBar(false);
        }

        /// <summary>
        /// Writes a fixed emoticon list to emotion.xml in the same folder UserFace_Load reads from.
        /// The list order becomes the grid order, and the Image keys must match resource names
        /// ResourceSkpeeperManager can resolve.
        /// </summary>
        private void AddFace()
        {
            var es = new EmoticonConfig
            {
                EmoticonList = new List<Emoticon>
                                {
                                    new Emoticon {Image = "f_static_000", Name = "[呲牙]",EnName="[Tooth Decay]"},
                                    new Emoticon {Image = "f_static_001", Name = "[调皮]",EnName="[Naughty]"},
                                    new Emoticon {Image = "f_static_002", Name = "[流汗]",EnName="[Sweat]"},
                                    new Emoticon {Image = "f_static_003", Name = "[偷笑]",EnName="[Smirking]"},
                                    new Emoticon {Image = "f_static_004", Name = "[再见]",EnName="[Goodbye]"},
                                    new Emoticon {Image = "f_static_005", Name = "[敲打]",EnName="[Beat]"},
                                    new Emoticon {Image = "f_static_006", Name = "[擦汗]",EnName="[Wiping Sweat]"},
                                    new Emoticon {Image = "f_static_009", Name = "[大哭]",EnName="[Cry]"},
                                    new Emoticon {Image = "f_static_010", Name = "[流泪]",EnName="[Tears]"},
                                    new Emoticon {Image = "f_static_011", Name = "[嘘]",EnName="[Shush]"},
                                    new Emoticon {Image = "f_static_012", Name = "[酷]",EnName="[Cool]"},
                                    new Emoticon {Image = "f_static_013", Name = "[抓狂]",EnName="[Crazy]"},
                                    new Emoticon {Image = "f_static_014", Name = "[委屈]",EnName="[Wronged]"},
                                    new Emoticon {Image = "f_static_015", Name = "[便便]",EnName="[Poop]"},
                                    new Emoticon {Image = "f_static_017", Name = "[菜刀]",EnName="[Kitchen Knife]"},
                                    new Emoticon {Image = "f_static_018", Name = "[可爱]",EnName="[lovely]"},
                                    new Emoticon {Image = "f_static_019", Name = "[色]",EnName="[color]"},
                                    new Emoticon {Image = "f_static_020", Name = "[害羞]",EnName="[Shy]"},
                                    new Emoticon {Image = "f_static_021", Name = "[得意]",EnName="[Proud]"},
                                    new Emoticon {Image = "f_static_022", Name = "[吐]",EnName="[Threw Up]"},
                                    new Emoticon {Image = "f_static_023", Name = "[微笑]",EnName="[Smile]"},
                                    new Emoticon {Image = "f_static_024", Name = "[发怒]",EnName="[Angry]"},
                                    new Emoticon {Image = "f_static_025", Name = "[尴尬]",EnName="[Awkward]"},
                                    new Emoticon {Image = "f_static_026", Name = "[惊恐]",EnName="[Frightened]"},
                                    new Emoticon {Image = "f_static_027", Name = "[冷汗]",EnName="[ColdSweat]"},
                                    new Emoticon {Image = "f_static_029", Name = "[示爱]",EnName="[ShowLove]"},
                                    new Emoticon {Image = "f_static_030", Name = "[白眼]",EnName="[WhiteEye]"},
                                    new Emoticon {Image = "f_static_031", Name = "[傲慢]",EnName="[Arrogant]"},
                                    new Emoticon {Image = "f_static_033", Name = "[惊讶]",EnName="[Surprised]"},
                                    new Emoticon {Image = "f_static_034", Name = "[疑问]",EnName="[Doubt]"},
                                    new Emoticon {Image = "f_static_035", Name = "[睡]",EnName="[Sleep]"},
                                    new Emoticon {Image = "f_static_036", Name = "[亲亲]",EnName="[Kiss]"},
                                    new Emoticon {Image = "f_static_037", Name = "[憨笑]",EnName="[Laughter]"},
                                    new Emoticon {Image = "f_static_038", Name = "[爱情]",EnName="[Love]"},
                                    new Emoticon {Image = "f_static_040", Name = "[撇嘴]",EnName="[Pout]"},
                                    new Emoticon {Image = "f_static_041", Name = "[阴险]",EnName="[Insidious]"},
                                    new Emoticon {Image = "f_static_042", Name = "[奋斗]",EnName="[Struggle]"},
                                    new Emoticon {Image = "f_static_043", Name = "[发呆]",EnName="[Daze]"},
                                    new Emoticon {Image = "f_static_044", Name = "[右哼哼]",EnName="[Right]"},
                                    new Emoticon {Image = "f_static_045", Name = "[拥抱]",EnName="[Embrace]"},
                                    new Emoticon {Image = "f_static_046", Name = "[坏笑]",EnName="[Smirk]"},
                                    new Emoticon {Image = "f_static_048", Name = "[鄙视]",EnName="[Despise]"},
                                    new Emoticon {Image = "f_static_049", Name = "[晕]",EnName="[Gosh]"},
                                    new Emoticon {Image = "f_static_050", Name = "[大兵]",EnName="[Soldier]"},
                                    new Emoticon {Image = "f_static_051", Name = "[可怜]",EnName="[Poor]"},
                                    new Emoticon {Image = "f_static_052", Name = "[强]",EnName="[Strong]"},
                                    new Emoticon {Image = "f_static_053", Name = "[弱]",EnName="[Weak]"},
                                    new Emoticon {Image = "f_static_054", Name = "[握手]",EnName="[ShakeHands]"},
                                    new Emoticon {Image = "f_static_055", Name = "[胜利]",EnName="[Victory]"},
                                    new Emoticon {Image = "f_static_056", Name = "[抱拳]",EnName="[HoldingFist]"},
                                    new Emoticon {Image = "f_static_059", Name = "[蛋糕]",EnName="[Cake]"},
                                    new Emoticon {Image = "f_static_061", Name = "[啤酒]",EnName="[Beer]"},
                                    new Emoticon {Image = "f_static_062", Name = "[瓢虫]",EnName="[Ladybug]"},
                                    new Emoticon {Image = "f_static_063", Name = "[勾引]",EnName="[Seduce]"},
                                    new Emoticon {Image = "f_static_065", Name = "[爱你]",EnName="[LoveYou]"},
                                    new Emoticon {Image = "f_static_066", Name = "[咖啡]",EnName="[Coffee]"},
                                    new Emoticon {Image = "f_static_070", Name = "[刀]",EnName="[Knife]"},
                                    new Emoticon {Image = "f_static_072", Name = "[差劲]",EnName="[Disappointing]"},
                                    new Emoticon {Image = "f_static_073", Name = "[拳头]",EnName="[fist]"},
                                    new Emoticon {Image = "f_static_028", Name = "[爱心]",EnName="[love]"},
                                    new Emoticon {Image = "f_static_074", Name = "[心碎]",EnName="[Heartbreak]"},
                                    new Emoticon {Image = "f_static_077", Name = "[足球]",EnName="[Football]"},
                                    new Emoticon {Image = "f_static_079", Name = "[挥手]",EnName="[Wave]"},
                                    new Emoticon {Image = "f_static_081", Name = "[饥饿]",EnName="[Hunger]"},
                                    new Emoticon {Image = "f_static_082", Name = "[困]",EnName="[Sleepy]"},
                                    new Emoticon {Image = "f_static_083", Name = "[咒骂]",EnName="[Curse]"},
                                    new Emoticon {Image = "f_static_085", Name = "[抠鼻]",EnName="[DryNose]"},
                                    new Emoticon {Image = "f_static_086", Name = "[鼓掌]",EnName="[Applaud]"},
                                    new Emoticon {Image = "f_static_087", Name = "[糗大了]",EnName="[Shame]"},
                                    new Emoticon {Image = "f_static_088", Name = "[左哼哼]",EnName="[Left]"},
                                    new Emoticon {Image = "f_static_089", Name = "[哈欠]",EnName="[Yawn]"},
                                    new Emoticon {Image = "f_static_090", Name = "[快哭了]",EnName="[AlmostCrying]"},
                                    new Emoticon {Image = "f_static_091", Name = "[吓]",EnName="[Scare]"},
                                    new Emoticon {Image = "f_static_092", Name = "[篮球]",EnName="[Basketball]"},
                                    new Emoticon {Image = "f_static_093", Name = "[乒乓]",EnName="[PingPong]"},
                                    new Emoticon {Image = "f_static_094", Name = "[NO]",EnName="[NO]"},
                                    new Emoticon {Image = "f_static_095", Name = "[跳跳]",EnName="[Jump]"},
                                    new Emoticon {Image = "f_static_096", Name = "[怄火]",EnName="[Bonfire]"},
                                    new Emoticon {Image = "f_static_097", Name = "[转圈]",EnName="[Circle]"},
                                    new Emoticon {Image = "f_static_098", Name = "[磕头]",EnName="[kowtow]"},
                                    new Emoticon {Image = "f_static_099", Name = "[回头]",EnName="[TurnBack]"},
                                    new Emoticon {Image = "f_static_100", Name = "[跳绳]",EnName="[RopeSkipping]"},
                                    new Emoticon {Image = "f_static_101", Name = "[激动]",EnName="[Excitement]"},
                                    new Emoticon {Image = "f_static_102", Name = "[街舞]",EnName="[StreetDance]"},
                                    new Emoticon {Image = "f_static_103", Name = "[献吻]",EnName="[Kiss2]"},
                                    new Emoticon {Image = "f_static_104", Name = "[左太极]",EnName="[LeftTaiChi]"},
                                    new Emoticon {Image = "f_static_105", Name = "[右太极]",EnName="[RightTaiChi]"},
                                    new Emoticon {Image = "f_static_106", Name = "[闭嘴]",EnName="[ShutUp]"},
                                    new Emoticon {Image = "f007", Name = "[猪头]",EnName="[PigHead]"},
                                    new Emoticon {Image = "f008", Name = "[玫瑰]",EnName="[Rose]"},
                                    new Emoticon {Image = "f016", Name = "[炸弹]",EnName="[Bomb]"},
                                    new Emoticon {Image = "f032", Name = "[难过]",EnName="[Sad]"},
                                    new Emoticon {Image = "f039", Name = "[衰]",EnName="[Decline]"},
                                    new Emoticon {Image = "f047", Name = "[飞吻]",EnName="[AirKiss]"},
                                    new Emoticon {Image = "f057", Name = "[凋谢]",EnName="[Wither]"},
                                    new Emoticon {Image = "f058", Name = "[饭]",EnName="[Rice]"},
                                    new Emoticon {Image = "f060", Name = "[西瓜]",EnName="[watermelon]"},
                                    new Emoticon {Image = "f064", Name = "[OK]",EnName="[OK]"},
                                    new Emoticon {Image = "f068", Name = "[月亮]",EnName="[Moon]"},
                                    new Emoticon {Image = "f071", Name = "[发抖]",EnName="[Trembling]"},
                                    new Emoticon {Image = "f075", Name = "[太阳]",EnName="[Sun]"},
                                    new Emoticon {Image = "f076", Name = "[礼物]",EnName="[Gift]"},
                                    new Emoticon {Image = "f078", Name = "[骷髅]",EnName="[Skeleton]"},
                                    new Emoticon {Image = "f080", Name = "[闪电]",EnName="[lightning]"},
                                    new Emoticon {Image = "f108", Name = "[双喜]",EnName="[Double Happiness]"},
                                    new Emoticon {Image = "f109", Name = "[鞭炮]",EnName="[Firecrackers]"},
                                    new Emoticon {Image = "f110", Name = "[灯笼]",EnName="[Lantern]"},
                                    new Emoticon {Image = "f111", Name = "[发财]",EnName="[Make a fortune]"},
                                    new Emoticon {Image = "f112", Name = "[K歌]",EnName="[K song]"},
                                    new Emoticon {Image = "f113", Name = "[购物]",EnName="[Shopping]"},
                                    new Emoticon {Image = "f114", Name = "[邮件]",EnName="[mail]"},
                                    new Emoticon {Image = "f115", Name = "[帅]",EnName="[Handsome]"},
                                    new Emoticon {Image = "f116", Name = "[喝彩]",EnName="[Cheers]"},
                                    new Emoticon {Image = "f117", Name = "[祈祷]",EnName="[Pray]"},
                                    new Emoticon {Image = "f118", Name = "[爆筋]",EnName="[Burst tendons]"},
                                    new Emoticon {Image = "f119", Name = "[棒棒糖]",EnName="[Lollipop]"},
                                    new Emoticon {Image = "f120", Name = "[喝奶]",EnName="[Drinking milk]"},
                                    new Emoticon {Image = "f121", Name = "[面条]",EnName="[Noodles]"},
                                    new Emoticon {Image = "f122", Name = "[香蕉]",EnName="[Banana]"},
                                    new Emoticon {Image = "f123", Name = "[飞机]",EnName="[Aiplane]"},
                                    new Emoticon {Image = "f124", Name = "[开车]",EnName="[Driving]"},
                                    new Emoticon {Image = "f125", Name = "[高铁左车头]",EnName="[High-speed rail left front]"},
                                    new Emoticon {Image = "f126", Name = "[车厢]",EnName="[Car]"},
                                    new Emoticon {Image = "f127", Name = "[高铁右车头]",EnName="[High-speed rail right front]"},
                                    new Emoticon {Image = "f128", Name = "[多云]",EnName="[Partly cloudy]"},
                                    new Emoticon {Image = "f129", Name = "[下雨]",EnName="[Rain]"},
                                    new Emoticon {Image = "f130", Name = "[钞票]",EnName="[banknote]"},
                                    new Emoticon {Image = "f131", Name = "[熊猫]",EnName="[panda]"},
                                    new Emoticon {Image = "f132", Name = "[灯泡]",EnName="[bulb]"},
                                    new Emoticon {Image = "f133", Name = "[风车]",EnName="[windmill]"},
                                    new Emoticon {Image = "f134", Name = "[闹钟]",EnName="[Alarm clock]"},
                                    new Emoticon {Image = "f135", Name = "[打伞]",EnName="[Umbrella]"},
                                    new Emoticon {Image = "f136", Name = "[彩球]",EnName="[Colored ball]"},
                                    new Emoticon {Image = "f137", Name = "[钻戒]",EnName="[Diamond ring]"},
                                    new Emoticon {Image = "f138", Name = "[沙发]",EnName="[sofa]"},
                                    new Emoticon {Image = "f139", Name = "[纸巾]",EnName="[Paper towel]"},
                                    new Emoticon {Image = "f140", Name = "[药]",EnName="[medicine]"},
                                    new Emoticon {Image = "f141", Name = "[手枪]",EnName="[gun]"},
                                    new Emoticon {Image = "f142", Name = "[青蛙]",EnName="[frog]"},
                                }
            };

            // Same directory as the loader's path, so a file written here is the one read on the
            // next load.
            string dir = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Xml", "UserFace");
            Public.XmlUtil.Serializer<Entity.EmoticonPackage.EmoticonConfig>(es, dir, "emotion.xml");
        }
        #endregion

        /// <summary>
        /// 界面获得焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UserFace_GotFocus(object sender, EventArgs e)
        {
            // Setting DialogResult does not close a form opened with Show; Visibility(false) is
            // what marks the popup as dismissed here.
            this.DialogResult = DialogResult.No;
            Visibility(false);
        }

        /// <summary>
        /// 关闭窗体时注销鼠标钩子事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UserFace_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the hook subscription added in the Load handler so the closed form stops
            // receiving global mouse events.
            HooKHelper.OnMouseActivity -= HooKHelper_OnMouseActivity;

            Visibility(false);
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HooKHelper_OnMouseActivity(object sender, MouseEventArgs e)
        {
            // Only left and right buttons count, so middle clicks or plain moves never dismiss the
            // popup.
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                // The hook's coordinates are compared against this screen rectangle, so a click
                // inside the popup keeps it open and any other left or right click hides it.
                System.Drawing.Rectangle _Rectangle = this.RectangleToScreen(this.DisplayRectangle);
                if (!(Valnetor.PCsKeeper.Logic.FormHelper.ISContains(_Rectangle, e.X, e.Y)))
                {
                    Visibility(false);
                    this.Hide();
                }
            }
        }

        #region 初始化滚动条
        /// <summary>
        /// Computes the slider length from how much of the content is visible. It reads the control
        /// heights, so it must run after the flow panel has been resized. The IsShow argument does
        /// not affect the result.
        /// </summary>
        private void LoadMyScrollBar(bool IsShow)
        {
            // 获取滚动条的长度
            ScrollBaH = myUserFaceScrollBar.Height;
            PanelShowH = FlUserFaceBox.Height;      // 可显示面板的实际大小
            PanelLayoutH = panelFaceBox.Height;     // 展示面板的可见区域

            PanelLayoutDRH = panelFaceBox.DisplayRectangle.Height; // 面板实际的大小

            // For example, a 255-pixel viewport over 510 pixels of content gives 0.5. When
            // everything fits, the ratio is 1.
            SbrScale = PanelLayoutH / PanelLayoutDRH; // 可显示比例，如果显示区域外还有一半，那么比例就是0.5

            // With a 255-pixel track and a ratio of 0.5, the slider is floor(127.5) = 127 pixels.
            SBrHeight = Math.Floor(ScrollBaH * SbrScale);     // 计算滚动条的滑块长度（此处是粗略计算）

            // Caps the slider at the track height minus 100 so it never fills the track. With a
            // ratio of 1 on a 255 track, 255 becomes 155, while 127 stays below the cap and is
            // unchanged.
            if (SBrHeight > ScrollBaH - 100)
            {
                SBrHeight = ScrollBaH - 100;
            }

            // 设置长度
            if (myUserFaceScrollBar.InvokeRequired)
            {
                // This method is reached from the background loader, so the slider length is
                // marshalled to the UI thread when needed.
                myUserFaceScrollBar.Invoke(new Action(() =>
                {
                    myUserFaceScrollBar.SliderHeight = Convert.ToInt32(SBrHeight);
                }));
            }
            else
            {
                myUserFaceScrollBar.SliderHeight = Convert.ToInt32(SBrHeight);
            }
        }

        /// <summary>
        /// Panel 内部滚动条滚动
        /// </summary>
        void PanelScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Treats the scrollbar value as a 0 to 100 percentage of the hidden height. With
            // PanelLayoutDRH 510 and PanelLayoutH 255, each unit is 2.55 pixels, so a value of 40
            // scrolls floor(102) = 102 pixels down. The values cached by LoadMyScrollBar are used,
            // so they must be set before the first scroll.
            panelFaceBox.AutoScrollPosition = new Point(0, Convert.ToInt32(Math.Floor(myUserFaceScrollBar.Value * ((PanelLayoutDRH - PanelLayoutH) / 100))));
        }
        #endregion

        /// <summary>
        /// 鼠标离开表情事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PciBox_MouseLeave(object sender, EventArgs e)
        {
            // Both casts assume the sender is one of the picture boxes built by the loader, whose
            // Tag is always set to a ToolTip.
            PictureBox pciBox = (PictureBox)sender;
            ToolTip tip = (ToolTip)pciBox.Tag;
            tip.Hide(pciBox);
        }

        /// <summary>
        /// 鼠标划过表情事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PciBox_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pciBox = (PictureBox)sender;
            ToolTip tip = (ToolTip)pciBox.Tag;
            string strTag = tip.Tag.ToString();
            // Brackets are stripped for display only, so "[Smile]" shows as Smile, placed just
            // below and right of the icon's centre. The Tag itself keeps the brackets for the
            // click event.
            tip.Show(strTag.Replace("[", "").Replace("]", ""), pciBox, pciBox.Width / 2 + 5, pciBox.Height + 5);
        }

        /// <summary>
        /// 表情点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PciBox_Click(object sender, EventArgs e)
        {
            // Without a subscriber the click is ignored and the popup is not hidden.
            if (OnFaceClilck != null)
            {
                PictureBox pciBox = (PictureBox)sender;
                ToolTip tip = (ToolTip)pciBox.Tag;
                // Passes the bracketed name from the tooltip's Tag, for example "[Smile]" under
                // English, so callers get the same text for every icon in the current language.
                OnFaceClilck(pciBox.Image, tip.Tag.ToString());
                Visibility(false);
            }
        }

        /// <summary>
        /// 表情面板的MouseWheel事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlConversationBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // Converts the 0 to 100 scrollbar value into a pixel offset within FlUserFaceBox. With
            // a height of 612 and a value of 50, the offset is 306.
            double uservalue = myUserFaceScrollBar.Value / 100.0 * FlUserFaceBox.Height;  //当前位置 
            // Delta is positive when the wheel rolls up, so subtracting it moves up. One notch
            // down, Delta -120, takes 306 to 426.
            double newvalue = uservalue - e.Delta;  //有正负 和滚动上下情况相反
            // Converts back to a percentage, 426 / 612 * 100 = 69.6, which is then clamped to 0 to
            // 100 and truncated to 69 for the scrollbar.
            double uservalue2 = (newvalue / FlUserFaceBox.Height) * 100.0;

            if (uservalue2 > 100)
                uservalue2 = 100;
            if (uservalue2 < 0)
                uservalue2 = 0;

            myUserFaceScrollBar.Value = (int)uservalue2;


            // The outer panel is positioned from the clamped scrollbar value, the same way
            // dragging the scrollbar moves panelFaceBox.
            panelFaceBox.AutoScrollPosition = new Point(0, Convert.ToInt32(Math.Floor(myUserFaceScrollBar.Value * ((PanelLayoutDRH - PanelLayoutH) / 100))));
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container that owns toolTip1 and toolTip2. The per-icon ToolTips
        /// are created without a container, so they are not disposed through components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// The outer panel is 446 wide inside a 400-wide client area, so its native scrollbar falls
        /// outside the visible window and only the 8-pixel custom scrollbar docked at the right
        /// edge is seen. The scrollbar is added to Controls first, which puts it above the panel in
        /// z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelFaceBox = new System.Windows.Forms.Panel();
            this.FlUserFaceBox = new System.Windows.Forms.FlowLayoutPanel();
            this.myUserFaceScrollBar = new myScrollBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.panelFaceBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFaceBox
            // 
            this.panelFaceBox.AutoScroll = true;
            this.panelFaceBox.Controls.Add(this.FlUserFaceBox);
            this.panelFaceBox.Location = new System.Drawing.Point(0, 0);
            this.panelFaceBox.Margin = new System.Windows.Forms.Padding(0);
            this.panelFaceBox.Name = "panelFaceBox";
            this.panelFaceBox.Size = new System.Drawing.Size(446, 255);
            this.panelFaceBox.TabIndex = 0;
            // 
            // FlUserFaceBox
            // 
            this.FlUserFaceBox.BackColor = System.Drawing.Color.Transparent;
            this.FlUserFaceBox.Location = new System.Drawing.Point(0, 0);
            this.FlUserFaceBox.Margin = new System.Windows.Forms.Padding(0);
            this.FlUserFaceBox.Name = "FlUserFaceBox";
            this.FlUserFaceBox.Padding = new System.Windows.Forms.Padding(13);
            this.FlUserFaceBox.Size = new System.Drawing.Size(400, 255);
            this.FlUserFaceBox.TabIndex = 1;
            // 
            // myUserFaceScrollBar
            // 
            this.myUserFaceScrollBar.BottomColor = System.Drawing.Color.Transparent;
            this.myUserFaceScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.myUserFaceScrollBar.Location = new System.Drawing.Point(392, 0);
            this.myUserFaceScrollBar.Margin = new System.Windows.Forms.Padding(0);
            this.myUserFaceScrollBar.MouseDownSliderColor = System.Drawing.Color.FromArgb(165, 177, 205);
            this.myUserFaceScrollBar.MouseOverSliderColor = System.Drawing.Color.FromArgb(197, 205, 223);
            this.myUserFaceScrollBar.Name = "myUserFaceScrollBar";
            this.myUserFaceScrollBar.Size = new System.Drawing.Size(8, 255);
            this.myUserFaceScrollBar.SliderColor = System.Drawing.Color.FromArgb(165, 177, 205);
            this.myUserFaceScrollBar.SliderHeight = 100;
            this.myUserFaceScrollBar.SliderWidthPercent = 0.8;
            this.myUserFaceScrollBar.SmallChange = 1;
            this.myUserFaceScrollBar.TabIndex = 2;
            this.myUserFaceScrollBar.Value = 0;
            // 
            // UserFace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 255);
            this.ControlBox = false;
            this.Controls.Add(this.myUserFaceScrollBar);
            this.Controls.Add(this.panelFaceBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(400, 255);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 255);
            this.Name = "UserFace";
            this.Opacity = 0.98;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.UserFace_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserFace_FormClosing);
            this.panelFaceBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Outer scrolling viewport whose DisplayRectangle supplies the content height for the
        /// slider and scroll calculations.
        /// </summary>
        private System.Windows.Forms.Panel panelFaceBox;
        private myScrollBar myUserFaceScrollBar;
        /// <summary>
        /// Holds the icon picture boxes; the loader sets its height, and mouse wheel events are
        /// handled on it.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel FlUserFaceBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
    }
}
