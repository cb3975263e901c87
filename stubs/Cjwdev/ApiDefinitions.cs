/*
 * Stand-in for Cjwdev.WindowsApi (not to be had): the service starts a program in the console
 * user's session through these calls. Here there is no session to borrow: the session and token
 * calls are plain, and CreateProcessAsUser starts the program plainly as the service's own user.
 */
using System;
using System.Diagnostics;

namespace Cjwdev.WindowsApi
{
    public static class ApiDefinitions
    {
        public struct STARTUPINFO
        {
            public uint cb;
        }

        public struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public uint dwProcessId;
            public uint dwThreadId;
        }

        public static uint WTSGetActiveConsoleSessionId()
        {
            return 1;
        }

        public static bool WTSQueryUserToken(uint sessionId, ref IntPtr token)
        {
            token = IntPtr.Zero;
            return true;
        }

        public static bool CreateProcessAsUser(IntPtr token, string applicationName, string commandLine, IntPtr processAttributes, IntPtr threadAttributes, bool inheritHandles, uint creationFlags, IntPtr environment, string currentDirectory, ref STARTUPINFO startupInfo, out PROCESS_INFORMATION processInformation)
        {
            var info = new ProcessStartInfo(applicationName, commandLine) { UseShellExecute = false };
            if (currentDirectory != null) info.WorkingDirectory = currentDirectory;
            processInformation = new PROCESS_INFORMATION { dwProcessId = (uint)Process.Start(info).Id };
            return true;
        }

        public static bool CloseHandle(IntPtr handle)
        {
            return true;
        }
    }
}
