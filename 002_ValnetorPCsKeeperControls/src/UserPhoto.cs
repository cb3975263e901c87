/*
 * Shows one picture at a time from a list of local image paths in a borderless, always-on-top
 * form. The constructor keeps only paths whose files exist and picks the starting index. The Load
 * handler skins the buttons and calls LoadMainPicture, which disposes the previous bitmap, loads
 * the current path (substituting the placeholder on failure), sizes the picture box and the form,
 * then centres everything. The shared index, picUrlList and bitmap fields drive navigation, saving
 * and rotation. The zoom buttons and the wheel resize MainPicture by zoomStep and re-centre it,
 * while the mouse handlers drag it using isMove and mouseDownPoint.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Drawing2D;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Resources;
using Valnetor.PCsKeeper.Public;

namespace Valnetor.PCsKeeper.Controls
{
    public partial class UserPhoto : Form
    {
      
        /// <summary>
        /// Takes the full path list and the path to open first. curUrl is matched by exact string
        /// equality against the filtered list, so a path spelled differently from its list entry
        /// falls back to the first picture.
        /// </summary>
        public UserPhoto(List<string> picUrls, string curUrl)
        {
            InitializeComponent();
            this.TopMost = true;
            // Missing files are dropped here, so every index used later refers to a file that
            // existed at construction. Example: picUrls {a, b (missing), c} with curUrl c gives
            // the list {a, c} and index 1.
            picUrlList = picUrls.Where(x => File.Exists(x)).ToList();
            if (picUrlList.Count == 0)
            {
                // With nothing left the list holds only the placeholder, which keeps Count at
                // least 1 so index 0 stays valid for LoadMainPicture and the save handler.
                this.picUrlList.Add(Config.BaseDirectory + "photo\\pic_none_pic.png");
            }
            // FindIndex returns -1 when curUrl was filtered out or was never in the list, and that
            // case is mapped to the first picture below.
            this.index = this.picUrlList.FindIndex(x => x == curUrl);
            if (index == -1)
            {
                index = 0;
            }

            // _TH has to exist before Load runs, because every button image and region change in
            // this form goes through it.
            _TH = new ThreadEntrustment(this);
        }

        Bitmap bitmap;//显示的图片,用于释放图片资源
        /// <summary>
        /// Position in picUrlList; the navigation handlers keep it within 0..Count-1.
        /// </summary>
        int index; //当前显示的图片是第几张

        List<string> picUrlList;//多张图片的列表

        ThreadEntrustment _TH { get; set; }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserPhoto_Load(object sender, EventArgs e)
        {
            // Arrow visibility follows the starting index. With a single picture neither arrow is
            // useful, and at either end only the arrow pointing inward stays visible.
            if (picUrlList.Count == 1)//只有一张，两个按钮都隐藏
            {
                this.PrePicture.Hide();
                this.NextPicture.Hide();
            }
            else if (index == picUrlList.Count - 1)//最后一个，则隐藏下一张图片按钮
            {
                this.NextPicture.Hide();
            }
            else if (index == 0)//第一个，则隐藏上一张图片按钮
            {
                this.PrePicture.Hide();
            }

            this.TopMost = true;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            //双缓冲，解决界面闪烁问题

            _TH.SetPictureBoxImage(PrePicture,ResourceSkpeeperManager.GetImage("btn_last_pic_nor"));
            _TH.SetPictureBoxImage(NextPicture, ResourceSkpeeperManager.GetImage("btn_next_pic_nor"));
            _TH.SetPictureBoxImage(BigPicture, ResourceSkpeeperManager.GetImage("btn_big_pic_nor"));
            _TH.SetPictureBoxImage(SmallPicture, ResourceSkpeeperManager.GetImage("btn_small_pic_nor"));
            _TH.SetPictureBoxImage(DownLoadPicture, ResourceSkpeeperManager.GetImage("btn_download_pic_nor"));
            _TH.SetPictureBoxImage(ClosePicture, ResourceSkpeeperManager.GetImage("btn_close_pic_nor"));

            // The wheel handler is attached in code; FormClosing detaches it again.
            MainPicture.MouseWheel += new MouseEventHandler(MainPicture_MouseWheel);//绑定图片滚轮事件

            // LoadMainPicture sizes and centres the form first. The clipping regions set below
            // depend only on each control's own size.
            LoadMainPicture();//加载图片
            // The arrow buttons are clipped to the ellipse inscribed in their 64 by 64 client
            // area, which makes them round.
            _TH.SetControlRegion(PrePicture, GetPse(PrePicture));
            _TH.SetControlRegion(NextPicture, GetPse(NextPicture));
            // The toolbar and the close button get rounded-rectangle regions from
            // RoundRectOperation, with corner values 10 and 6.
            _TH.SetControlRegion(BottomPanel, Logic.Customontrol.RoundRectOperation.DrawRoundRect(BottomPanel.Width, BottomPanel.Height, 10));
            _TH.SetControlRegion(ClosePicture, Logic.Customontrol.RoundRectOperation.DrawRoundRect(ClosePicture.Width, ClosePicture.Height, 6));
        }

        /// <summary>
        /// 样式
        /// </summary>
        private void InitializeStyles()
        {
            // Sets all painting flags in one call and makes the form non-selectable. UpdateStyles
            // applies the change to the window that already exists.
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.ResizeRedraw |
                          ControlStyles.SupportsTransparentBackColor |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.UpdateStyles();
        }

        /// <summary>
        /// 鼠标按钮拦截事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HooKHelper_OnMouseActivity(object sender, MouseEventArgs e)
        {
            // The form's display rectangle is converted to screen coordinates so that it can be
            // compared with the event's e.X and e.Y.
            Rectangle rec = this.RectangleToScreen(this.DisplayRectangle);
            if (!FormHelper.ISContains(rec, e.X, e.Y))//鼠标不在窗体区域内
            {
                NextPicture.Hide();//下一张图片按钮隐藏
                PrePicture.Hide();//上一张图片按钮隐藏
                ClosePicture.Hide();//关闭按钮隐藏
                BottomPanel.Hide();//底部操作按钮隐藏
            }
            else
            {
                // With the pointer inside the form, the arrows follow the same end-of-list rules
                // as Load and the click handlers, and the close button and toolbar come back.
                if (index == 0)//第一个，则隐藏上一张图片按钮
                {
                    PrePicture.Hide();
                }
                else
                {
                    PrePicture.Show();
                }
                if (index == picUrlList.Count - 1)//最后一个，则隐藏下一张图片按钮
                {
                    NextPicture.Hide();
                }
                else
                {
                    NextPicture.Show();
                }
                ClosePicture.Show();
                BottomPanel.Show();
            }
        }
        /// <summary>
        /// 加载指定的某张图片
        /// </summary>
        void LoadMainPicture()
        {
            if (bitmap != null)//每次加载图片前先释放以前的图片以免图片锁定
            {
                bitmap.Dispose();
            }
            try
            {
                bitmap = new Bitmap(picUrlList[index]);//获取图片
            }
            catch
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();
                }
                // If the file cannot be opened or decoded, the list entry itself is overwritten
                // with the placeholder path. Saving then copies the placeholder, and revisiting
                // this index does not retry the original file.
                picUrlList[index] = Config.BaseDirectory + "photo\\pic_none_pic.png";
                // This load has no catch, so an exception from the placeholder file propagates out
                // of the calling handler.
                bitmap = new Bitmap(picUrlList[index]);//获取图片
            }
            // The space available is the working area of the screen holding the form, with 50
            // pixels of height held back. Example: a 1920 by 1040 working area allows at most 1920
            // by 990.
            Rectangle rec = Screen.GetWorkingArea(this);
            int screenWidth = rec.Width;
            int screenHeight = rec.Height - 50;
            MainPicture.Image = bitmap;

            // Each oversized dimension is clamped to the available area and the image is fitted
            // with Zoom. The letterboxed image rectangle then becomes the final box size, so no
            // empty bars remain. Example: 3000x1500 in 1920x990 clamps the box to 1920x990, Zoom
            // scales the image by 0.64 to 1920x960, and the box ends at 1920x960.
            if (bitmap.Height > screenHeight || bitmap.Width > screenWidth)
            {
                MainPicture.Height = (bitmap.Height > screenHeight) ? screenHeight : bitmap.Height;
                MainPicture.Width = (bitmap.Width > screenWidth) ? screenWidth : bitmap.Width;
                MainPicture.SizeMode = PictureBoxSizeMode.Zoom;
                // ImageRectangle is a non-public PictureBox property read through reflection. It
                // gives the area the image covers inside the box under the current SizeMode and
                // box size.
                PropertyInfo imgRectInfo = MainPicture.GetType().GetProperty("ImageRectangle",
                    BindingFlags.Instance |
                    BindingFlags.NonPublic);
                Rectangle recta = (Rectangle)imgRectInfo.GetValue(MainPicture, null);
                SetWidthHeight(recta.Width, recta.Height);
            }
            else
            {
                // Images that fit are shown at their natural size. With StretchImage the zoom
                // handlers scale the picture simply by resizing the box.
                MainPicture.SizeMode = PictureBoxSizeMode.StretchImage;
                SetWidthHeight(bitmap.Width, bitmap.Height);
            }
            // Centring runs last because every position it computes depends on the form size just
            // chosen.
            SetControlCenter();
        }

        /// <summary>
        /// 将窗体里的控件位置居中
        /// </summary>
        private void SetControlCenter()
        {
            // All positions are relative to the current form size. The arrows sit 10 pixels in
            // from the sides, the toolbar is flush with the bottom and the close button is 2
            // pixels from the top-right corner.
            MainPicture.Location = new Point((this.Width - MainPicture.Width) / 2, (this.Height - MainPicture.Height) / 2);//让图居中
            //半透明按钮居中
            NextPicture.Location = new Point(this.Width - NextPicture.Width - 10, (this.Height - NextPicture.Height) / 2);//右边按钮
            PrePicture.Location = new Point(10, (this.Height - PrePicture.Height) / 2);//左边按钮
            BottomPanel.Location = new Point((this.Width - BottomPanel.Width) / 2, this.Height - BottomPanel.Height);//底部控件居中
            ClosePicture.Location = new Point(this.Width - ClosePicture.Width - 2, 2);
            // Finally the whole form is moved to the middle of the screen.
            SetMid(this);
        }

        /// <summary>
        /// 设置窗体大小
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void SetWidthHeight(int width, int height)
        {
            // The form never goes below 600 in either dimension, while the picture box keeps the
            // image size, so small pictures sit centred on a larger backdrop. Example: a 300 by
            // 800 image gives an 800-high form and box, a 600-wide form and a 300-wide box.
            if (height > 600)
            {
                this.MainPicture.Height = height;
                this.Height = height;
            }
            else
            {
                this.Height = 600;
                this.MainPicture.Height = height;
            }

            if (width > 600)
            {
                this.MainPicture.Width = width;
                this.Width = width;
            }
            else
            {
                this.Width = 600;
                this.MainPicture.Width = width;
            }
        }

        /// <summary>
        /// 居中
        /// </summary>
        /// <param name="form"></param>
        private void SetMid(Form form)
        {
            // Uses the full bounds of the form's screen, not the working area used for sizing, and
            // changes only Location. Example: on a 1920 by 1080 screen a 600 by 600 form goes to
            // (660, 240).
            form.SetBounds
                 (Screen.GetBounds(form).Width / 2 - form.Width / 2,//居中显示
                  Screen.GetBounds(form).Height / 2 - form.Height / 2,
                  form.Width, form.Height, BoundsSpecified.Location);
        }

        /// <summary>
        /// 关闭按钮鼠标进来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClosePicture_MouseEnter(object sender, EventArgs e)
        {
            // The close button shows the hover image on both enter and hover. The other buttons
            // show a _pre image on enter and switch to _hov when MouseHover fires after the
            // pointer rests.
            _TH.SetPictureBoxImage(ClosePicture, ResourceSkpeeperManager.GetImage("btn_close_pic_hov"));
        }

        /// <summary>
        /// 预览上一张图片鼠标离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrePicture_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(PrePicture, ResourceSkpeeperManager.GetImage("btn_last_pic_nor"));
            // GetPse builds a fresh Region from the current client rectangle, and the region is
            // reapplied with each skin change.
            _TH.SetControlRegion(PrePicture, GetPse(PrePicture));
        }

        /// <summary>
        /// 预览上一张图片滑上事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrePicture_MouseHover(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(PrePicture, ResourceSkpeeperManager.GetImage("btn_last_pic_hov"));
            _TH.SetControlRegion(PrePicture, GetPse(PrePicture));
        }

        /// <summary>
        /// 预览上一张图片按钮鼠标进入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrePicture_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(PrePicture, ResourceSkpeeperManager.GetImage("btn_last_pic_pre"));
            _TH.SetControlRegion(PrePicture, GetPse(PrePicture));
        }

        /// <summary>
        /// 预览下一张图片进入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextPicture_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(NextPicture, ResourceSkpeeperManager.GetImage("btn_next_pic_pre"));
            _TH.SetControlRegion(NextPicture, GetPse(NextPicture));
        }

        /// <summary>
        /// 预览下一张图片滑上事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextPicture_MouseHover(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(NextPicture, ResourceSkpeeperManager.GetImage("btn_next_pic_hov")); 
            _TH.SetControlRegion(NextPicture, GetPse(NextPicture));
        }

        /// <summary>
        /// 预览下一张图片离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextPicture_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(NextPicture, ResourceSkpeeperManager.GetImage("btn_next_pic_nor"));
            _TH.SetControlRegion(NextPicture, GetPse(NextPicture));
        }

        /// <summary>
        /// 关闭按钮鼠标滑过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClosePicture_MouseHover(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(ClosePicture, ResourceSkpeeperManager.GetImage("btn_close_pic_hov"));
        }

        /// <summary>
        /// 关闭按钮鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClosePicture_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(ClosePicture, ResourceSkpeeperManager.GetImage("btn_close_pic_nor"));
        }

        /// <summary>
        /// 窗体背景绘图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserPhoto_Paint(object sender, PaintEventArgs e)
        {
            // The background resource is drawn over the whole client rectangle, so it scales to
            // whatever size SetWidthHeight gave the form.
            e.Graphics.DrawImage(ResourceSkpeeperManager.GetImage("PhotoBg"), this.ClientRectangle);
        }

        /// <summary>
        /// 上一张按钮绘图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrePicture_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;//解决半透明问题
        }

        /// <summary>
        /// 鼠标进入大图显示按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BigPicture_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(BigPicture, ResourceSkpeeperManager.GetImage("btn_big_pic_pre"));
        }

        /// <summary>
        /// 鼠标滑过大图显示按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BigPicture_MouseHover(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(BigPicture, ResourceSkpeeperManager.GetImage("btn_big_pic_hov"));          
        }

        /// <summary>
        /// 大图显示按钮鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BigPicture_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(BigPicture, ResourceSkpeeperManager.GetImage("btn_big_pic_nor"));  
        }

        /// <summary>
        /// 鼠标进入小图显示按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmallPicture_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(SmallPicture, ResourceSkpeeperManager.GetImage("btn_small_pic_pre"));  
        }

        /// <summary>
        /// 鼠标滑过小图显示按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmallPicture_MouseHover(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(SmallPicture, ResourceSkpeeperManager.GetImage("btn_small_pic_hov"));  
        }

        /// <summary>
        /// 小显示按钮鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmallPicture_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(SmallPicture, ResourceSkpeeperManager.GetImage("btn_small_pic_nor"));  
        }

        /// <summary>
        /// 鼠标进入旋转图片按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RotatePicture_MouseEnter(object sender, EventArgs e)
        {
       
        }

        /// <summary>
        /// 鼠标划过旋转图片按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RotatePicture_MouseHover(object sender, EventArgs e)
        {
     
        }

        /// <summary>
        /// 旋转图片按钮鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RotatePicture_MouseLeave(object sender, EventArgs e)
        {
     
        }

        /// <summary>
        /// 鼠标进入下载图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownLoadPicture_MouseEnter(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(DownLoadPicture, ResourceSkpeeperManager.GetImage("btn_download_pic_pre"));  
        }

        /// <summary>
        /// 鼠标划过下载图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownLoadPicture_MouseHover(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(DownLoadPicture, ResourceSkpeeperManager.GetImage("btn_download_pic_hov"));  
        }

        /// <summary>
        /// 下载图片鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownLoadPicture_MouseLeave(object sender, EventArgs e)
        {
            _TH.SetPictureBoxImage(DownLoadPicture, ResourceSkpeeperManager.GetImage("btn_download_pic_nor"));  
        }

        /// <summary>
        /// 绘制图片圆形区域
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        private Region GetPse(PictureBox picture)
        {
            // For the 64 by 64 arrow buttons this region is a 64-pixel circle. Each call returns a
            // new Region object.
            GraphicsPath graphics = new GraphicsPath();
            graphics.AddEllipse(picture.ClientRectangle);
            graphics.CloseFigure();
            Region region = new Region(graphics);
            graphics.Dispose();
            return region;
        }

        /// <summary>
        /// 放大图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BigPicture_Click(object sender, EventArgs e)
        {
            // Dividing by zoomStep enlarges the box: a width of 1000 becomes 1053 after rounding.
            // Re-centring in the form discards any drag offset.
            MainPicture.Width = Convert.ToInt32(MainPicture.Width / zoomStep);
            MainPicture.Height = Convert.ToInt32(MainPicture.Height / zoomStep);
            MainPicture.Location = new Point((this.Width - MainPicture.Width) / 2, (this.Height - MainPicture.Height) / 2);
        }

        /// <summary>
        /// 缩小图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmallPicture_Click(object sender, EventArgs e)
        {
            // Multiplying by zoomStep shrinks the box by 5 percent per click, so 1000 becomes 950.
            // The box is then re-centred like the zoom-in case.
            MainPicture.Width = Convert.ToInt32(MainPicture.Width * zoomStep);
            MainPicture.Height = Convert.ToInt32(MainPicture.Height * zoomStep);
            MainPicture.Location = new Point((this.Width - MainPicture.Width) / 2, (this.Height - MainPicture.Height) / 2);  
        }

        /// <summary>
        /// 鼠标点击旋转图片按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RotatePicture_Click(object sender, EventArgs e)
        {
            // The rotation changes the shared bitmap object in place. Reassigning Image makes the
            // box pick up the new pixels, while the box size stays as it was.
            bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);//旋转图片,不太好用
            MainPicture.Image = bitmap;
        }

        /// <summary>
        /// 鼠标点击下载图片按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownLoadPicture_Click(object sender, EventArgs e)
        {
            // The saved file is a byte-for-byte File.Copy of the current source path, so it keeps
            // the source's format whatever extension the filter suggests. With overwrite set to
            // true, an existing target is replaced.
            SaveFileDialog _file = new SaveFileDialog();
            // The dialog opens on the desktop, and RestoreDirectory puts the process's current
            // directory back after it closes.
            _file.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            _file.RestoreDirectory = true;
            _file.Filter = "图片文件(*.jpg)|*.jpg";
            _file.FileName = "K信-" + DateTime.Now.ToString("yyyyMMddhhmmssff");
            if (_file.ShowDialog() == DialogResult.OK)
            {
                string fileName = _file.FileName;
                File.Copy(picUrlList[index], fileName, true);//复制文件
            }
        }

        /// <summary>
        /// 预览下一张图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextPicture_Click(object sender, EventArgs e)
        {
            // Moves only when a later picture exists. The previous arrow is shown because leaving
            // any index makes an earlier picture available. Example: with Count 3 and index 1 the
            // index becomes 2, the picture loads and the next arrow hides.
            if (index < picUrlList.Count - 1)
            {
                PrePicture.Show();
                index++;
                LoadMainPicture();
                if (index == picUrlList.Count - 1)
                {
                    NextPicture.Hide();
                }
            }
        }

        /// <summary>
        /// 预览上一张图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrePicture_Click(object sender, EventArgs e)
        {
            // Mirror of the next handler: it does nothing at index 0, otherwise it shows the next
            // arrow, steps back and hides the previous arrow on reaching the first picture.
            if (index < 1)
                return;
            NextPicture.Show();
            index--;
            LoadMainPicture();
            if (index == 0)
            {
                PrePicture.Hide();
            }
        }

        /// <summary>
        /// Last cursor position in screen coordinates. It is refreshed after every move, so each
        /// step applies only the movement since the previous event.
        /// </summary>
        Point mouseDownPoint = new Point();//移动鼠标按下的位置
        bool isMove = false;//用于标记是否开始移动了

         /// <summary>
        /// 图片移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainPicture_MouseMove(object sender, MouseEventArgs e)
        {
            // Focus goes to the picture box so that it receives the MouseWheel events wired in
            // Load.
            MainPicture.Focus();
            //如果鼠标左键按下
            if (isMove)
            {
                int _x; int _y;
                // The deltas use Cursor.Position in screen coordinates because e.X and e.Y are
                // relative to the box that is itself moving. Example: pressed at (500,300), now at
                // (510,295), a box at (100,80) moves to (110,75).
                int detaX = Cursor.Position.X - mouseDownPoint.X;
                int detaY = Cursor.Position.Y - mouseDownPoint.Y;
                _x = MainPicture.Location.X + detaX;
                _y = MainPicture.Location.Y + detaY;
                //当前鼠标的位置      
                this.MainPicture.Location = new Point(_x, _y);
                mouseDownPoint.X = Cursor.Position.X;
                mouseDownPoint.Y = Cursor.Position.Y;
            }
        }

        /// <summary>
        /// 图片按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainPicture_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. The start point is taken in screen coordinates
            // to match MouseMove.
            if (e.Button == MouseButtons.Left)
            {
                mouseDownPoint.X = Cursor.Position.X;
                mouseDownPoint.Y = Cursor.Position.Y;
                //控制拖动
                isMove = true;
                MainPicture.Focus();
            }
        }

        /// <summary>
        /// 图片鼠标松开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainPicture_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMove = false;
            }
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserPhoto_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both handlers are detached on closing so that neither calls into this form
            // afterwards.
            MainPicture.MouseWheel -= new MouseEventHandler(MainPicture_MouseWheel);
            HooKHelper.OnMouseActivity -= new MouseEventHandler(HooKHelper_OnMouseActivity);//取消绑定
            if (!e.Cancel && bitmap != null)
            {
                MainPicture.Image = null;
                bitmap.Dispose();
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClosePicture_Click(object sender, EventArgs e)
        {
            // Releases the displayed bitmap, and with it the file it was loaded from, before the
            // form closes.
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
            this.Close();
        }

        /// <summary>
        /// Shared by both buttons and the wheel. Multiplying shrinks by 5 percent and dividing
        /// grows by about 5.3 percent, so one step in and one step out return close to the starting
        /// size.
        /// </summary>
        float zoomStep = 0.95f;//滚轮缩放百分比

        /// <summary>
        /// 鼠标滚轮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainPicture_MouseWheel(object sender, MouseEventArgs e)
        {
            // Any positive Delta zooms in one step whatever its size, and zero or negative zooms
            // out. Re-centring afterwards also drops any drag offset.
            if (e.Delta > 0)
            {
                MainPicture.Width = Convert.ToInt32(MainPicture.Width / zoomStep);
                MainPicture.Height = Convert.ToInt32(MainPicture.Height / zoomStep);
            }
            else
            {
                MainPicture.Width = Convert.ToInt32(MainPicture.Width * zoomStep);
                MainPicture.Height = Convert.ToInt32(MainPicture.Height * zoomStep);
            }
            MainPicture.Location = new Point((this.Width - MainPicture.Width) / 2, (this.Height - MainPicture.Height) / 2); 
        }

        /// <summary>
        /// 预览下一张图片按钮绘图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextPicture_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;//解决半透明问题
        }
    }
}
