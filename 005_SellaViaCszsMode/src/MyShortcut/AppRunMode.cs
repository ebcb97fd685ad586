/*
 * Describes how to launch one shortcut entry and manages the process behind it. When OpenRunType
 * is OpenUrl, StartExtApp opens ShortcutUrl through the shell. Otherwise it starts ShortcutUrl as
 * a program, first using ProcessIsRunning and StopProcess to decide whether a running copy must be
 * killed. Both process checks find candidates by file name without extension, then compare the
 * full MainModule path with ShortcutUrl as an exact string.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;

namespace SellaVia.Cszs.Mode.MyShortcut
{
    public class AppRunMode
    {
        public AppRunMode()
        {
            OpenRunType = RunType.AppExe;
            WindowStyle = ProcessWindowStyle.Normal;
            ShortcutUrl = "";
        }
        /// <summary>
        /// 发布用户的网站
        /// 并触发导航动作
        /// </summary>
        [JsonIgnore]
        public Action PublishNavigationPluginModule
        {
            get;set;
        }
        public string ShortcutUrl
        {
            get;set;
        }

        public ProcessWindowStyle WindowStyle
        {
            get;set;
        }
        public string Verb
        {
            get;set;
        }
        public string Arguments
        {
            get;set;
        }
        public string FirstRunAppGuids
        {
            get;
            set;
        }
        public RunType OpenRunType
        {
            get;set;
        }

        public LoginType LoginType
        {
            get;set;
        }

        /// <summary>
        /// 目标路径，
        /// 只有存在的情况下才计算，
        /// 否则为空
        /// </summary>
        [JsonIgnore]
        public string WorkingDirectory
        {
            get
            {
                // Relies on File.Exists, so a missing file or a URL gives an empty string, while
                // an existing file gives its folder with a trailing backslash.
                if(System.IO.File.Exists(ShortcutUrl))
                {
                    return System.IO.Path.GetDirectoryName(ShortcutUrl)+"\\";
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Kills every process whose main module path equals ShortcutUrl; a process whose
        /// MainModule cannot be read throws inside the loop and is skipped. The method returns true
        /// whatever happened, so the result does not show whether anything was stopped.
        /// </summary>
        public  bool StopProcess()
        {
            string moduleName = System.IO.Path.GetFileNameWithoutExtension(ShortcutUrl);
            foreach (var process in Process.GetProcessesByName(moduleName))
            {
                try
                {
                    if (process.MainModule.FileName ==  ShortcutUrl)
                    {
                        process.Kill();
                    }
                }
                catch
                {

                }
            }
            return true;
        }

        public void StartExtApp(bool isRest)
        {
            if(this.OpenRunType == RunType.OpenUrl)
            {
                try
                {
                    // An empty ShortcutUrl skips the launch but the 300 ms pause still runs, and
                    // any exception from the shell launch is ignored.
                    if (!String.IsNullOrEmpty(ShortcutUrl) && ShortcutUrl.Length > 0)
                        System.Diagnostics.Process.Start(ShortcutUrl);
                    System.Threading.Thread.Sleep(300);
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // With isRest true, a running copy is killed and a new one is started; with false,
                // the call returns and leaves the running copy alone.
                if (ProcessIsRunning())
                {
                    if (isRest)
                    {
                        this.StopProcess();
                    }
                    else
                    {
                        return;
                    }
                }
                // The working directory is the folder of ShortcutUrl, so the program starts in its
                // own directory rather than the caller's; Arguments are added below only if
                // non-blank after trimming.
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = ShortcutUrl,
                    WindowStyle = WindowStyle,
                    WorkingDirectory = System.IO.Path.GetDirectoryName(ShortcutUrl)
                };

                if (!String.IsNullOrEmpty(Arguments) && Arguments.Trim().Length > 0)
                {
                    startInfo.Arguments = Arguments.Trim();
                }

                try
                {
                    Process.Start(startInfo);
                }
                catch (Exception e)
                {
                }
            }
        }
        /// <summary>
        /// Reports true if any process with the same file name has a main module path equal to
        /// ShortcutUrl. When reading MainModule throws, it waits one second and tries once more, so
        /// each unreadable process can add a second to the call.
        /// </summary>
        public bool ProcessIsRunning()
        {
            bool isRunning = false;
            string moduleName = System.IO.Path.GetFileNameWithoutExtension(ShortcutUrl);
            Process[] pArray = Process.GetProcessesByName(moduleName);
            foreach (Process p in pArray)
            {
                try
                {
                    if (p.MainModule.FileName == ShortcutUrl)
                    {
                        isRunning = true;
                    }
                }
                catch (Exception e)
                {
                    System.Threading.Thread.Sleep(1000);
                    try
                    {
                        if (p.MainModule.FileName == ShortcutUrl)
                        {
                            isRunning = true;
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            return isRunning;
        }
    }
}
