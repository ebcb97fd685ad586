/*
 * Queries, starts and stops Windows services by name. Each call looks the service up again through
 * GetService, which compares names case-insensitively. GetService yields null when no service
 * matches or the platform has no service manager, and the callers then report the service as not
 * running or do nothing.
 */
using System;
using System.Linq;
using System.ServiceProcess;

namespace SellaVia.Common.Util.Helpers
{
    public static class WindowsServerHelper
    {
        public static bool ProcessIsRunning(string serviceName)
        {
            ServiceController sc = GetService(serviceName);
            return sc != null && sc.Status == ServiceControllerStatus.Running;
        }

        public static void StartServer(string serviceName)
        {
            ServiceController sc = GetService(serviceName);
            if (sc == null || sc.Status == ServiceControllerStatus.Running) return;
            sc.Start();
            // Blocks for up to 30 seconds; WaitForStatus throws
            // System.ServiceProcess.TimeoutException if Running is not reached by then.
            sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
        }

        public static void StopServer(string serviceName)
        {
            ServiceController sc = GetService(serviceName);
            if (sc == null || sc.Status == ServiceControllerStatus.Stopped) return;
            sc.Stop();
            sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
        }

        /// <summary>
        /// The service, or null when there is none or the system has no service manager (Mono).
        /// </summary>
        private static ServiceController GetService(string serviceName)
        {
            try
            {
                // Only the two listed exception types are turned into null; any other exception
                // reaches the caller.
                return ServiceController.GetServices().FirstOrDefault(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex) when (ex is NotImplementedException || ex is PlatformNotSupportedException)
            {
                return null;
            }
        }
    }
}
