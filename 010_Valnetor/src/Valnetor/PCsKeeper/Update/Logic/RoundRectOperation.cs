/*
 * Builds rounded or cut-corner GraphicsPath outlines and either strokes them onto a Graphics or
 * turns them into a Region, which clips a control to that shape. Draw relies on the integer path
 * builder, and the Region-returning overload relies on CreateRoundedPath; the other overloads use
 * their own paths directly.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Valnetor.PCsKeeper.Update.Logic
{
    public class RoundRectOperation
    {
        public static void Draw(Rectangle rectangle, System.Drawing.Graphics g, int _radius)
        {
            using (Pen pen = new Pen(Color.Blue))
            // Width and height are reduced by 2 and 1, and the builder treats them as right and
            // bottom coordinates, not sizes.
            using (GraphicsPath path = DrawRoundRect(rectangle.X, rectangle.Y, rectangle.Width - 2, rectangle.Height - 1, _radius))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Each arc box is radius square, so radius acts as a diameter. Example: (0,0,100,50,10)
        /// places the right arcs at x 90 and the bottom arcs at y 40.
        /// </summary>
        public static GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(x, y, radius, radius, 180, 90);
            gp.AddArc(width - radius, y, radius, radius, 270, 90);
            gp.AddArc(width - radius, height - radius, radius, radius, 0, 90);
            gp.AddArc(x, height - radius, radius, radius, 90, 90);
            gp.CloseAllFigures();
            return gp;
        }

        /// <summary>
        /// Here each arc box is radius*2 square, so radius is a true radius; edges and arcs
        /// alternate clockwise from the top. The path is disposed, the pen stays with the caller.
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
            gp.Dispose();
        }

        /// <summary>
        /// Places two points per side, inset from each corner by width or height divided by cornerDivisor
        /// (integer division), and joins them with the given tension, where 0 gives straight edges.
        /// Example: 120x60 with cornerDivisor 4 gives insets 30 and 15. A cornerDivisor of 0 throws
        /// DivideByZeroException.
        /// </summary>
        public static void DrawRoundRect(Control sender, int cornerDivisor, double tension)
        {
            System.Drawing.Drawing2D.GraphicsPath aPath = new System.Drawing.Drawing2D.GraphicsPath();

            System.Drawing.Point p1 = new System.Drawing.Point(0, sender.Height / cornerDivisor);
            System.Drawing.Point p2 = new System.Drawing.Point(sender.Width / cornerDivisor, 0);
            System.Drawing.Point p3 = new System.Drawing.Point(sender.Width - sender.Width / cornerDivisor, 0);
            System.Drawing.Point p4 = new System.Drawing.Point(sender.Width, sender.Height / cornerDivisor);
            System.Drawing.Point p5 = new System.Drawing.Point(sender.Width, sender.Height - sender.Height / cornerDivisor);
            System.Drawing.Point p6 = new System.Drawing.Point(sender.Width - sender.Width / cornerDivisor, sender.Height);
            System.Drawing.Point p7 = new System.Drawing.Point(sender.Width / cornerDivisor, sender.Height);
            System.Drawing.Point p8 = new System.Drawing.Point(0, sender.Height - sender.Height / cornerDivisor);

            System.Drawing.Point[] points = new System.Drawing.Point[] { p1, p2, p3, p4, p5, p6, p7, p8 };

            aPath.AddClosedCurve(points, (float)tension);
            sender.Region = new System.Drawing.Region(aPath);
            aPath.Dispose();
        }

        /// <summary>
        /// Builds an octagon whose corners are cut by intValues on both axes; the Region fills the
        /// open figure as if closed.
        /// </summary>
        public static void DrawRoundRect(System.Windows.Forms.Label label, int intValues)
        {
            //变量需要用到的几个简单的短变量
            float Witdh = label.Width;
            float Height = label.Height;
            System.Drawing.PointF[] PointFs ={
               new System.Drawing.PointF(intValues, 0),
               new System.Drawing.PointF(Witdh - intValues, 0),
               new System.Drawing.PointF(Witdh, intValues),
               new System.Drawing.PointF(Witdh, Height - intValues),
               new System.Drawing.PointF(Witdh - intValues, Height),
               new System.Drawing.PointF(intValues, Height),
               new System.Drawing.PointF(0, Height - intValues),
               new System.Drawing.PointF(0, intValues)  };
            //定义曲线的路径
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //将曲线按照指定的点，加入路径中去
            path.AddLines(PointFs);
            //将定义好的多边形曲线，设置成控件的区域
            label.Region = new System.Drawing.Region(path);
            path.Dispose();
        }

        /// <summary>
        /// The rectangle starts at -1,-1 and is Width+1 wide, so the region passes the left, top
        /// and right edges by one pixel, with its bottom at Height-1.
        /// </summary>
        public static Region DrawRoundRect(int Width, int Height, int RectSite)
        {
            //获取圆角路径
            using (GraphicsPath temp = CreateRoundedPath(new Rectangle(-1, -1, Width + 1, Height), RectSite))
            {
                //返回创建的区域
                return new Region(temp);
            }
        }

        /// <summary>
        /// r is the arc box size, so the corner diameter. The box moves top-left, top-right,
        /// bottom-right, bottom-left, and AddArc joins each arc to the last with a line.
        /// </summary>
        private static GraphicsPath CreateRoundedPath(Rectangle Rect, int r)
        {
            int d = r;

            System.Drawing.Rectangle arcRect = new Rectangle(Rect.Location, new Size(d, d));

            GraphicsPath path = new GraphicsPath();
            //定义从左上角开始的圆弧
            path.AddArc(arcRect, 185, 90);
            //移动到Rectangle的右侧
            arcRect.X = Rect.Right - d;
            //定义右上角的圆弧
            path.AddArc(arcRect, 275, 90);
            //移动到Rectangle的右下角
            arcRect.Y = Rect.Bottom - d;
            //定义右下角的圆弧
            path.AddArc(arcRect, 356, 90);
            //移动到Rectangle的左下角
            arcRect.X = Rect.Left;
            // Only the bottom-left box grows by 2 each way, while its Y stays at Rect.Bottom - d,
            // so that corner's arc reaches 2 pixels past the bottom.
            arcRect.Width += 2;
            arcRect.Height += 2;
            //定义左下角的圆弧
            path.AddArc(arcRect, 90, 90);
            //关闭图形
            path.CloseFigure();
            //返回之前定义好的路径
            return path;
        }
    }
}
