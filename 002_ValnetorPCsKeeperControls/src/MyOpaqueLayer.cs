/*
 * Covers its area with a partly transparent colour fill and, optionally, a 48-pixel spinner of
 * five fading dots plus a hidden status label. Construction starts the animation at once: a
 * threading timer advances the dots and restarts them when all have faded, while a Windows Forms
 * timer keeps invalidating the spinner box so PnlImage_Paint redraws it on the UI thread. The dot
 * array, _timerCount and _isDrawing are shared between those two threads. Stop, also called by
 * Dispose, ends both timers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Drawing.Drawing2D;

namespace Valnetor.PCsKeeper.Controls
{
    [ToolboxBitmap(typeof(MyOpaqueLayer))]
    class MyOpaqueLayer : Control
    {
        /// <summary>
        /// With transparency on, OnPaint uses BackColor at alpha _alpha, so Alpha must stay within
        /// 0 to 255 or painting throws.
        /// </summary>
        private bool _transparentBG = true;
        private int _alpha = 125;
        private PictureBox pictureBox_Loading = new PictureBox();

        /// <summary>
        /// Set in ExecWorkAction's finally block, so it also becomes true when the action failed;
        /// WorkException tells the two apart.
        /// </summary>
        [System.ComponentModel.Description("工作是否完成")]
        public bool IsWorkCompleted = false;

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("圆心")]
        public PointF CircleCenter
        {
            get
            {
                return new PointF(24, 24);
            }
        }

        /// <summary>
        /// The dots circle inside the 48x48 spinner bitmap around (24,24). With the constructor's
        /// dot size of 4.8 the radius is 19.2, so the farthest dot edge reaches 24+19.2+2.4 = 45.6,
        /// still inside the bitmap.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("半径")]
        public float CircleRadius
        {
            get
            {
                return 24 - _dotSize;
            }
        }

        [System.ComponentModel.Description("工作动作")]
        private ParameterizedThreadStart _workAction = null;

        [System.ComponentModel.Description("工作动作参数")]
        private object _workActionArg = null;

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("设置\"点\"的前景色")]
        public Color Color { get; set; }

        [System.ComponentModel.Description("点数组")]
        private readonly LoadingDot[] _dots = new LoadingDot[5];

        [System.ComponentModel.Description("UITimer")]
        private readonly System.Windows.Forms.Timer _tmrGraphics;

        [System.ComponentModel.Description("ThreadingTimer")]
        private System.Threading.Timer _tmrAction;

        [System.ComponentModel.Description("工作异常")]
        public Exception WorkException { get; private set; }

        [System.ComponentModel.Description("点大小")]
        private float _dotSize;

        [System.ComponentModel.Description("是否绘制：用于状态重置时挂起与恢复绘图")]
        private bool _isDrawing = true;

        [System.ComponentModel.Description("是否活动")]
        private bool _isActived;

        [System.ComponentModel.Description("Timer计数：用于延迟启动每个点 ")]
        private int _timerCount;

        [System.ComponentModel.Description("动作间隔(Timer)")]
        private const int ActionInterval = 30;

        [System.ComponentModel.Description("计数基数：用于计算每个点启动延迟：index * timerCountRadix")]
        private const int TimerCountRadix = 45;

        public void SetWorkAction(ParameterizedThreadStart workAction, object arg)
        {
            _workAction = workAction;
            _workActionArg = arg;
        }

        /// <summary>
        /// Runs the stored action on a task and blocks the calling thread until it ends.
        /// Task.WaitAll wraps any thrown exception, including the one from a null action, in an
        /// AggregateException, which is what WorkException receives.
        /// </summary>
        private void ExecWorkAction()
        {
            try
            {
                var task = new System.Threading.Tasks.Task((arg) => _workAction(arg), _workActionArg);
                task.Start();
                System.Threading.Tasks.Task.WaitAll(task);
            }
            catch (Exception ex)
            {
                WorkException = ex;
            }
            finally
            {
                IsWorkCompleted = true;
            }
        }

        /// <summary>
        /// 检查是否所有的点方位都为0：都为0则重置动作
        /// </summary>
        private bool CheckToReset()
        {
            return _dots.Count(d => d.Opacity > 0) == 0;
        }

        /// <summary>
        /// 在圆上创建点数组（相位匀称）
        /// </summary>
        private void CreateLoadingDots()
        {
            for (var i = 0; i < _dots.Length; i++)
                _dots[i] = new LoadingDot(CircleCenter, CircleRadius);
        }

        /// <summary>
        /// 启动动作
        /// </summary>
        public void Start()
        {
            // Rebuilds the dots from the current CircleRadius and resets them and the stagger
            // count before either timer runs.
            CreateLoadingDots();

            _timerCount = 0;
            foreach (var dot in _dots)
            {
                dot.Reset();
            }
            _tmrGraphics.Start();
            // One-shot timer that re-arms itself with Change(30, -1) at the end of each callback,
            // so callbacks never overlap. _timerCount grows once per dot checked, five per tick:
            // on tick 1 it runs 0 to 4 and no dot starts, on tick 2 dot 0 starts (5 > 0), dot 1
            // needs more than 45 and starts on tick 10, and dot 4 needs more than 180 and starts
            // on tick 37.
            _tmrAction = new System.Threading.Timer((state) =>
            {
                for (var i = 0; i < _dots.Length; i++)
                {
                    if (_timerCount++ > i * TimerCountRadix)
                    {
                        _dots[i].LoadingDotAction();
                    }
                }
                if (CheckToReset())
                {
                    // _isDrawing is cleared during the reset so a paint on the UI thread skips a
                    // half-reset set; afterwards every dot waits out its delay again from count
                    // zero.
                    _isDrawing = false;
                    _timerCount = 0;
                    foreach (var dot in _dots)
                    {
                        dot.Reset();
                    }
                    _isDrawing = true;
                }
                try
                {
                    _tmrAction.Change(ActionInterval, -1);
                }
                catch (ObjectDisposedException)
                {
                }
            }, null, ActionInterval, -1);
            _isActived = true;
        }

        /// <summary>
        /// 停止动作
        /// </summary>
        public void Stop()
        {
            _tmrGraphics.Stop();
            _tmrAction.Dispose();
            _isActived = false;
        }

        /// <summary>
        /// Each dot becomes a circle of _dotSize centred on its location: a dot at (24, 4.8) with
        /// size 4.8 fills the square from (21.6, 2.4) to (26.4, 7.2). Opacity is the alpha, so it
        /// must stay within 0 to 255. Dots go to an off-screen 48x48 bitmap that is then drawn in
        /// one step.
        /// </summary>
        private void PnlImage_Paint(object sender, PaintEventArgs e)
        {
            if (_isActived && _isDrawing)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

                using (var backLoader = new Bitmap(48, 48))
                {
                    using (Graphics g = Graphics.FromImage(backLoader))
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        foreach (var dot in _dots)
                        {
                            RectangleF rectangle = new RectangleF(
                                new PointF(
                                    dot.Location.X - _dotSize / 2,
                                    dot.Location.Y - _dotSize / 2),
                                new SizeF(_dotSize, _dotSize));
                            using (var dotBrush = new SolidBrush(Color.FromArgb(dot.Opacity, Color)))
                            {
                                g.FillEllipse(dotBrush, rectangle);
                            }
                        }
                    }
                    e.Graphics.DrawImage(backLoader, new PointF(0, 0));
                }
            }
            base.OnPaint(e);
        }

        private void PnlImage_Resize(object sender, EventArgs e)
        {
            _dotSize = 4;
            OnResize(e);
        }





        internal MyOpaqueLayer() : this(125, true)
        {
        }


        /// <summary>
        /// Both constructors end in Start, so the timers run from creation until Stop or Dispose.
        /// The Opaque style stops the framework painting a background, leaving OnPaint to fill the
        /// whole area.
        /// </summary>
        internal MyOpaqueLayer(int Alpha = 125, bool showLoadingImage = true)
        {
            this.BackColor = Color.FromArgb(221, 221, 221);
            // Only invalidates the spinner box; the actual redraw happens later in PnlImage_Paint
            // on the UI thread.
            _tmrGraphics = new System.Windows.Forms.Timer { Interval = 1 };
            _tmrGraphics.Tick += (sender, e) => pictureBox_Loading.Invalidate(false);
            _dotSize = 4.8f;


            Color = Color.FromArgb(26, 173, 25);
            SetStyle(System.Windows.Forms.ControlStyles.Opaque, true);
            CreateControl();
            _alpha = Alpha;

            if (showLoadingImage)
            {
                pictureBox_Loading.Paint += new System.Windows.Forms.PaintEventHandler(this.PnlImage_Paint);

                pictureBox_Loading.BackColor = System.Drawing.Color.Transparent;
                pictureBox_Loading.Name = "pictureBox_Loading";
                pictureBox_Loading.Size = new System.Drawing.Size(48, 48);
                pictureBox_Loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                // Centres the spinner on the layer, shifted 25 pixels up so the tips label can sit
                // below it.
                Point Location = new Point(this.Location.X + (this.Width - pictureBox_Loading.Width) / 2, this.Location.Y + (this.Height - pictureBox_Loading.Height) / 2 - 25);
                pictureBox_Loading.Location = Location;
                pictureBox_Loading.Margin = new System.Windows.Forms.Padding(0);
                pictureBox_Loading.Anchor = AnchorStyles.None;
                pictureBox_Loading.Parent = this;
                pictureBox_Loading.Refresh();

                this.Controls.Add(pictureBox_Loading);

                // SetTipsText finds this label and the spinner by their Name values among the
                // layer's children, so renaming either breaks the lookup.
                Label tipsLabel = new Label();
                tipsLabel.Visible = false;
                tipsLabel.Font = new Font("微软雅黑", 14.0f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
                tipsLabel.ForeColor = Color.FromArgb(30, 30, 30);
                tipsLabel.Margin = new System.Windows.Forms.Padding(0);
                tipsLabel.BackColor = System.Drawing.Color.Transparent;
                tipsLabel.Parent = pictureBox_Loading;
                tipsLabel.AutoSize = true;

                tipsLabel.Name = "tipsLabel";
                this.Controls.Add(tipsLabel);
            }
            Start();
        }

        /// <summary>
        /// When no matching children exist, as with a layer built without the loading image, the
        /// new placeholder controls are used and the text goes to a label that is not on screen.
        /// </summary>
        internal void SetTipsText(string strText, Size size)
        {
            PictureBox pictureBox_Loading = new PictureBox();
            Label tipsLabel = new Label();
            Label label = tipsLabel;
            foreach (Control current in this.Controls)
            {
                if (current.Name == "pictureBox_Loading") {
                    pictureBox_Loading = current as PictureBox;
                    }
                if (current.Name == "tipsLabel") {
                    label = (tipsLabel = (current as Label));
                    }
            }
            if (pictureBox_Loading != null && label != null)
            {
                SetLabelLocation(pictureBox_Loading, label, strText, size);
            }
        }
        private void SetLabelLocation(PictureBox pictureBox_Loading, Label tipsLabel, string strText, Size size)
        {
            if (tipsLabel.InvokeRequired)
            {
                tipsLabel.Invoke(new Action(() =>
                {
                    tipsLabel.Refresh();
                    tipsLabel.Text = strText;
                    tipsLabel.Visible = true;
                }));
            }
            else
            {
                tipsLabel.Refresh();
                tipsLabel.Text = strText;
                tipsLabel.Visible = true;
            }
            // Text and visibility are set first so the auto-sized label has its final width. For
            // size 600x400 and a 100-pixel label: x = (600-100)/2 = 250, y = (400-48)/2+25 = 201;
            // the spinner top is at 151, so the label starts two pixels below it.
            Point Location = new Point((size.Width - tipsLabel.Width) / 2, (size.Height - pictureBox_Loading.Height) / 2 + 25);
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    tipsLabel.Location = Location;
                }));
            }
            else
            {
                tipsLabel.Location = Location;
            }
        }

        #region - 父窗体重绘包括布局 -
        protected override void Dispose(bool disposing)
        {
            Stop();
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With the default alpha of 125, the light grey fill lets roughly half of what lies
        /// beneath show through.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            Pen pen;
            SolidBrush mybrush;
            if (this._transparentBG)
            {
                var color = System.Drawing.Color.FromArgb(_alpha, BackColor);
                pen = new Pen(color, 0); //default pen color
                mybrush = new SolidBrush(color);
                //fill the color.
            }
            else
            {
                Color color = BackColor;
                pen = new Pen(color, 0); //default pen color
                mybrush = new SolidBrush(color);
                //fill the color.
            }
            base.OnPaint(e);
            float x = this.Size.Width;
            float y = this.Size.Height;
            e.Graphics.DrawRectangle(pen, 0, 0, x, y);
            e.Graphics.FillRectangle(mybrush, 0, 0, x, y);
            pen.Dispose();
            mybrush.Dispose();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cParam = base.CreateParams;
                // Adds WS_EX_TRANSPARENT, so windows beneath the layer are painted first and show
                // through its partly transparent fill.
                cParam.ExStyle = cParam.ExStyle | 0x00000020;
                return cParam;
            }
        }
        #endregion


        #region - designer category -

        /// <summary>
        /// Both setters invalidate the layer so the change shows on the next paint.
        /// </summary>
        [System.ComponentModel.Category("myOpaqueLayer")]
        [System.ComponentModel.Description("是否使用透明,默认为True")]
        internal bool TransparentBG
        {
            get { return _transparentBG; }
            set
            {
                _transparentBG = value;
                this.Invalidate();
            }
        }

        [System.ComponentModel.Category("myOpaqueLayer")]
        [System.ComponentModel.Description("设置透明度")]
        internal int Alpha
        {
            get { return _alpha; }
            set
            {
                _alpha = value;
                this.Invalidate();
            }
        }
        #endregion

        private System.ComponentModel.Container components = new System.ComponentModel.Container();
    }
}
