/*
 * Moves settings between INI files, through IniFileHelper, and the DzfpKpSetingMode, WscbHttpMode
 * and FpPrintSetMode objects. It also matches a site code against KpNetSetMode entries. The
 * loaders copy INI keys into same-named public properties by reflection, converting text to each
 * property's type. The savers write every public property back under its name. For sections
 * 025_JSFP and 005_JDCFP002, PH and topmargin live under other keys, so LoadJsfpSetConfig and
 * SavefpSetConfig must keep those mappings in step. GetDefautKpNetSet and LoadKpCbdz both depend
 * on KpNetSetMode.FindCbdz and treat a null result as no entry for the site.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using SellaVia.Common.Util.Helpers;
using SellaVia.NetSocket.Util;
using SellaVia.SkpSdkApi.Config;

namespace SellaVia.SkpSdkApi.kp
{
    public class KpSystemBusiness
    {
        /// <summary>
        /// 读取电子发票系统配置文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static DzfpKpSetingMode GetSystemIniDzfpDir(string filePath)
        {
            // All four values come from section importfp, each read with an empty-string default.
            DzfpKpSetingMode dzfpKpSetingMode = new DzfpKpSetingMode();
            dzfpKpSetingMode.filedir_imp = IniFileHelper.ReadString("importfp", "filedir_imp", "", filePath);
            dzfpKpSetingMode.filedir_bak = IniFileHelper.ReadString("importfp", "filedir_bak", "", filePath);
            dzfpKpSetingMode.filedir_rul = IniFileHelper.ReadString("importfp", "filedir_rul", "", filePath);
            dzfpKpSetingMode.importTime = IniFileHelper.ReadString("importfp", "importTime", "", filePath);
            return dzfpKpSetingMode;
        }
        /// <summary>
        /// 设置导出相关配置
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="filedir_imp">导入FP目录</param>
        /// <param name="filedir_bak">备份FP目录</param>
        /// <param name="filedir_rul">冲红FP目录</param>
        public static void SaveAppSetingDzfpExportPath(string filePath, string filedir_imp, string filedir_bak, string filedir_rul)
        {
            // Any of the three directories that is missing is created before its path is recorded.
            // Directory.CreateDirectory also builds missing parent folders, and it throws
            // ArgumentException for a null or empty path before anything is written.
            if (!Directory.Exists(filedir_imp))
            {
                Directory.CreateDirectory(filedir_imp);
            }
            if (!Directory.Exists(filedir_bak))
            {
                Directory.CreateDirectory(filedir_bak);
            }
            if (!Directory.Exists(filedir_rul))
            {
                Directory.CreateDirectory(filedir_rul);
            }
            // Each key is rewritten only when the stored text differs from the new path, so
            // unchanged settings cause no write.
            var str = IniFileHelper.ReadString("importfp", "filedir_imp", "", filePath);
            if (string.IsNullOrEmpty(str) || str != filedir_imp)
            {
                IniFileHelper.WriteString("importfp", "filedir_imp", filedir_imp, filePath);
            }
            str = IniFileHelper.ReadString("importfp", "filedir_bak", "", filePath);
            if (string.IsNullOrEmpty(str) || str != filedir_bak)
            {
                IniFileHelper.WriteString("importfp", "filedir_bak", filedir_bak, filePath);
            }
            str = IniFileHelper.ReadString("importfp", "filedir_rul", "", filePath);
            if (string.IsNullOrEmpty(str) || str != filedir_rul)
            {
                IniFileHelper.WriteString("importfp", "filedir_rul", filedir_rul, filePath);
            }
            str = IniFileHelper.ReadString("importfp", "importTime", "", filePath);
            // importTime is forced to "1" whatever it held, independent of the parameters.
            if (string.IsNullOrEmpty(str) || str!="1") {
                IniFileHelper.WriteString("importfp", "importTime", "1", filePath);
            }
        }
        /// <summary>
        /// 读取开票软件抄报网络配置文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static WscbHttpMode LoadKpNetSetConfig(string filePath)
        {
            WscbHttpMode wscbHttpMode = new WscbHttpMode();
            string[] allKeys = null;
            string[] allValues = null;
            // Both arrays are filled by ref, and the loop pairs them by index, so allValues[i]
            // must be the value of allKeys[i].
            IniFileHelper.GetAllKeyValues("WSCB_HTTP", ref allKeys, ref allValues, filePath);
            
            for (int i = 0; i < allKeys.Length; i++)
            {
                // Type.GetProperty is case-sensitive, so the INI key "port" is renamed to match
                // the Port property. Other keys must match exactly: "IP" or "Timeout" would set
                // nothing.
                if (allKeys[i] == "port") {
                    allKeys[i] = "Port";
                }
                // Conversion failures are swallowed per key, so the remaining keys still load. For
                // example, port "abc" fails Convert.ChangeType to int, and Port stays 0 while
                // timeout keeps its constructor default of 900.
                try
                {
                    PropertyInfo property = typeof(WscbHttpMode).GetProperty(allKeys[i]);
                    if (property != null)
                    {
                        property.SetValue(wscbHttpMode, Convert.ChangeType(allValues[i], property.PropertyType), null);
                    }
                }
                catch (Exception)
                {

                }
            }
            return wscbHttpMode;
        }
        /// <summary>
        /// 保存开票软件抄报网络配置文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="wscbHttpMode"></param>
        public  static void SaveKpNetSetConfig(string filePath,WscbHttpMode wscbHttpMode)
        {
            // Writes every public property under its exact name, so Port is saved as "Port" and
            // reloads without the rename. ToString on an unset ip or url throws
            // NullReferenceException.
            var props = wscbHttpMode.GetType().GetProperties();
            foreach (var prop in props)
            {
                var key = prop.Name;
                var value = prop.GetValue(wscbHttpMode, null).ToString();
                IniFileHelper.WriteString("WSCB_HTTP", key, value, filePath);
            }
        }
        /// <summary>
        /// 读取开票软件发票打印配置文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="printTypeStr"></param>
        /// <param name="fplxdm"></param>
        /// <returns></returns>
        public static FpPrintSetMode LoadJsfpSetConfig(string filePath,string printTypeStr,string fplxdm)
        {
            string[] allKeys = null;
            string[] allValues = null;
            // The constructor sets PH from fplxdm first, then matching INI keys overwrite
            // properties. Keys with no same-named property are ignored.
            FpPrintSetMode fpPrintSet = new FpPrintSetMode(fplxdm);
            // Unlike LoadKpNetSetConfig, any exception here, such as a value that cannot convert
            // to a property's type, returns null for the whole object instead of partial settings.
            try
            {
                IniFileHelper.GetAllKeyValues(printTypeStr, ref allKeys, ref allValues, filePath);
                for (int i = 0; i < allKeys.Length; i++)
                {
                    string key = allKeys[i];
                    PropertyInfo property = typeof(FpPrintSetMode).GetProperty(allKeys[i]);
                    if (property != null)
                    {
                        property.SetValue(fpPrintSet, Convert.ChangeType(allValues[i], property.PropertyType), null);
                    }
                }
                if ("025_JSFP"== printTypeStr) {

                    // For 025_JSFP, PH is taken from FPGG in section JSFP with default "10". This
                    // overrides both a PH key in the printTypeStr section and the fplxdm default.
                    fpPrintSet.PH = Convert.ToDecimal(IniFileHelper.ReadString("JSFP", "FPGG", "10", filePath));
                }
                if ("025_JSFP" == printTypeStr || "005_JDCFP002" == printTypeStr)
                {

                    // GetProperty("Topmargin") does not match the topmargin property because the
                    // case differs, so the loop skips this key and it is read explicitly here,
                    // defaulting to "0".
                    fpPrintSet.topmargin = Convert.ToInt32(IniFileHelper.ReadString(printTypeStr, "Topmargin", "0", filePath));
                }
            }
            catch (Exception)
            {
                return null;
            }
            return fpPrintSet;
        }

        /// <summary>
        /// Mirrors LoadJsfpSetConfig. PH of 025_JSFP goes to JSFP/FPGG, topmargin of the two
        /// special sections goes to "Topmargin", and every other property is written under its own
        /// name in printTypeStr. A null printer would throw on ToString.
        /// </summary>
        public static void SavefpSetConfig(string filePath, FpPrintSetMode fpPrintSet,string printTypeStr)
        {
            var props = fpPrintSet.GetType().GetProperties();
            foreach (var prop in props)
            {
                var key = prop.Name;
                var value = prop.GetValue(fpPrintSet, null).ToString();
                if ("025_JSFP" == printTypeStr && key=="PH")
                {
                    IniFileHelper.WriteString("JSFP", "FPGG", value, filePath);
                }
                else if (("025_JSFP" == printTypeStr || "005_JDCFP002" == printTypeStr) && key == "topmargin")
                {
                    IniFileHelper.WriteString(printTypeStr, "Topmargin", value, filePath);
                }
                else
                    IniFileHelper.WriteString(printTypeStr, key, value, filePath);
            }
        }
        /// <summary>
        /// 获取开票网络配置文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="siteCode"></param>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public static WscbHttpMode GetDefautKpNetSet(string filePath,string siteCode,DataTable dataTable)
        {
            // Returns null when the file is missing, siteCode is empty, the file already has a
            // non-empty ip, or no entry matches the site. A default is proposed only when nothing
            // is configured yet.
            if (!File.Exists(filePath))
            {
                return null;
            }
            if (string.IsNullOrEmpty(siteCode))
            {
                return null;
            }
            else
            {
                WscbHttpMode wscbHttpMode =LoadKpNetSetConfig(filePath);
                if (wscbHttpMode != null && !string.IsNullOrEmpty(wscbHttpMode.ip))
                {
                    return null;
                }
            }
            WscbHttpMode wscbHttpMode2 = new WscbHttpMode();
            // The proposal takes Ip and Port from the first KpUrls item plus the entry's Url. An
            // empty KpUrls makes the [0] access throw.
            List<KpNetSetMode> kpNetSets = KpNetSetHelper.LoadKpCbdz(dataTable);
            KpNetSetMode kpNetSetMode = KpNetSetMode.FindCbdz(kpNetSets, siteCode);
            if (kpNetSetMode == null)
            {
                return null;
            }
            else
            {
                wscbHttpMode2.ip = kpNetSetMode.KpUrls[0].Ip;
                wscbHttpMode2.Port = kpNetSetMode.KpUrls[0].Port;
                wscbHttpMode2.url = kpNetSetMode.Url;
                return wscbHttpMode2;
            }
        }
        /// <summary>
        /// 获取开票抄报网络列表
        /// </summary>
        /// <param name="kpNetSets"></param>
        /// <param name="wscbHttpMode"></param>
        /// <param name="siteCode"></param>
        /// <param name="tipMessage"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public static KpNetSetMode LoadKpCbdz(List<KpNetSetMode> kpNetSets, WscbHttpMode wscbHttpMode, string siteCode, out string tipMessage, ref Color color)
        {
            // tipMessage is set before the lookup so it stays meaningful when no entry matches and
            // null is returned.
            if (string.IsNullOrEmpty(wscbHttpMode.ip))
            {
                tipMessage = "尚未在开票软件中设置";
            }
            else
            {
                try
                {
                    tipMessage = "警告，该地区可能不在抄报列表内:" + wscbHttpMode.ip + ":" + wscbHttpMode.Port + ",请保存更正后再进行开票！";
                }
                catch (Exception)
                {
                    tipMessage = "警告，该地区可能不在抄报列表内,请保存更正后再进行开票！";
                }
            }
            KpNetSetMode kpNetSetMode = KpNetSetMode.FindCbdz(kpNetSets, siteCode);
            if (kpNetSetMode == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(wscbHttpMode.ip))
            {
                tipMessage = "尚未在开票软件中设置";
                return kpNetSetMode;
            }
            
            // A missing url is filled from the entry on the caller's object in memory only, and
            // the file is not written.
            if (string.IsNullOrEmpty(wscbHttpMode.url))
            {
                wscbHttpMode.url = kpNetSetMode.Url;
                tipMessage = "抄表地址未完成设置,请确认后完成设置！";
                return kpNetSetMode;
            }
            else
            {
                // The host comparison ignores case via ToUpper, so "abc" matches "ABC", while
                // ports must be equal. color is a ref parameter and turns green only on a match,
                // otherwise the caller's value and the warning text stay.
                foreach (KpUrl item in kpNetSetMode.KpUrls)
                {
                    if (item.Ip.ToUpper() == wscbHttpMode.ip.ToUpper() && item.Port == wscbHttpMode.Port)
                    {
                        tipMessage = "已配置";
                        color = Color.Green;
                    }
                }
                return kpNetSetMode;
            }
        }
    }
}
