/*
 * Builds GraphicsPath shapes with rounded or cut corners, then either strokes them onto a Graphics
 * surface or turns them into a Region that clips a control, label or menu item to that shape.
 * Every method is static and builds its own path from the sizes passed in, so calls need no
 * particular order. The int DrawRoundRect overload supplies the path for Draw. The menu overload
 * delegates the corner arithmetic to GetRoundedRectPath.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic.Customontrol
{
    public class RoundRectOperation
    {
        /// <summary>
        /// 为Panel控件增加圆角(自适应大小）
        /// </summary>
        public static void Draw(Rectangle rectangle, Graphics g, int _radius)
        {
            using (Pen pen = new Pen(System.Drawing.Color.Blue))
            // Passing Width - 2 and Height - 1 shrinks the outline so its right and bottom edges
            // fall inside the rectangle instead of on its outer boundary.
            using (GraphicsPath path = DrawRoundRect(rectangle.X, rectangle.Y, rectangle.Width - 2, rectangle.Height - 1, _radius))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// radius is the side of each corner arc's bounding box, so the visible corner radius is
        /// half of it. The right and bottom arcs are placed at x + width - radius and y + height - radius.
        /// </summary>
        public static GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(x, y, radius, radius, 180, 90);
            gp.AddArc(x + width - radius, y, radius, radius, 270, 90);
            gp.AddArc(x + width - radius, y + height - radius, radius, radius, 0, 90);
            gp.AddArc(x, y + height - radius, radius, radius, 90, 90);
            // GraphicsPath links each arc to the next with a straight edge, and closing the figure
            // adds the final left edge back to the first arc.
            gp.CloseAllFigures();
            return gp;
        }

        /// <summary>
        /// Here radius is a true radius, so each arc box is radius * 2 wide. For example, X=0, Y=0,
        /// width=100, height=50, radius=5 gives a top line from 5 to 90 and a top-right arc box at
        /// (90,0,10,10). The path bridges each segment's end to the next one's start with a
        /// straight line.
        /// </summary>
        public static void DrawRoundRect(Graphics g, Pen p, float X, float Y, float width, float height, float radius)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            g.DrawPath(p, gp);
            // Only the path is disposed. The pen stays owned by the caller.
            gp.Dispose();
        }

        /// <summary>
        /// 让任意控件外观显示成一个任意大小多边形
        /// </summary>
        /// <param name="sender"></param>如果传送的是this(在一个逻辑层执行代码 ） 则相当于让窗口变圆角
        /// <param name="cornerDivisor"></param>与0的距离分之一
        /// <param name="tension"></param>多边形圆角大小
        public static void DrawRoundRect(Control sender, int cornerDivisor, double tension)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();//创建一个多边形对象
            // Eight points cut each corner by 1/cornerDivisor of the width and height, using integer
            // division. A 200x100 control with cornerDivisor=10 gives
            // (0,10),(20,0),(180,0),(200,10),(200,90),(180,100),(20,100),(0,90). cornerDivisor of 0 throws
            // DivideByZeroException. tension is the curve tension, and 0 yields straight segments.
            path.AddClosedCurve(new Point[]//使用给定点构成的多边形添加一条闭合的三次 Bézier 曲线
            {   //在这里指定多边形的各个点的坐标
	       new Point(0,sender.Height/cornerDivisor),
	       new Point(sender.Width/cornerDivisor,0),
	       new Point(sender.Width-sender.Width/cornerDivisor,0),
	       new Point(sender.Width,sender.Height/cornerDivisor),
	       new Point(sender.Width,sender.Height-sender.Height/cornerDivisor),
	       new Point(sender.Width-sender.Width/cornerDivisor,sender.Height),
	       new Point(sender.Width/cornerDivisor,sender.Height),
	       new Point(0,sender.Height-sender.Height/cornerDivisor),
            },
            (float)tension);
            // Replacing Region hides everything of the control that lies outside the curve,
            // including its border and any children there.
            sender.Region = new Region(path);//显示一个给定大小和面积的区域
            path.Dispose();
        }

        /// <summary>
        /// Label边框设置成圆角
        /// </summary>
        /// <param name="label">label名称</param>
        /// <param name="intValues">角度</param>
        public static void DrawRoundRect(Label label, int intValues)
        {
            float labelWidth = label.Width;
            float labelHeight = label.Height;
            PointF[] points = new PointF[]{
                   new PointF(intValues,0),
                    new PointF(labelWidth-intValues,0),
                     new PointF(labelWidth,intValues),
                      new PointF(labelWidth,labelHeight-intValues),
                       new PointF(labelWidth-intValues,labelHeight),
                        new PointF(intValues,labelHeight),
                         new PointF(0,labelHeight-intValues),
                          new PointF(0,intValues)
                        };
            GraphicsPath path = new GraphicsPath();
            // Straight lines form an octagon whose corners are cut by intValues pixels. A 100x30
            // label with intValues 5 runs
            // (5,0),(95,0),(100,5),(100,25),(95,30),(5,30),(0,25),(0,5). The Region treats the
            // open path as closed.
            path.AddLines(points);
            label.Region = new Region(path);
            path.Dispose();
        }

        /// <summary>
        /// 让菜单选项的外观显示为圆角
        /// </summary>
        /// <param name="Width">菜单选项宽度</param>
        /// <param name="Height">菜单选项高度</param>
        /// <param name="RectSite"></param>
        /// <returns></returns>
        public static Region DrawRoundRect(int Width, int Height, int RectSite)
        {
            // The rectangle starts at (-1,-1) and is one pixel wider, so the shape is shifted up
            // and left to cover the item's edge pixels.
            Rectangle rect = new Rectangle(-1, -1, Width + 1, Height);
            using (GraphicsPath mPath = GetRoundedRectPath(rect, RectSite))
            {
                return new Region(mPath);
            }
        }
        /// <summary>
        /// The arc box keeps its size radius x radius and moves corner by corner. With rect
        /// (-1,-1,101,30) and radius 8, the top-left box is at (-1,-1), then X becomes 100-8=92,
        /// then Y becomes 29-8=21, then X returns to -1.
        /// </summary>
        private static GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            //用来控制选项框的弧度
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();
            //// 左上角圆弧
            path.AddArc(arcRect, 185, 90);
            ////右上角圆弧
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 275, 90);
            //// 右下角圆弧
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 356, 90);
            //// 左下角圆弧
            arcRect.X = rect.Left;
            // Only the bottom-left arc box grows by 2 pixels, to 10x10 in the example above.
            arcRect.Width += 2;
            arcRect.Height += 2;
            path.AddArc(arcRect, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
