/*
 * Stand-in for the user32 calls of the updater's window drag (ReleaseCapture, SendMessage), which
 * Mono does not have: forwards to the user32 stand-in of the client (stubs/Win32).
 */
using System;

namespace Valnetor.PCsKeeper.Update.Logic.Win32
{
    public static class Win32API
    {
        public static bool ReleaseCapture() => Valnetor.PCsKeeper.Logic.Win32.Win32API.ReleaseCapture();

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam) =>
            Valnetor.PCsKeeper.Logic.Win32.Win32API.SendMessage(hWnd, msg, wParam, lParam);
    }
}
