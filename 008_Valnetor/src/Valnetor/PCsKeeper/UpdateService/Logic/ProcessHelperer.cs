/*
 * Ends and relaunches the desktop program and its user-side updater from a service, starting the
 * new process inside the active console user's session rather than the service's own. StartUpdater
 * and RunUpdaterFromBase both kill the running copies by name through KillProcess and then launch
 * through Create, which borrows the console session's user token for CreateProcessAsUser.
 * LaunchCommandLineApp does the same with a duplicated token and an environment block, and sends
 * each failed step as a message box to that session through ReportStatusToSvcConsole. The static
 * constructor fills _updatingExePath before any of these methods run.
 */
namespace Valnetor.PCsKeeper.UpdateService.Logic
{
    using Cjwdev.WindowsApi;
    using Valnetor.PCsKeeper.Update.Public;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Threading;

    public class ProcessHelperer
    {
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartUpdater(bool e)
        {
            if (e)
            {
                KillUpdateProcess();
            }
            // Only a program that was started counts as started.
            if (Create(new DirectoryInfo(Config.BaseDirectory).Parent.FullName + "//Valnetor.PCsKeeper.exe"))
            {
                Config.IsStart = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void KillUpdateProcess()
        {
            // The name goes through KillProcessHelper, so it must end in a four-character
            // extension such as ".exe".
            KillProcess(WindowsService.PCsKeeper_User_ExeName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunUpdaterFromBase()
        {
            // Killing comes first because KillProcess matches by name. Run after the launch, it
            // would also end the instance just started.
            KillServiceProcess();
            // _updatingExePath is the service's own base directory, so this starts the updater that
            // sits beside the service.
            Create(Path.Combine(_updatingExePath, WindowsService.PCsKeeper_User_ExeName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void KillServiceProcess()
        {
            KillProcess("Valnetor.PCsKeeper.exe");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Create(string procName)
        {
            try
            {
                IntPtr hToken = IntPtr.Zero;
                ApiDefinitions.WTSQueryUserToken(ApiDefinitions.WTSGetActiveConsoleSessionId(), ref hToken);
                ApiDefinitions.PROCESS_INFORMATION lpProcessInformation = new ApiDefinitions.PROCESS_INFORMATION();
                ApiDefinitions.STARTUPINFO lpStartupInfo = new ApiDefinitions.STARTUPINFO();
                // The startup structure must carry its own size before the call.
                lpStartupInfo.cb = (uint) Marshal.SizeOf(lpStartupInfo);
                // Without a console user the token stays empty and the launch fails; that failure
                // is logged and returned.
                bool created = ApiDefinitions.CreateProcessAsUser(hToken, procName, string.Empty, IntPtr.Zero, IntPtr.Zero, false, 0, IntPtr.Zero, null, ref lpStartupInfo, out lpProcessInformation);
                if (lpProcessInformation.hProcess != IntPtr.Zero)
                {
                    ApiDefinitions.CloseHandle(lpProcessInformation.hProcess);
                }
                if (lpProcessInformation.hThread != IntPtr.Zero)
                {
                    ApiDefinitions.CloseHandle(lpProcessInformation.hThread);
                }
                // The token is closed only on the normal path; a throw before this line skips it.
                if (hToken != IntPtr.Zero)
                {
                    ApiDefinitions.CloseHandle(hToken);
                }
                if (!created)
                {
                    ErrorHelper.WriteLog("CreateUserError:" + procName);
                }
                return created;
            }
            catch (Exception exception)
            {
                ErrorHelper.WriteLog("CreateUserError:" + procName);
                UnhandledExceptionEventArgs e = new UnhandledExceptionEventArgs(exception, false);
                ErrorHelper.CurrentDomain_UnhandledException(null, e);
                return false;
            }
        }

        [DllImport("CoreDll.Dll", SetLastError=true)]
        private static extern int CreateProcess(string lpszImageName, string lpszCmdLine, IntPtr lpsaProcess, IntPtr lpsaThread, int fdwInherit, int fdwCreate, IntPtr lpvEnvironment, IntPtr lpszCurDir, IntPtr lpsiStartInfo, ProcessInfo lpProcessInfo);
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void KillProcess(string procName)
        {
            Process[] processes = Process.GetProcesses();
            procName = KillProcessHelper(procName);
            for (int i = 0; i < processes.Length; i++)
            {
                // Mono reads a name only when asked and throws for a process that has ended since
                // GetProcesses (Windows keeps the names of that moment): such a process is skipped.
                try
                {
                    if (processes[i].ProcessName.ToLower() == procName)
                    {
                        processes[i].Kill();
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string KillProcessHelper(string fn)
        {
            // Process.ProcessName has no extension, so the last four characters are cut:
            // "Valnetor.PCsKeeper.exe" becomes "valnetor.pcskeeper". A name shorter than four
            // characters throws ArgumentOutOfRangeException.
            return fn.Substring(0, fn.Length - 4).ToLower();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LaunchCommandLineApp(string strCommand, string strParams)
        {
            IntPtr userTokenHandle = WindowsIdentity.GetCurrent().Token;
            IntPtr duplicateTokenHandle = IntPtr.Zero;
            ProcessInformation info = new ProcessInformation();
            SecurityAttributes structure = new SecurityAttributes();
            structure.Length = Marshal.SizeOf(structure);
            StartupInfo lpStartupInfo = new StartupInfo();
            lpStartupInfo.Size = Marshal.SizeOf(lpStartupInfo);
            if (!WTSQueryUserToken(WTSGetActiveConsoleSessionId(), out userTokenHandle))
            {
                ReportStatusToSvcConsole("CreateProcess: Couldn't get User Token", "Valnetor.PCsKeeper.exe");
            }
            if (!DuplicateTokenEx(userTokenHandle, 0x10000000, ref structure, 1, 1, ref duplicateTokenHandle))
            {
                ReportStatusToSvcConsole("CreateProcess: Couldn't get Duplicate Token", "Valnetor.PCsKeeper.exe");
            }
            IntPtr zero = IntPtr.Zero;
            if (!CreateEnvironmentBlock(out zero, duplicateTokenHandle, false))
            {
                ReportStatusToSvcConsole("CreateProcess: Couldn't get Environment Block", "Valnetor.PCsKeeper.exe");
            }
            if (!CreateProcessAsUser(duplicateTokenHandle, strCommand, string.Empty, ref structure, ref structure, false, 0, IntPtr.Zero, strParams, ref lpStartupInfo, ref info))
            {
                int lastWin32Error = Marshal.GetLastWin32Error();
                ReportStatusToSvcConsole(string.Format("CreateProcessAsUser: CreateProcess failed to create process [{0}]", lastWin32Error), "Valnetor.PCsKeeper.exe");
            }
            // The process and thread handles are closed only when CreateProcessAsUser filled them
            // in; the new process keeps running on its own.
            if (info.ProcessHandle != IntPtr.Zero)
            {
                CloseHandle(info.ProcessHandle);
            }
            if (info.ThreadHandle != IntPtr.Zero)
            {
                CloseHandle(info.ThreadHandle);
            }
            if (duplicateTokenHandle != IntPtr.Zero)
            {
                CloseHandle(duplicateTokenHandle);
            }
        }
        [DllImport("kernel32.dll", SetLastError=true)]
        private static extern int WTSGetActiveConsoleSessionId();
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReportStatusToSvcConsole(string StatusMsg, string ServiceName)
        {
            int num;
            WTSSendMessage(WTS_CURRENT_SERVER_HANDLE, WTSGetActiveConsoleSessionId(), ServiceName, ServiceName.Length, StatusMsg, StatusMsg.Length, 0, 0, out num, false);
        }

        [DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        private static extern bool CloseHandle(IntPtr hObject);
        /// <summary>
        /// CharSet.Ansi matches the LPStr fields of StartupInfo.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError=true, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern bool CreateProcessAsUser(IntPtr hToken, string lpApplicationName, string lpCommandLine, ref SecurityAttributes lpProcessAttributes, ref SecurityAttributes lpThreadAttributes, bool bInheritHandles, int dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory, ref StartupInfo lpStartupInfo, ref ProcessInformation lpProcessInformation);
        [DllImport("advapi32.dll", SetLastError=true)]
        private static extern bool DuplicateTokenEx(IntPtr hExistingToken, int dwDesiredAccess, ref SecurityAttributes lpTokenAttributes, int ImpersonationLevel, int dwTokenType, ref IntPtr phNewToken);
        [DllImport("wtsapi32.dll", SetLastError=true)]
        private static extern bool WTSQueryUserToken(int SessionId, out IntPtr hToken);
        [DllImport("userenv.dll", SetLastError=true)]
        private static extern bool CreateEnvironmentBlock(out IntPtr lpEnvironment, IntPtr hToken, bool bInherit);
        [DllImport("wtsapi32.dll", SetLastError=true)]
        private static extern bool WTSSendMessage(IntPtr hServer, int SessionId, string pTitle, int TitleLength, string pMessage, int MessageLength, int Style, int Timeout, out int pResponse, bool bWait);
        /// <summary>
        /// Set once in the static constructor to the AppDomain base directory; RunUpdaterFromBase
        /// reads it.
        /// </summary>
        private static string _updatingExePath;
        /// <summary>
        /// Zero denotes the local server to the WTS functions.
        /// </summary>
        private static IntPtr WTS_CURRENT_SERVER_HANDLE;

        static ProcessHelperer()
        {
            _updatingExePath = AppDomain.CurrentDomain.BaseDirectory;
            WTS_CURRENT_SERVER_HANDLE = IntPtr.Zero;
        }

        /// <summary>
        /// Holds handles as int and is used only by the CreateProcess import above.
        /// </summary>
        public class ProcessInfo
        {
            public int hProcess;
            public int hThread;
            public int ProcessID;
            public int ThreadID;
        }

        private struct ProcessInformation
        {
            public IntPtr ProcessHandle;
            public IntPtr ThreadHandle;
            public int ProcessId;
            public int ThreadId;
        }

        private struct SecurityAttributes
        {
            public int Length;
            public IntPtr SecurityDescriptor;
            public bool InheritHandle;
        }

        /// <summary>
        /// Marshals as the ANSI STARTUPINFO; Size must be set before the structure is passed.
        /// </summary>
        private struct StartupInfo
        {
            public int Size;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Reserved;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Desktop;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Title;
            public int X;
            public int Y;
            public int XSize;
            public int YSize;
            public int XCountChars;
            public int YCountChars;
            public int FillAttribute;
            public short ShowWindow;
            public short Reserved2Size;
            public IntPtr Reserved2;
            public IntPtr StdInput;
            public IntPtr StdOutput;
            public IntPtr StdError;
        }
    }
}
