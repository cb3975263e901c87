/*
 * The screenshot hotkey outside a chat: captures through the main window's capture tool
 * (Main_Load.OpenScreenshotWindow) and puts the picture on the clipboard.
 */
using System.Drawing;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Logic.Mail;

namespace Valnetor.PCsKeeper.Controls
{
    public static class ScreenshotHelper
    {
        public static void Screenshot()
        {
            Image image = Main_Load.OpenScreenshotWindow(false);
            if (image != null) Clipboard.SetImage(image);
        }
    }
}
