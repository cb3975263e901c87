/*
 * Scrolls a panel vertically to a given offset, truncating the double toward zero and setting the
 * horizontal scroll to 0.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic
{
    public class SmoothRolling
    {
        public static void Rolling(Panel panel, double intValue)
        {
            panel.AutoScrollPosition = new Point(0, (int)intValue);
        }
    }
}
