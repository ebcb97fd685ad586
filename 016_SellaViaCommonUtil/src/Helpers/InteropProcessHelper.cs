/*
 * Launches a program in the active console session through the terminal services API and
 * CreateProcessAsUser, with Process.Start as fallback. CreateProcess gets the console session id,
 * asks for that session's user token, fills STARTUPINFO for the interactive desktop and starts the
 * command line. The token and the new process and thread handles are closed before returning, so
 * the caller gets nothing to wait on.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SellaVia.Common.Util.Helpers
{
    /// <summary>
    /// Starts a program in the desktop session of the logged-on user (needed when called from a Windows service).
    /// </summary>
    public static class InteropProcessHelper
    {
        /// <summary>
        /// Field order mirrors the Win32 STARTUPINFOW struct; cb must hold its marshalled size,
        /// which CreateProcess sets before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct STARTUPINFO
        {
            public int cb;
            public string lpReserved, lpDesktop, lpTitle;
            public int dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
            public short wShowWindow, cbReserved2;
            public IntPtr lpReserved2, hStdInput, hStdOutput, hStdError;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PROCESS_INFORMATION
        {
            public IntPtr hProcess, hThread;
            public int dwProcessId, dwThreadId;
        }

        [DllImport("kernel32.dll")]
        private static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSQueryUserToken(uint sessionId, out IntPtr token);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool CreateProcessAsUser(IntPtr hToken, string lpApplicationName, string lpCommandLine, IntPtr lpProcessAttributes,
            IntPtr lpThreadAttributes, bool bInheritHandles, uint dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory,
            ref STARTUPINFO lpStartupInfo, out PROCESS_INFORMATION lpProcessInformation);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        public static bool CreateProcess(string filePath, string arguments, string workDir)
        {
            IntPtr token = IntPtr.Zero;
            try
            {
                // The token query fails when the caller lacks the needed privilege or no user is
                // on the console, and control then drops to Process.Start below.
                if (WTSQueryUserToken(WTSGetActiveConsoleSessionId(), out token))
                {
                    STARTUPINFO si = new STARTUPINFO { lpDesktop = "winsta0\\default" };
                    si.cb = Marshal.SizeOf(si);
                    PROCESS_INFORMATION pi;
                    // The path is quoted so spaces in it do not split the command line; with a
                    // null application name, Windows takes the program from that first token.
                    bool ok = CreateProcessAsUser(token, null, "\"" + filePath + "\" " + arguments, IntPtr.Zero, IntPtr.Zero, false,
                        0x00000400 /* CREATE_UNICODE_ENVIRONMENT */, IntPtr.Zero, workDir, ref si, out pi);
                    if (ok)
                    {
                        CloseHandle(pi.hThread);
                        CloseHandle(pi.hProcess);
                    }
                    // A false result from CreateProcessAsUser is returned as is; only a failed
                    // token query or an exception reaches Process.Start.
                    return ok;
                }
            }
            catch (Exception) { }
            finally
            {
                if (token != IntPtr.Zero) CloseHandle(token);
            }
            // not in a service session: start it as a plain child process
            Process.Start(new ProcessStartInfo(ProcessHelper.ToLocalPath(filePath), arguments) { WorkingDirectory = ProcessHelper.ToLocalPath(workDir), UseShellExecute = false });
            // Here true only means that Process.Start did not throw.
            return true;
        }
    }
}
