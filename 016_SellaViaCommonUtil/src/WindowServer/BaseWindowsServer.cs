using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;

namespace SellaVia.Common.Util.WindowServer
{
    /// <summary>
    /// A Windows service that can also run inside a console.
    /// </summary>
    public class BaseWindowsServer : ServiceBase
    {
        /// <summary>
        /// Hands the services to the service control manager (blocks while they run).
        /// </summary>
        public void RunServer(ServiceBase[] services)
        {
            ServiceBase.Run(services);
        }

        /// <summary>
        /// Starts the service in this process, without the service control manager.
        /// </summary>
        public void StartServer()
        {
            OnStart(new string[0]);
        }
    }

    public class WindowsServerMode
    {
        public string serviceName { get; set; }
        public string displayName { get; set; }
    }

    public static class InstarllHelper
    {
        /// <summary>
        /// True when an argument asks for console mode ("console", "-console" or "/console").
        /// </summary>
        public static bool IsRunningAsConsole(string[] args)
        {
            return args.Any(a => a.TrimStart('-', '/').Equals("console", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Installs (an argument is in doInstall) or removes (an argument is in doUnInstall) this program as an
        /// automatic Windows service, through sc.exe.
        /// </summary>
        public static void InstarllOrUnInstalWindowsServer(string[] args, string serviceName, string displayName, string version, string[] doInstall, string[] doUnInstall)
        {
            if (args.Any(a => doInstall.Contains(a, StringComparer.OrdinalIgnoreCase)))
            {
                RunSc("create \"" + serviceName + "\" binPath= \"\\\"" + Application.ExecutablePath + "\\\"\" start= auto DisplayName= \"" + displayName + version + "\"");
                RunSc("start \"" + serviceName + "\"");
            }
            else if (args.Any(a => doUnInstall.Contains(a, StringComparer.OrdinalIgnoreCase)))
            {
                RunSc("stop \"" + serviceName + "\"");
                RunSc("delete \"" + serviceName + "\"");
            }
        }

        private static void RunSc(string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo("sc.exe", arguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                p.WaitForExit();
            }
        }
    }
}
