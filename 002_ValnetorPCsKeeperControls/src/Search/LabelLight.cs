/*
 * Draws a one-line label in which every case-insensitive occurrence of Keyword is painted with
 * KeyColor and KeyFont, and the rest of ShowText with TextColor and TextFont. Each property setter
 * only stores its value and invalidates the control. On every paint, OnPaint clears the shared
 * data list and lets SplitText refill it recursively with plain and keyword pieces in reading
 * order. It then draws those pieces left to right, aligned to the bottom edge. Painting is hooked
 * up only when Load fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls.Search
{
    public partial class LabelLight : UserControl
    {
        private string _showText;
        private string _keyword = string.Empty;
        /// <summary>
        /// Stays null by default, and null makes OnPaint skip the background fill.
        /// </summary>
        private SolidBrush _controlBackColor = null;
        private Font _textFont = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel);
        private Font _keyfont = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel);
        private SolidBrush _textlColor = new SolidBrush(Color.Black);
        private SolidBrush _keyColor = new SolidBrush(Color.FromArgb(1, 156, 0));
        /// <summary>
        /// Pieces of ShowText in left-to-right order, plain and keyword mixed. SplitText fills this
        /// list and OnPaint reads it, and it is rebuilt from empty on each paint.
        /// </summary>
        List<string> data = new List<string>();


        /// <summary>
        /// 展示文字
        /// </summary>
        public string ShowText
        {
            get { return _showText; }
            set
            {
                // The split into pieces is not done here but on the next paint that Invalidate
                // causes.
                _showText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword
        {
            get { return _keyword; }
            set
            {
                _keyword = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 文字字体
        /// </summary>
        public Font TextFont
        {
            get { return _textFont; }
            set
            {
                _textFont = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 关键文字字体
        /// </summary>
        public Font KeyFont
        {
            get { return _keyfont; }
            set
            {
                _keyfont = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 文字颜色
        /// </summary>
        public SolidBrush TextColor
        {
            get { return _textlColor; }
            set
            {
                _textlColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 关键高亮颜色
        /// </summary>
        public SolidBrush KeyColor
        {
            get { return _keyColor; }
            set
            {
                _keyColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 背景颜色
        /// </summary>
        public SolidBrush ControlBackColor
        {
            get { return _controlBackColor; }
            set
            {
                _controlBackColor = value;
                this.Invalidate();
            }
        }


        public LabelLight()
        {
            InitializeComponent();
        }

        private void LabelLight_Load(object sender, EventArgs e)
        {
            // The custom drawing is attached only when Load fires, so nothing of ShowText is drawn
            // before then.
            this.Paint += OnPaint;
        }


        /// <summary>
        /// 分离字符串
        /// </summary>
        /// <param name="txt"></param>
        private void SplitText(string txt)
        {
            // SplitText recurses: each call appends the pieces of txt in order, so the left part
            // is split before the keyword is added and the right part after it. Empty parts are
            // dropped and never reach data; whitespace-only parts are kept.
            if (string.IsNullOrEmpty(txt)) return;
            // An exact, case-sensitive match of the whole text is kept as one keyword piece.
            if (txt.Equals(this.Keyword))
            {
                data.Add(txt);
            }
            else
            {
                // With no keyword nothing is appended at all, and OnPaint then draws ShowText
                // whole without reading data.
                if (this.Keyword == null || this.Keyword == string.Empty)
                {
                    return;
                }
                //获取的是第一次出现的位置；
                int keyIndex = txt.ToLower().IndexOf(this.Keyword.ToLower());
                if (keyIndex == -1)
                {
                    //没有找到关键字
                    data.Add(txt);
                }
                else
                {
                    //获取关键字结束的位置
                    int keyEnd = keyIndex + this.Keyword.Length;

                    // The search runs on lowercased copies, but pieces are cut from the original
                    // txt, so their casing is kept. For example, "abcXYdef" with Keyword "xy"
                    // gives keyIndex 3 and keyEnd 5, takes the middle branch, and data becomes
                    // "abc", "XY", "def".
                    if (keyIndex == 0)
                    {
                        //关键字是开头
                        string key = txt.Substring(keyIndex, keyEnd);
                        // Here keyIndex is 0, so keyEnd equals Keyword.Length and the substring is
                        // exactly the keyword.
                        data.Add(key);
                        // Each call cuts only the first occurrence; later ones are found when the
                        // rest is split again. For example, "xy1xy" adds "xy", then "1xy" recurses
                        // into "1" and "xy".
                        SplitText(txt.Substring(keyEnd));
                    }
                    else if (keyEnd == txt.Length)
                    {
                        //关键字是结尾
                        SplitText(txt.Substring(0, keyIndex));
                        // For example, "abcXY" with "xy" first recurses on "abc", so data reads
                        // "abc", "XY".
                        string key = txt.Substring(keyIndex, this.Keyword.Length);
                        data.Add(key);
                    }
                    else
                    {
                        //不是头和尾
                        SplitText(txt.Substring(0, keyIndex));
                        string key = txt.Substring(keyIndex, this.Keyword.Length);
                        data.Add(key);
                        SplitText(txt.Substring(keyEnd));
                    }
                }
            }
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The background is filled before the empty-text check, so a label with blank text
            // still shows ControlBackColor.
            if (ControlBackColor != null)
                g.FillRectangle(ControlBackColor, 0, 0, this.Width, this.Height);
            if (string.IsNullOrWhiteSpace(this.ShowText)) return;
            // data must be cleared because SplitText only appends; without this, pieces from
            // earlier paints would pile up.
            data.Clear(); //清空data数据
            SplitText(this.ShowText);
            //展示文字
            float startWdith = 0;
            // y is the control height minus the text height, which puts the text against the
            // bottom edge.
            float startHeight = this.Height - g.MeasureString(ShowText, TextFont).Height;

            if (string.IsNullOrWhiteSpace(Keyword))
            {
                //如果关键字为空，则正常输出文字
                g.DrawString(ShowText, TextFont, TextColor, startWdith, startHeight);
            }
            else
            {
                int keyIndex = ShowText.ToLower().IndexOf(Keyword.ToLower());
                int keyEnd = keyIndex + Keyword.Length;

                string[] showMsg = data.ToArray();
                // With a KeyFont, drawing starts at x = 0 and each piece takes its y from its own
                // font, so keyword and plain pieces in different fonts still share the bottom
                // edge.
                if (KeyFont != null)
                {
                    //x  y=this.Height 基本文字起始的坐标
                    float x = 0;
                    float y = 0;
                    for (int i = 0; i < showMsg.Length; i++)
                    {
                        // A piece counts as keyword when it matches case-insensitively, the same
                        // rule SplitText used to cut it.
                        if (showMsg[i].ToLower().Equals(this.Keyword.ToLower()))
                        {
                            //这部分是高亮文字，使用关键文字字体
                            y = this.Height - g.MeasureString(Keyword, KeyFont).Height;
                            g.DrawString(showMsg[i], KeyFont, KeyColor, x, y);
                            // Each advance takes 5 pixels off the measured width, so adjacent
                            // pieces sit closer than MeasureString's padded width would place
                            // them.
                            x += g.MeasureString(showMsg[i], KeyFont).Width - 5;
                        }
                        else
                        {
                            //这部分的文字是正常的文字
                            y = this.Height - g.MeasureString(showMsg[i], TextFont).Height;
                            g.DrawString(showMsg[i], TextFont, TextColor, x, y);
                            x += g.MeasureString(showMsg[i], TextFont).Width - 5;
                        }
                    }
                }
                else
                {
                    // Without a KeyFont, every piece uses TextFont and the shared startHeight.
                    // Drawing starts at startWdith and moves right by each piece's full measured
                    // width, with no 5-pixel adjustment.
                    for (int i = 0; i < showMsg.Length; i++)
                    {
                        if (showMsg[i].ToLower().Equals(this.Keyword.ToLower()))
                        {
                            //这部分是高亮文字
                            g.DrawString(showMsg[i], TextFont, KeyColor, startWdith, startHeight);
                        }
                        else
                        {
                            //这部分的文字是正常的文字
                            g.DrawString(showMsg[i], TextFont, TextColor, startWdith, startHeight);
                        }
                        startWdith += g.MeasureString(showMsg[i], TextFont).Width;
                    }
                }
            }
        }
    }
}
