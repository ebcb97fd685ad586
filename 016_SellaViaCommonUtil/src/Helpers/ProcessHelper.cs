/*
 * Starts, finds and stops external programs so the same calls also work under Mono on Unix. Every
 * lookup by name goes through GetProcessesByName, which adds mono-hosted programs found through
 * /proc, so ProcessIsRunning, StopProcess and the reset option of StartExtApp see those too. Every
 * start variant but StartOpenUrl builds its ProcessStartInfo in GetStartInfo, which turns
 * backslashes into the local separator and runs the program in its own folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SellaVia.Common.Util.Helpers
{
    public static class ProcessHelper
    {
        public static void StopProcess(string processName)
        {
            foreach (Process p in GetProcessesByName(processName))
            {
                try
                {
                    // Kill then wait up to 5000 ms per process; a process that already ended or
                    // cannot be killed throws, and the exception is swallowed so the rest are
                    // still tried.
                    p.Kill();
                    p.WaitForExit(5000);
                }
                catch (Exception) { }
            }
        }

        public static bool ProcessIsRunning(string processName)
        {
            return GetProcessesByName(processName).Count > 0;
        }

        /// <summary>
        /// Process.GetProcessesByName, plus (under Mono on Linux, where another managed program is named "mono")
        /// the processes whose command line runs processName.exe.
        /// </summary>
        private static List<Process> GetProcessesByName(string processName)
        {
            List<Process> list = Process.GetProcessesByName(processName).ToList();
            // A separator other than '/' means Windows, where the plain name lookup is enough.
            if (Path.DirectorySeparatorChar != '/') return list;
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    // cmdline holds the arguments separated by NUL bytes; for a mono-hosted
                    // program args[0] is the mono runtime and a later argument is the .exe.
                    string[] args = File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0');
                    string exe = args.Skip(1).FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
                    // Example: "mono\0/opt/app/Tool.exe\0" gives args[0] "mono" and exe
                    // "/opt/app/Tool.exe", which matches processName "tool" case-insensitively; a
                    // process already in the list is not added twice, and the catch skips
                    // processes whose cmdline cannot be read.
                    if (exe != null && Path.GetFileName(args[0]).StartsWith("mono")
                        && string.Equals(Path.GetFileNameWithoutExtension(exe.Replace('\\', '/')), processName, StringComparison.OrdinalIgnoreCase)
                        && !list.Exists(x => x.Id == p.Id)) list.Add(p);
                }
                catch (Exception) { }
            }
            return list;
        }

        /// <summary>
        /// Starts the program; with reset a running instance named processName is stopped first.
        /// </summary>
        public static Process StartExtApp(string processName, string filePath, ProcessWindowStyle windowStyle, string arguments, string verb, bool reset)
        {
            // With reset false a running instance is left alone and another one is started.
            if (reset && ProcessIsRunning(processName)) StopProcess(processName);
            ProcessStartInfo info = GetStartInfo(filePath, arguments);
            info.WindowStyle = windowStyle;
            // A verb only takes effect through the shell, so setting one turns UseShellExecute on.
            if (!string.IsNullOrEmpty(verb))
            {
                info.Verb = verb;
                info.UseShellExecute = true;
            }
            return Process.Start(info);
        }

        public static Process StartExtApp(string filePath)
        {
            return StartExtApp(filePath, "");
        }

        public static Process StartExtApp(string filePath, string arguments)
        {
            return Process.Start(GetStartInfo(filePath, arguments));
        }

        public static Process StartExtAppByMinimized(string filePath)
        {
            ProcessStartInfo info = GetStartInfo(filePath, "");
            info.WindowStyle = ProcessWindowStyle.Minimized;
            return Process.Start(info);
        }

        /// <summary>
        /// Starts an exe in its own folder without the shell.
        /// </summary>
        public static Process StartAppByExeMode(string filePath, string arguments)
        {
            ProcessStartInfo info = GetStartInfo(filePath, arguments);
            // Without the shell the file is run directly, so filePath must be an executable, not a
            // document.
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        public static void StartOpenUrl(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        /// <summary>
        /// Opens the folder in the explorer; for a file, opens its folder with the file selected.
        /// </summary>
        public static void OpenFolderAndSelectFile(string path, bool isFolder)
        {
            if (isFolder)
                Process.Start("explorer.exe", "\"" + path + "\"");
            else
                Process.Start("explorer.exe", "/select,\"" + path + "\"");
        }

        private static ProcessStartInfo GetStartInfo(string filePath, string arguments)
        {
            // Converted before GetDirectoryName so the folder is split on the local separator.
            filePath = ToLocalPath(filePath);
            ProcessStartInfo info = new ProcessStartInfo(filePath, arguments ?? "");
            string dir = Path.GetDirectoryName(filePath);
            // A bare file name has no folder, so the working directory is then left at its
            // default.
            if (!string.IsNullOrEmpty(dir)) info.WorkingDirectory = dir;
            return info;
        }

        /// <summary>
        /// Windows separators to the system's (a program started by a "\" path under Mono gets a wrong application base).
        /// </summary>
        internal static string ToLocalPath(string path)
        {
            return path != null && Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }
    }
}
