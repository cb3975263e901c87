/*
 * Builds rounded or cut-corner shapes with GraphicsPath, either to draw an outline or to set a
 * control's Region so the control is clipped to that shape. The overloads use their numbers
 * differently: the integer-rectangle versions treat radius as the size of the corner arc's box (a
 * diameter), the float version treats it as a true radius, and the Control and Label versions
 * inset the corners by a fraction or a pixel count. Region-setting overloads replace whatever
 * Region the control had before. Paths are built fresh on each call; Draw and the float overload
 * dispose their path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic
{
    public class RoundRectOperation
    {
        public static void Draw(Rectangle rectangle, Graphics g, int _radius)
        {
            using (Pen pen = new Pen(Color.Blue))
            // Width is reduced by 2 and height by 1 before the path is built, and the outline is
            // drawn with a one-pixel blue pen.
            using (GraphicsPath path = DrawRoundRect(rectangle.X, rectangle.Y, rectangle.Right - 2, rectangle.Bottom - 1, _radius))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// The right and bottom arcs sit at width - radius and height - radius without adding x or
        /// y, so width and height act as right and bottom coordinates here; each arc box is radius
        /// by radius.
        /// </summary>
        public static GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            // For x=0, y=0, width=98, height=49, radius=10, the four arc boxes start at (0,0),
            // (88,0), (88,39) and (0,39).
            gp.AddArc(x, y, radius, radius, 180, 90);
            gp.AddArc(width - radius, y, radius, radius, 270, 90);
            gp.AddArc(width - radius, height - radius, radius, radius, 0, 90);
            gp.AddArc(x, height - radius, radius, radius, 90, 90);
            // Closing the figure joins the four arcs with straight edges.
            gp.CloseAllFigures();

            return gp;
        }

        /// <summary>
        /// 描绘圆角矩形
        /// </summary>
        /// <param name="p">画笔</param>
        public static void DrawRoundRect(Graphics g, Pen p, float X, float Y, float width, float height, float radius)
        {
            GraphicsPath gp = new GraphicsPath();
            // Each corner arc sits in a 2·radius box; for X=0, Y=0, width=100, height=40,
            // radius=5, the top edge runs from 5 to 90 and the top-right arc box covers x 90 to
            // 100.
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
            // The path is disposed here; the pen stays owned by the caller.
            gp.Dispose();
        }

        public static void DrawRoundRect(Control sender, int cornerDivisor, double tension)
        {
            GraphicsPath oPath = new GraphicsPath();
            // Eight points are inset from each corner by Width/cornerDivisor and Height/cornerDivisor, and a closed
            // cardinal curve with the given tension smooths between them; a larger cornerDivisor gives smaller
            // corners, and cornerDivisor of 0 throws DivideByZeroException in the integer division.
            oPath.AddClosedCurve(new Point[]
                                {
                                        new Point(0, sender.Height / cornerDivisor),
                                        new Point(sender.Width / cornerDivisor, 0),
                                        new Point(sender.Width - sender.Width / cornerDivisor, 0),
                                        new Point(sender.Width, sender.Height / cornerDivisor),
                                        new Point(sender.Width, sender.Height - sender.Height / cornerDivisor),
                                        new Point(sender.Width - sender.Width / cornerDivisor, sender.Height),
                                        new Point(sender.Width / cornerDivisor, sender.Height),
                                        new Point(0, sender.Height - sender.Height / cornerDivisor),
                                }
            , (float)tension);

            sender.Region = new Region(oPath);
        }

        public static void DrawRoundRect(Label label, int intValues)
        {
            float Width = label.Width;
            float Height = label.Height;
            // An octagon whose corners are cut off in straight lines intValues pixels long along
            // each edge; for a 60×20 label and 3, the top edge runs from (3,0) to (57,0).
            PointF[] pointf = new PointF[]
            {
                new PointF(intValues, 0),
                new PointF(Width - intValues, 0),
                new PointF(Width, intValues),
                new PointF(Width, Height - intValues),
                new PointF(Width - intValues, Height),
                new PointF(intValues, Height),
                new PointF(0, Height - intValues),
                new PointF(0, intValues)
            };
            GraphicsPath v = new GraphicsPath();
            v.AddLines(pointf);
            // AddLines leaves the figure open, but the region fill joins the last point back to
            // the first.
            label.Region = new Region(v);
        }

        public static Region DrawRoundRect(int Width, int Height, int RectSite)
        {
            GraphicsPath path = new GraphicsPath();
            // The rectangle starts at -1,-1 and reaches Width,Height, so it lies one pixel outside
            // the left and top edges and the form shows no border there.
            Rectangle r = new Rectangle(-1, -1, Width + 1, Height + 1);//稍微设置的区域大一点，这样边角除就是圆角了。这样设置，窗体没有边缘
            path = GetRoundedRectPath(r, RectSite);
            Region region = new Region(path);
            return region;
        }

        private static GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // The arc box is radius by radius, so RectSite acts as the diameter of each corner.
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));//圆角大小
            GraphicsPath path = new GraphicsPath();
            // 左上角
            path.AddArc(arcRect, 185, 90);
            // 右上角
            arcRect.X = rect.Right - diameter;
            // Each arc box is moved to a corner by changing only X or Y, in the order top-left,
            // top-right, bottom-right, bottom-left, so the arcs join into one continuous outline.
            path.AddArc(arcRect, 275, 90);
            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 356, 90);
            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
