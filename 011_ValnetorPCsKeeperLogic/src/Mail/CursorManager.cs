/*
 * The cursors of the screenshot window (plain system cursors).
 */
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic.Mail
{
    public static class CursorManager
    {
        public static Cursor Arrow => Cursors.Arrow;
        public static Cursor Cross => Cursors.Cross;
    }
}
