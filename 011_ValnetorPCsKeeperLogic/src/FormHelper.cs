/*
 * Geometry helpers for forms: an edge-inclusive point-in-rectangle test and a walk up the parent
 * chain that adds up control locations.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic {
    /// <summary>
    /// 窗体助手
    /// </summary>
    public static class FormHelper {
        /// <summary>
        /// 是否包含某个矩形（点在矩形外返回false，在矩形内返回true）
        /// </summary>
        public static bool ISContains(Rectangle rcRectangle, int X, int Y) {
            bool returnValue = false;
            // Both edges count as inside: for X=10 and Width=5, every X from 10 through 15 passes,
            // one pixel more than Rectangle.Contains, which leaves out the right edge.
            if (X >= rcRectangle.X && rcRectangle.X + rcRectangle.Width >= X) {
                if (Y >= rcRectangle.Y && rcRectangle.Y + rcRectangle.Height >= Y) {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 获取控件在主窗体中的坐标
        /// </summary>
        private static Point LocationOnClient(Control cn) {
            Point p = new Point(0, 0);
            do {
                // Adds the Location of each ancestor, the top-level form included, so the total
                // also contains the form's own position.
                p.Offset(cn.Location);
                cn = cn.Parent;
            } while (cn != null);
            return p;
        }
    }
}
