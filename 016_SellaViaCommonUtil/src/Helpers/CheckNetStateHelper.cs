using System;
using System.Net.NetworkInformation;

namespace SellaVia.Common.Util.Helpers
{
    public static class CheckNetStateHelper
    {
        /// <summary>
        /// True when the machine has a working network connection.
        /// </summary>
        public static bool LocalConnectionStatus()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Pings every host; success gets how many answered; true when all did.
        /// </summary>
        public static bool MyPing(string[] urls, out int success)
        {
            success = 0;
            using (Ping ping = new Ping())
            {
                foreach (string url in urls)
                {
                    try
                    {
                        if (ping.Send(url, 3000).Status == IPStatus.Success) success++;
                    }
                    catch (Exception) { }
                }
            }
            return success == urls.Length;
        }
    }
}
