using System;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace SellaVia.Common.Util.Helpers
{
    public static class SystemSoftWareHelper
    {
        /// <summary>
        /// A value under HKEY_LOCAL_MACHINE, "" when absent.
        /// </summary>
        public static string ReadRegistryKeyValue(string subKey, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey.Replace("\\\\", "\\").TrimEnd('\\')))
            {
                object value = key?.GetValue(name);
                return value == null ? "" : value.ToString();
            }
        }
    }

    public static class TrustedSitesHelper
    {
        /// <summary>
        /// Puts the host of the url in the Internet Explorer trusted sites zone (zone 2) for its scheme.
        /// </summary>
        public static void AddTrustSite(string url)
        {
            Uri uri = new Uri(url);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\" + uri.Host))
            {
                key.SetValue(uri.Scheme, 2, RegistryValueKind.DWord);
            }
        }
    }

    public static class SystemFixHelper
    {
        /// <summary>
        /// MD5 is refused when the Windows FIPS policy is on; this turns the policy off so MD5 can be created.
        /// </summary>
        public static void Md5CreateRegFix()
        {
            try
            {
                MD5.Create().Dispose();
            }
            catch (InvalidOperationException)
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\FipsAlgorithmPolicy"))
                    {
                        key.SetValue("Enabled", 0, RegistryValueKind.DWord);
                    }
                }
                catch (Exception) { }
            }
        }
    }
}
