/*
 * Reads disk serial, processor name, memory size and operating system name through WMI queries.
 * Each returns "" or 0 instead of throwing.
 */
using System;
using System.Management;

namespace SellaVia.Common.Util.Helpers
{
    /// <summary>
    /// Hardware facts read through WMI.
    /// </summary>
    public static class DriverIniforHelper
    {
        private static string Query(string wmiClass, string property)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass))
                {
                    // The first instance with a non-blank value is used, so with several disks the
                    // serial comes from the first disk WMI lists that has one. Any query error
                    // gives "".
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        object value = mo[property];
                        if (value != null && value.ToString().Trim() != "") return value.ToString().Trim();
                    }
                }
            }
            catch (Exception) { }
            return "";
        }

        public static string GetHardDiskNumber()
        {
            return Query("Win32_DiskDrive", "SerialNumber");
        }

        public static string CpuInfo()
        {
            return Query("Win32_Processor", "Name");
        }

        /// <summary>
        /// Physical memory in MB.
        /// </summary>
        public static long GetPhisicalMemory()
        {
            long bytes;
            // An empty or non-numeric result gives 0. 8589934592 bytes gives 8192 MB, and the
            // integer division cuts any remainder.
            return long.TryParse(Query("Win32_ComputerSystem", "TotalPhysicalMemory"), out bytes) ? bytes / 1024 / 1024 : 0;
        }

        public static string OSInfo()
        {
            return Query("Win32_OperatingSystem", "Caption");
        }
    }
}
