/*
 * Stores and reads string settings as values under the software\SellaViaCszs key of
 * HKEY_LOCAL_MACHINE. Named wrappers cover the swjgdm value, the old kp run path and the PC GUID.
 * Reads return an empty string whenever the key or the value is absent. The PC GUID is cached in a
 * static property after the first non-empty read.
 */
using SellaVia.GDISkin.Helper;
using Microsoft.Win32;
using System;

namespace SellaVia.Cszs.Business.Config
{
    public class ConfigBusiness
    {
        public static void SaveLasLoginAddress(string swjgdm)
        {
            SaveCszsParam("swjgdm", swjgdm);
        }

        public static string GetLastAddress()
        {
            return GetCszsParam("swjgdm");
        }

        public static void SaveOldKpRunPath(string kpRunPath)
        {
            SaveCszsParam("OldKpRunPath", kpRunPath);
        }

        public static string GetOldKpRunPath()
        {
            return GetCszsParam("OldKpRunPath");
        }

        /// <summary>
        /// PC编码
        /// </summary>
        private static string PcGuid { get; set; }

        public static string GetPcGuidParam()
        {
            // An empty cache forces a registry read on every call, so a GUID written later is
            // picked up the next time this runs.
            if (!string.IsNullOrEmpty(PcGuid))
                return PcGuid;

            PcGuid = GetCszsParam("PcGuid");
            return PcGuid.ToString();
        }

        public static string GetCszsParam(string name)
        {
            RegistryKey lm = Registry.LocalMachine;
            RegistryKey software = lm.OpenSubKey("software\\SellaViaCszs", false);
            if (software == null)
                return "";
            // GetValue gives null for a missing value, which is mapped to an empty string just
            // like a missing key.
            object value = software.GetValue(name);
            if (value == null)
                return "";

            return value.ToString();
        }

        public static void SaveCszsParam(string name, string value)
        {
            // Retries until SetValue succeeds or the stored value already reads back equal to the
            // new one. Each failed write shows a message box before that read-back check, so a
            // write that keeps failing keeps prompting the user.
            while (true)
            {
                try
                {
                    RegistryKey lm = Registry.LocalMachine;
                    RegistryKey software = lm.OpenSubKey("software\\SellaViaCszs", true);
                    if (software == null)
                    {
                        software = lm.CreateSubKey("software\\SellaViaCszs");
                    }
                    if (software != null)
                    {
                        software.SetValue(name, value);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    NotifacionHelper.SellaViaMessageBox("写注册表失败！" + ex.Message + "提示，您必需将财税助手安装目录" + System.IO.Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName + "加入杀毒软件，安全卫士，电脑管家信任列表后再使用");
                }
                string pcGUid = GetCszsParam(name);
                if (pcGUid == value)
                {
                    break;
                }
            }
        }
    }
}
