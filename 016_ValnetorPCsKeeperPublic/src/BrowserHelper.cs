/*
 * Opens a web address in the user's default browser.
 */
using System.Diagnostics;

namespace Valnetor.PCsKeeper.Public
{
    public static class BrowserHelper
    {
        public static void OpenBrowserUrl(string url)
        {
            Process.Start(url);
        }
    }
}
