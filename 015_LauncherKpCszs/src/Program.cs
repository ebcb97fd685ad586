/*
 * Guards a launcher start. It lets only one copy run, checks that the startup folder holds an
 * installed invoicing program, warns when no data folder is found, and then starts a tray helper
 * from a sibling folder. Main drives the flow, calling GetNeedBuckDbDir to find subfolders holding
 * .dat files and StartApp to launch the helper without a window. GetCszsParam reads a named value
 * under a machine-wide registry key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LauncherKpCszs
{
    static class Program
    {
        /// <summary>
        /// Held for the whole run, so a second launcher started meanwhile stops at the check.
        /// </summary>
        static Mutex instanceMutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool createdNew;

            // The named mutex is requested already owned; createdNew is false when another process
            // holds it, and this copy then quits silently.
            instanceMutex = new Mutex(true, "40a20b00-357a-4bfe-95e1-30b162844c0f", out createdNew);
            if (!createdNew)
            { return; }
            string kpExe = Application.StartupPath + "\\kp.exe";
            var kpfiles = Directory.GetFiles(Application.StartupPath);
            // Fewer than ten entries in the startup folder counts as an incomplete install, so a
            // message is shown and the launcher exits.
            if (kpfiles.Length < 10)
            {
                MessageBox.Show("如果您机器之前已经安装过开票软件，请先进行开票软件迁移操作或开票软件重装后，再进行开票");
                return;
            }
            if (!File.Exists(kpExe))
            {
                MessageBox.Show("如果您机器之前已经安装过开票软件，请先进行开票软件迁移操作或开票软件重装后，再进行开票");
                return;
            }

            var list = GetNeedBuckDbDir(Application.StartupPath);
            // An empty list only warns; the tray helper is still started below.
            if (list.Count == 0)
            {
                MessageBox.Show("如果您机器之前已经安装过开票软件，请先到财税助手里进行开票软件迁移操作后，再进行开票");
            }

            // The tray helper sits in a sibling folder of the startup folder ("\" as the system's separator: under
            // Mono a program started by a "\" path gets a wrong application base).
            string csfp = (Directory.GetParent(Application.StartupPath) + "\\SellaViaCszsTray\\SellaViaCszsTray.exe").Replace('\\', Path.DirectorySeparatorChar);
            if (File.Exists(csfp))
            {
                StartApp(csfp);
            }
        }



        public static string GetCszsParam(string name)
        {
            RegistryKey regleft = Registry.LocalMachine;
            RegistryKey reg = regleft.OpenSubKey("software\\SellaViaCszs", false);
            // A missing key and a missing value both yield an empty string, so callers cannot tell
            // them from a stored empty value.
            if (reg == null)
            {
                return "";
            }
            var value = reg.GetValue(name);
            if (value == null)
            {
                return "";
            }
            return value.ToString();
        }

        public static void StartApp(string path, string arg = "")
        {
            ProcessStartInfo start = new ProcessStartInfo()
            {
                FileName = path,
                WorkingDirectory = Path.GetDirectoryName(path)
            };
            start.CreateNoWindow = true;
            start.UseShellExecute = false;
            start.Arguments = arg;
            // Start failures are swallowed, so a helper that cannot start leaves no trace.
            try
            {
                Process.Start(start);
            }
            catch (System.Exception)
            { }
        }


        public static List<string> GetNeedBuckDbDir(string kpDir)
        {
            if (!Directory.Exists(kpDir))
            {
                return new List<string>();
            }
            var expDirs = Directory.GetDirectories(kpDir);
            List<string> list = new List<string>();
            var ef = "_skplog,hlp,log,SignLog,UpdateTmp,kjkp,SellaViaBuckUpSeting";
            foreach (var item in expDirs)
            {
                var dirInfo = new DirectoryInfo(item);
                // IndexOf matches substrings of the comma-joined list, so a folder named "kp" or
                // "Sign" is skipped as well as an exact "log", while "Invoice" goes on to the .dat
                // check.
                if (ef.IndexOf(dirInfo.Name) >= 0)
                {
                    continue;
                }
                // Only files directly in the folder count; .dat files in nested folders are not
                // searched.
                var fileslist = Directory.GetFiles(item, "*.dat");
                if (fileslist.Length == 0)
                {
                    continue;
                }
                list.Add(item);
            }
            return list;
        }
    }//class
}
