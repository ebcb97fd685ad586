/*
 * Gathers application details and caller-registered key/value data in static state, and hooks the
 * WinForms and AppDomain unhandled-exception events. On a crash it packs that data into a
 * BugReportMode, serializes it to JSON, Base64-encodes it and passes it as the argument to a
 * reporter executable in the startup folder. Callers set the app name and version through
 * SetUpAppInfor and register extra files and run parameters beforehand, since StartBugReport reads
 * them only when a report is built. Both dictionaries share one lock object, which the exception
 * handlers also hold. It can also find another running process of the same program.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using SellaVia.Common.Util.Helpers;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.AppMode;
using NLog;
using SellaVia.Common.Util.Extend;
using Newtonsoft.Json;

namespace SellaVia.BugReport
{
    public class ApplicationHelper
    {
        /// <summary>
        /// When false, RegisterUnhandledException attaches no handlers and records no OSVersion
        /// parameter.
        /// </summary>
        public static bool IsRegister = true;
        public static string VersionName = "";
        /// <summary>
        /// Copied into the report, it also picks the launch path: ProcessHelper when true,
        /// InteropProcessHelper when false.
        /// </summary>
        public static bool IsReportWithUi = true;
        /// <summary>
        /// When false, StartBugReport returns before building anything, so crashes are only logged.
        /// </summary>
        public static bool IsNeedReportBug = true;
        public static string AppName = "";
        public static string AppPubVersion = "";

        /// <summary>
        /// Only the values reach the report; keys exist so that a later registration replaces an
        /// earlier one instead of adding a duplicate.
        /// </summary>
        static Dictionary<string, string> ExtendFiles = new Dictionary<string, string>();
        static Dictionary<string, string> _systemRunParm = new Dictionary<string, string>();
        static object _localHelper = new object();
        static public List<string> LogDir = new List<string>();
        #region
        /// <summary>
        /// Insert-or-replace under the shared lock, so registering the same key twice keeps only
        /// the last value.
        /// </summary>
        public static void RegisterExtendFile(string key, string value)
        {
            lock (_localHelper)
            {
                if (ExtendFiles.ContainsKey(key))
                {
                    ExtendFiles[key] = value;
                }
                else
                {
                    ExtendFiles.Add(key, value);
                }
            }
        }
        public static void RegisterRunParm(string key, string value)
        {
            lock (_localHelper)
            {
                if (_systemRunParm.ContainsKey(key))
                {
                    _systemRunParm[key] = value;
                }
                else
                {
                    _systemRunParm.Add(key, value);
                }
            }
        }
        static public void SetUpAppInfor(string appName, string appVersion)
        {
            AppName = appName;
            AppPubVersion = appVersion;
        }
        static public void RegisterUnhandledException()
        {

            if (IsRegister)
            {
                UiFuncHelper uiFuncHelper = new UiFuncHelper(new Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult>(NotifacionHelper.SellaViaMessageBox));
                // The value is the runtime version, a comma, the OS version with the 64-bit flag
                // appended directly, then a comma and the user name.
                ApplicationHelper.RegisterRunParm("OSVersion",
                    Environment.Version + "," + Environment.OSVersion + Environment.Is64BitOperatingSystem.ToString() + "," + Environment.UserName);
                // CatchException routes UI-thread exceptions to ThreadException; exceptions on
                // other threads reach the AppDomain event.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException +=
                    new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            }
        }

        /// <summary>
        /// Logs the exception, then reports only when PostHelper.HttpProxyFunc is null, because
        /// IsDes is passed as isSendBugReport. It exits with code 0 while still holding the lock,
        /// so a second crashing thread waits and never reports.
        /// </summary>
        static private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            lock (_localHelper)
            {
                LogManager.GetCurrentClassLogger().Error(e.Exception);
                var IsDes = false;
                if (SellaVia.Common.Util.Helpers.PostHelper.HttpProxyFunc == null)
                {
                    IsDes = true;
                }
                ApplicationHelper.StartBugReport(e.Exception, false, IsDes);
                Environment.Exit(0);
            }
        }
        static private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            lock (_localHelper)
            {
                // Mirrors the UI-thread handler for exceptions raised on other threads.
                LogManager.GetCurrentClassLogger().Error(e.ExceptionObject.ToString);
                var IsDes = false;
                if (SellaVia.Common.Util.Helpers.PostHelper.HttpProxyFunc == null)
                {
                    IsDes = true;
                }
                // If ExceptionObject is not an Exception, this cast throws InvalidCastException.
                ApplicationHelper.StartBugReport((Exception)e.ExceptionObject, false, IsDes);
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// isQueryReport only sets IsQuestionReport. isSendBugReport defaults to true, so direct
        /// callers always report, while the crash handlers pass the proxy-based decision.
        /// </summary>
        static public void StartBugReport(Exception ex, bool isQueryReport, bool isSendBugReport = true)
        {
            if (!isSendBugReport) return;
            if (!IsNeedReportBug) return;

            BugReportMode bugReportMode = new BugReportMode();

            // VersionName comes from the publish config when that file exists; any load failure is
            // swallowed and leaves the default.
            try
            {
                if (File.Exists(Application.StartupPath + "\\SystemFolder\\PublishApp.pubApp"))
                    bugReportMode.VersionName = PublishAppConfig.LoadFile(Application.StartupPath + "\\SystemFolder\\PublishApp.pubApp", false).VersionName;
            }
            catch
            {

            }
            bugReportMode.IsReportWithUi = ApplicationHelper.IsReportWithUi;
            bugReportMode.LogDir = ApplicationHelper.LogDir;
            bugReportMode.BugMessage = ex.Message;
            bugReportMode.BugStackTrace = ex.StackTrace;
            bugReportMode.IsQuestionReport = isQueryReport;
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            bugReportMode.AppExeVersion = fileVersionInfo.FileVersion;
            bugReportMode.RestartFilePath = UpdateParamConfig.DownloaderFilePath;
            bugReportMode.ReportFilePath = Application.ExecutablePath;
            bugReportMode.RunParmDic = ApplicationHelper._systemRunParm;
            bugReportMode.ExtendFiles.AddRange(ApplicationHelper.ExtendFiles.Values);
            bugReportMode.AppPubVersion = AppPubVersion;
            bugReportMode.ReportAppName = AppName;
            // The temp folder is a sibling of the startup folder, e.g. C:\App\bin gives
            // C:\App\BugReportTemp.
            bugReportMode.BugReportTempDir = Directory.GetParent(Application.StartupPath).FullName + "\\BugReportTemp";
            bugReportMode.SendEmailAddress = UpdateParamConfig.SendEmailAddress;
            bugReportMode.SendEmailKey = UpdateParamConfig.SendEmailKey;
            string[] sArray = UpdateParamConfig.ReceiveEmailAddress.Split(';');
            foreach (string i in sArray)
            {
                if (!string.IsNullOrEmpty(i.Trim()))
                {
                    bugReportMode.ReceiveEmailAddress.Add(i.Trim());
                }
            }
            var stringConfig = JsonConvert.SerializeObject(bugReportMode);
            // Base64 turns the JSON into a single command-line argument with no spaces or quotes
            // to escape.
            var base64Config = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(stringConfig));
            string reportPath = Application.StartupPath + "\\BrileFen.exe";
            if (bugReportMode.IsReportWithUi)
            {
                // Only the UI path checks that the reporter file exists; the non-UI path starts it
                // unconditionally.
                if (File.Exists(reportPath))
                {
                    ProcessHelper.StartExtApp(reportPath, base64Config);
                }
            }
            else
            {
                InteropProcessHelper.CreateProcess(reportPath,
                      base64Config, Application.StartupPath);
            }
        }
        /// <summary>
        /// Returns the first process with the same name but a different Id. It searches first by
        /// the current process name, then by the executable's file name. It returns null when none
        /// is found or when enumeration throws.
        /// </summary>
        static public System.Diagnostics.Process RuningInstance()
        {
            try
            {

                string exeName = System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath);

                System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();

                Process[] processes = Process.GetProcessesByName(current.ProcessName);

                //遍历正在有相同名字运行的例程

                foreach (Process process in processes)
                {
                    // A process whose Id cannot be read, for example one that has exited, is
                    // skipped rather than ending the search.
                    try
                    {
                        //如果实例已经存在则忽略当前进程

                        if (process.Id != current.Id)
                        {
                            return process;
                        }
                    }
                    catch
                    {

                    }
                }

                // This second pass catches an instance whose process name differs from the
                // executable file name.
                processes = Process.GetProcessesByName(exeName);

                //遍历正在有相同名字运行的例程

                foreach (Process process in processes)
                {
                    try
                    {
                        //如果实例已经存在则忽略当前进程

                        if (process.Id != current.Id)
                        {
                            return process;
                        }
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception)
            {

            }
            // A null result means no other instance was found, including when the lookup failed.
            return null;
        }
        #endregion
    }
}
