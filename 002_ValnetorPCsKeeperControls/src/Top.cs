/*
 * Draws a window title strip with a localized title, three picture-box buttons that swap images on
 * enter, leave, press and release, and a centred tip box that shows an error icon and text. Button
 * presses and mouse-downs on the strip are raised as events, so the hosting window does the
 * minimizing, maximizing, restoring, closing or dragging. SetTip stores the current error, picks
 * the icon, fills the label, centres and shows the box, and logs the text. Every UI write goes
 * through Invoke when required, so it can be called from any thread. IsMax is shared state: the
 * maximize/restore images and the choice between MaxEvent and NormalEvent both read it.
 */
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public partial class Top : UserControl
    {
        private Language.Controls.Top _Language { get; set; }

        public Top()
        {
            InitializeComponent();

            // The language is loaded after InitializeComponent so LabTitle exists. A null result
            // leaves the designer text in the title.
            _Language = Language.LanguageLogic.GetLanguage<Language.Controls.Top>();

            if (_Language != null)
            {
                this.LabTitle.Text = _Language.Text;
            }
        }

        /// <summary>
        /// True while the window is treated as maximized. Each maximize/restore press flips it
        /// before the matching event fires, and the image handlers read it to choose between the
        /// maximize and restore artwork.
        /// </summary>
        public bool IsMax = false;

        /// <summary>
        /// Last error passed to SetTip. TipsLogic reads it to decide whether the tip box should be
        /// hidden.
        /// </summary>
        ErrorEnum _ThisMsgEnum { get; set; } = ErrorEnum.None;

        /// <summary>
        /// 设置提示
        /// </summary>
        /// <param name="msgEnum"></param>
        public void SetTip(ErrorEnum msgEnum)
        {
            // Stored first, so a later TipsLogic call reflects this error.
            _ThisMsgEnum = msgEnum;

            // Both network errors share the no-network icon, every other non-None value gets the
            // warning icon, and None only hides the box.
            switch (msgEnum)
            {
                case ErrorEnum.None:
                    SetFlTopBoxHide();
                    break;
                case ErrorEnum.Net1:
                case ErrorEnum.Net2:
                    {
                        SetControlBackgroundImage(this.PicTip,
                            ResourceSkpeeperManager.GetImage("i_no_wifi"));
                    }
                    break;
                default:
                    {
                        SetControlBackgroundImage(this.PicTip,
                            ResourceSkpeeperManager.GetImage("i_warning_dialogue2"));
                    }
                    break;
            }

            if (msgEnum != ErrorEnum.None)
            {
                // The same localized string is shown in the label and written to the log.
                string strText = Language.LanguageLogic.GetEnum(msgEnum);

                // labelTip may be touched from a worker thread, so the assignment is marshalled to
                // its UI thread with a blocking Invoke.
                if (this.labelTip.InvokeRequired)
                {
                    this.labelTip.Invoke(new Action(() => { this.labelTip.Text = strText; }));
                }
                else
                {
                    this.labelTip.Text = strText;
                }

                // Centring runs after the label text is set, so it uses the box's current width.
                SetFlTopBoxLocation();

                // Every non-None call is logged, including repeats of the same error value.
                ErrorHelper.WriteLog(strText);
            }
            else
            {
                SetFlTopBoxHide();
            }
        }

        /// <summary>
        /// Hides the tip box only when no error is stored. With an error stored it leaves the box
        /// alone, so callers can run it at any time without clearing a live tip.
        /// </summary>
        public void TipsLogic()
        {
            if (this._ThisMsgEnum == ErrorEnum.None)
            {
                SetFlTopBoxHide();
            }
        }

        /// <summary>
        /// Hides the tip box on the control's UI thread, invoking when called from another thread.
        /// </summary>
        private void SetFlTopBoxHide()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { this.FlTopBox.Visible = false; }));
            }
            else
            {
                this.FlTopBox.Visible = false;
            }
        }

        /// <summary>
        /// 显示浮动框并居中
        /// </summary>
        public void SetFlTopBoxLocation()
        {
            // Both branches show the box before placing it. x is half the free width of
            // panelTopBox and y is 0. With the designer sizes, a 464-pixel panel and a 107-pixel
            // box give (464 - 107) / 2 = 178. A 100-pixel panel with a 120-pixel box gives -10,
            // which starts the box left of the panel edge.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
               {
                   this.FlTopBox.Visible = true;
                   this.FlTopBox.Location = new Point((this.panelTopBox.Width - this.FlTopBox.Width) / 2, 0);
               }));
            }
            else
            {
                this.FlTopBox.Visible = true;
                this.FlTopBox.Location = new Point((this.panelTopBox.Width - this.FlTopBox.Width) / 2, 0);
            }
        }

        /// <summary>
        /// 设置控件背景
        /// </summary>
        /// <param name="control"></param>
        /// <param name="img"></param>
        public void SetControlBackgroundImage(Control control, Image img)
        {
            // InvokeRequired is checked on the target control rather than on this control, so any
            // control can be passed in. A null img clears the background.
            if (control.InvokeRequired)
            {
                control.Invoke(new Action(() => { control.BackgroundImage = img; }));
            }
            else
            {
                control.BackgroundImage = img;
            }
        }

        /// <summary>
        /// Each event is raised only when a handler is attached. The control only reports presses,
        /// and its host decides what they mean.
        /// </summary>
        public event EventHandler CloseEvent = null;

        public event EventHandler MiniEvent = null;

        /// <summary>
        /// Raised on mouse-down over the title, the tip and the empty strip, which the designer
        /// wires to panel2_MouseDown. It is also raised first when any button is pressed, with the
        /// pressed control as sender.
        /// </summary>
        public event EventHandler PanelControlMouseDown = null;

        public event EventHandler MaxEvent = null;

        public event EventHandler NormalEvent = null;


        private void pnlControl_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void PicLess_Click(object sender, EventArgs e)
        {
            if (MiniEvent != null)
            {
                MiniEvent(sender, e);
            }
        }

        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            if (PanelControlMouseDown != null)
            {
                PanelControlMouseDown(sender, e);
            }
        }

        /// <summary>
        /// The order on press is: notify the drag handler, show the pressed image, then raise
        /// MiniEvent on the down stroke.
        /// </summary>
        private void PicLess_MouseDown(object sender, MouseEventArgs e)
        {
            if (PanelControlMouseDown != null)
            {
                PanelControlMouseDown(sender, e);
            }

            PicLess.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_less_pre");

            if (MiniEvent != null)
            {
                MiniEvent(sender, e);
            }
        }

        private void PicLess_MouseEnter(object sender, EventArgs e)
        {
            PicLess.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_less_hov");
        }

        private void PicLess_MouseLeave(object sender, EventArgs e)
        {
            PicLess.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_less_nor");
        }

        /// <summary>
        /// Release returns to the hover image, because the pointer is still over the button.
        /// </summary>
        private void PicLess_MouseUp(object sender, MouseEventArgs e)
        {
            PicLess.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_less_hov");
        }

        /// <summary>
        /// Acts only when MaxEvent has a handler. IsMax is flipped before raising, so handlers see
        /// the new state. From false it becomes true and MaxEvent fires. From true it becomes false
        /// and NormalEvent fires.
        /// </summary>
        private void PicSmall_Click(object sender, EventArgs e)
        {
            if (this.MaxEvent != null)
            {
                if (!IsMax)
                {
                    IsMax = true;
                    this.MaxEvent(sender, e);
                }
                else
                {
                    IsMax = false;
                    this.NormalEvent?.Invoke(sender, e);
                }
            }
        }

        private void PicSmall_MouseDown(object sender, MouseEventArgs e)
        {
            if (PanelControlMouseDown != null)
            {
                PanelControlMouseDown(sender, e);
            }

            // The image follows IsMax as it stands before the toggle below.
            if (!IsMax)
                PicSmall.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_bigest_hov");
            else
                PicSmall.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_small_hov");


            // The same toggle as PicSmall_Click, run here on the down stroke.
            if (this.MaxEvent != null)
            {
                if (!IsMax)
                {
                    IsMax = true;
                    this.MaxEvent(sender, e);
                }
                else
                {
                    IsMax = false;
                    this.NormalEvent?.Invoke(sender, e);
                }
            }
        }

        /// <summary>
        /// When not maximized this shows the maximize artwork; when maximized it shows the restore
        /// artwork.
        /// </summary>
        private void PicSmall_MouseEnter(object sender, EventArgs e)
        {
            if (!IsMax)
                PicSmall.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_bigest_hov");
            else
                PicSmall.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_small_hov");
        }

        private void PicSmall_MouseLeave(object sender, EventArgs e)
        {
            if (!IsMax)
                PicSmall.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_bigest_nor");
            else
                PicSmall.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_smal_nor");
        }

        private void PicSmall_MouseUp(object sender, MouseEventArgs e)
        {
            if (!IsMax)
                PicSmall.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_bigest_hov");
            else
                PicSmall.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_small_hov");
        }

        private void PicClose_Click(object sender, EventArgs e)
        {
            if (CloseEvent != null)
            {
                CloseEvent(sender, e);
            }
        }

        /// <summary>
        /// Same order as the other buttons: drag notification, pressed image, then CloseEvent on
        /// the down stroke.
        /// </summary>
        private void PicClose_MouseDown(object sender, MouseEventArgs e)
        {
            if (PanelControlMouseDown != null)
            {
                PanelControlMouseDown(sender, e);
            }

            PicClose.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_close_pre");

            if (CloseEvent != null)
            {
                CloseEvent(sender, e);
            }
        }

        private void PicClose_MouseEnter(object sender, EventArgs e)
        {
            PicClose.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_close_hov");
        }

        private void PicClose_MouseLeave(object sender, EventArgs e)
        {
            PicClose.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_close_nor");
        }

        private void PicClose_MouseUp(object sender, MouseEventArgs e)
        {
            PicClose.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_close_hov");
        }

        /// <summary>
        /// Sets the resting images for all three buttons and hides the tip box on load. The middle
        /// button starts with the maximize image whatever IsMax holds.
        /// </summary>
        private void Top_Load(object sender, EventArgs e)
        {
            //最大化 也可能是还原
            PicLess.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_less_nor");
            PicSmall.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_bigest_nor");
            PicClose.Image = global::Valnetor.PCsKeeper.Resources.ResourceSkpeeperManager.GetImage("btn_close_nor");

            SetFlTopBoxHide();
        }

        private void Top_SizeChanged(object sender, EventArgs e)
        {

        }
    }
}
