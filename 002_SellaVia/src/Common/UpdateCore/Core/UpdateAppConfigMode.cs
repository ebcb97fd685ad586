/*
 * Describes one app the updater manages: its exe path, backup filters, launch options and hosts,
 * and whether it runs as a plain process or as a Windows service. Its methods start, stop and
 * check that app. StartType chooses between ProcessHelper and WindowsServerHelper, and the name
 * they are given is the exe file name without its extension. StopProcess stops the main exe and
 * then each entry in SubStopFiles. StartExtApp relies on ProcessIsRunning and StopProcess to
 * restart an app that is already running.
 */
using System;
using System.Collections.Generic;
using SellaVia.Common.Util;
using SellaVia.Common.UpdateCore.Enum;
using System.Threading;
using SellaVia.Common.Util.Helpers;
using SellaVia.GDISkin.Helper;
using System.IO;
using System.Diagnostics;
using Newtonsoft.Json;
using SellaVia.Common.UpdateCore.CoreUpdateMode;

namespace SellaVia.Common.UpdateCore.Core
{
    public class UpdateAppConfigMode
    {
        public UpdateAppConfigMode()
        {
            // The list is created here so that the loops in StopProcess and IsAllRun have a list
            // to walk even when nothing else sets one.
            SubStopFiles = new List<string>();

            IsCreatePublishAppCfgFile = true;

        }

        #region 属性


        public string SoftName { get; set; }
        public string SoftExe
        {
            get
            {
                // Derived from FilePath, e.g. "C:\apps\Tray.exe" gives "Tray.exe"; a null FilePath
                // gives null.
                return Path.GetFileName( FilePath);
            }
        }
        public string FilePath { get; set; }
        public string LogerDirName { get; set; }
        public int LogerKeepMaxDay { get; set; }
        public bool IsNeedBuckUp { get; set; }
        public string BuckUpFileFilter { get; set; }
        public string BuckUpFolderFilter { get; set; }
        /// <summary>
        /// 发布过滤器
        /// </summary>
        public PublishFilterEnum PublishFilter { get; set; }
        public string FolderName { get; set; }
        public bool IsCreatePublishAppCfgFile { get; set; }
        public List<string> SubStopFiles { get; set; }
        /// <summary>
        /// 应用程序启动时的窗口样式
        /// </summary>
        public ProcessWindowStyle WindowStyle { get; set; }
        public string Verb { get; set; }
        public string Arguments { get; set; }

        /// <summary>
        /// 升级主机名称 default
        /// </summary>
        public String UpdateHostName { get; set; }
        /// <summary>
        /// 应用启动时那个结点下启动
        /// </summary>
        public String RunHostName { get; set; }
        /// <summary>
        /// 应用在那个结点结点下停止
        /// </summary>
        public String StopHostName { get; set; }

        /// <summary>
        /// 是否需要进行升级，（如果一个软件非得配置到多个结点下时，此属性能起作用）
        /// </summary>
        public bool IsNeedDoUpdate { get; set; }

        /// <summary>
        /// 是否启用升级
        /// </summary>
        public bool Enable { get; set; }

        public AppTypeEnum StartType { get; set; }
        public AppRunTypeEnum RunType { get; set; }

        public int FiterType { get; set; }
        #endregion

        /// <summary>
        /// 停止服务 ，
        /// </summary>
        /// <returns></returns>
        public bool StopProcess()
        {
            // The main exe is stopped first, then each sub file in list order, and each call
            // blocks until its program has stopped; the method always returns true.
            StopProcessItem(this.FilePath);
            foreach (var item in SubStopFiles)
            {
                StopProcessItem(item);
            }

            return true;
        }

        /// <summary>
        /// 检查是否有服务在运行
        /// </summary>
        /// <returns></returns>
        public bool IsAllRun()
        {
            // Returns true as soon as the main exe or any one sub file is running, so false means
            // none of them is running.
            string processName = Path.GetFileNameWithoutExtension(this.FilePath);

            if (ProcessHelper.ProcessIsRunning(processName))
            {
                return true;
            }

            foreach (var item in SubStopFiles)
            {
                processName = Path.GetFileNameWithoutExtension(item);

                if (ProcessHelper.ProcessIsRunning(processName))
                {
                    return true;
                }
            }
            return false;
        }

        private void StopProcessItem(string filePath)
        {
            // The stop request is sent again about every 100 ms and there is no time limit, so
            // this call blocks until the process or service is no longer reported as running.
            while (true)
            {
                string processName = Path.GetFileNameWithoutExtension(filePath);
                if (StartType == AppTypeEnum.Application)
                {
                    ProcessHelper.StopProcess(processName);
                }
                else
                {
                    WindowsServerHelper.StopServer(processName);
                }
                Thread.Sleep(100);

                // Checks the program named by the filePath argument, so each file is waited on
                // until it has stopped.
                bool isRunning = StartType == AppTypeEnum.Application
                    ? ProcessHelper.ProcessIsRunning(processName)
                    : WindowsServerHelper.ProcessIsRunning(processName);
                if (!isRunning)
                {
                    break;
                }
            }
            Thread.Sleep(1000);
        }

        public void StartExtApp(bool isRest)
        {
            string processName = Path.GetFileNameWithoutExtension(this.FilePath);

            if (StartType == AppTypeEnum.Application)
            {
                // For a running app, isRest chooses between stopping the main and sub processes
                // before starting again, or returning and leaving the running instance alone;
                // isRest is also passed on to ProcessHelper.StartExtApp.
                if (ProcessIsRunning())
                {
                    if (isRest)
                    {
                        StopProcess();
                    }
                    else
                    {
                        return;
                    }
                }
                try
                {
                    ProcessHelper.StartExtApp(processName, this.FilePath, this.WindowStyle, this.Arguments, this.Verb, isRest);
                }
                catch (Exception ex)
                {
                    // A message box appears only if the exe exists; it says security software may
                    // have blocked the start. When the file is missing, the exception is dropped
                    // without any notice.
                    if (File.Exists(this.FilePath))
                    {
                        NotifacionHelper.SellaViaMessageBox(this.FilePath + ",启动动程序可能被安全卫视，杀毒软件和电脑管家拦截，建议您将安装目录加入到新任目录！" + ex.Message);
                    }

                }

            }
            else
            {
                // In the service branch the running state is not checked and isRest is ignored;
                // only the name is passed.
                WindowsServerHelper.StartServer(processName);
            }
        }

        public bool ProcessIsRunning()
        {
            // Looks only at the main FilePath, whereas IsAllRun also checks SubStopFiles.
            string processName = Path.GetFileNameWithoutExtension(this.FilePath);
            if (StartType == AppTypeEnum.Application)
            {
                return ProcessHelper.ProcessIsRunning(processName);
            }
            else
            {
                return WindowsServerHelper.ProcessIsRunning(processName);
            }
        }



    }
}
