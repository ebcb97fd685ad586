/*
 * Starts a Windows service host in one of three ways. Outside an interactive session, the service
 * goes to the service control manager. In an interactive session whose arguments
 * IsRunningAsConsole accepts, the service runs inside the console until two key presses. With any
 * other arguments, the service is installed or uninstalled. Interactive sessions also get a
 * console titled with the display name and version.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using SellaVia.Common.Util.WindowServer;

namespace SellaVia.CommonApp.WinServerApp
{
    /// <summary>
    /// 服务启动器泛型父类
    /// </summary>
    public class BaseWsLauncher
    {
        /// <summary>
        /// Holds the single service passed in, in the array form that RunServer takes.
        /// </summary>
        private static ServiceBase[] servicesToRun;

       

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow([MarshalAs(UnmanagedType.LPTStr)] string lpClassName,[MarshalAs(UnmanagedType.LPTStr)] string lpWindowName);

        [DllImport("user32")]
        private static extern IntPtr FindWindowEx(
              IntPtr hWnd1,//父窗口句柄
              IntPtr hWnd2,// 子窗口句柄，并不是由父窗口获取到的第一个窗口
              string lpsz1,// 窗口类名
              string lpsz2// 窗口标题
              );
        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        public static void StartLauncher(string[] args, BaseWindowsServer cszsWindowsServer, WindowsServerMode windowsServerMode, string version, string[] doInstatll, string[] doUnInstall)
        {
          

           
            if (Environment.UserInteractive)
            {
                Console.Title = windowsServerMode.displayName + version;
                // The window is 70% of the largest allowed width and 50% of the largest height; a
                // largest width of 200 columns gives 140.
                Console.WindowWidth = Convert.ToInt32((double)Console.LargestWindowWidth * 0.7d);
                Console.WindowHeight = Convert.ToInt32((double)Console.LargestWindowHeight * 0.5d);
             
                
        
            }

            if (!Environment.UserInteractive)
            {
                // A service session has no user to see dialogs, so crash reports are made without
                // UI.
                BugReport.ApplicationHelper.IsReportWithUi = false;
                servicesToRun = new ServiceBase[]
                {
                    cszsWindowsServer
                };
                cszsWindowsServer.RunServer(servicesToRun);
            }
            else if (InstarllHelper.IsRunningAsConsole(args))
            {
                BugReport.ApplicationHelper.IsReportWithUi = true;
                NLog.LogManager.GetCurrentClassLogger().Info(windowsServerMode.displayName + version + "以控制台模式启动");

                
                cszsWindowsServer.StartServer();
                NLog.LogManager.GetCurrentClassLogger().Info("服务已经启动");
                Console.WriteLine("连续两次按任意键关闭服务...");

                // The first key press does nothing visible; the method returns only after the
                // second.
                Console.ReadKey();
                Console.ReadKey();
            }
            else
            {
                // Both the install and the uninstall word lists are passed along with the
                // arguments, service name, display name and version; which action runs is decided
                // there.
                InstarllHelper.InstarllOrUnInstalWindowsServer(args, windowsServerMode.serviceName, windowsServerMode.displayName, version, doInstatll, doUnInstall);
            }
        }
    }

  
}
