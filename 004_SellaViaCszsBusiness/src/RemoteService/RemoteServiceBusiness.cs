/*
 * Reports whether a program is installed by reading the string value TypePath under a fixed HKLM
 * subkey. The private reader returns a path and a fixed type name, and IsInstallQQ turns them into
 * a true/false result plus those two values.
 */
using System;
using Microsoft.Win32;

namespace SellaVia.Cszs.Business.RemoteService
{
    public class RemoteServiceBusiness
    {
        /// <summary>
        /// 是否安装QQ
        /// </summary>
        /// <param name="QQVersion">版本号</param>
        /// <param name="QQPath">安装路径</param>
        /// <returns>返回检测结果</returns>
        public static bool IsInstallQQ(ref string QQVersion, ref string QQPath)
        {
            bool ret = false;
            // The ref outputs are cleared first, so a false result never hands back the caller's
            // earlier values.
            QQVersion = string.Empty;
            QQPath = string.Empty;
            try
            {
                string str_QQPath;
                string str_QQVersion;
                GetQQPath(out str_QQPath, out str_QQVersion);
                // The path comes back empty after any registry failure, so true requires a string
                // value that was actually found. The type name is set as soon as the subkey open
                // is attempted, even if that open fails.
                if (!string.IsNullOrEmpty(str_QQPath) && !string.IsNullOrEmpty(str_QQVersion))
                {
                    ret = true;
                    QQVersion = str_QQVersion;
                    QQPath = str_QQPath;
                }
            }
            catch (Exception)
            {
                //确保返回值为false
                return false;
            }

            return ret;
        }

        static void GetQQPath(out string str_QQPath, out string str_QQVersion)
        {
            String path = string.Empty; //默认QQ的安装路径
            string QQ_TypeName = string.Empty; //默认QQ的安装版本
            String subKey = @"TypePath";
            object regValue = null;
            RegistryValueKind kind;
            RegistryKey reg_local = null;
            RegistryKey rKey = null;
            try
            {
                reg_local = Registry.LocalMachine;
                if (rKey == null)
                {
                    rKey = reg_local.OpenSubKey(@"SOFTWARE\Tencent\PlatForm_Type_List\3", false);
                    QQ_TypeName = "QQ";
                    subKey = @"TypePath";
                }
                // When OpenSubKey returned null this call throws, and the empty catch leaves the
                // path empty. A missing value makes GetValueKind throw in the same way.
                regValue = rKey.GetValue(subKey);
                kind = rKey.GetValueKind(subKey);
                // Only the plain String kind is accepted; ExpandString and every other kind leave
                // the path empty.
                if (kind == RegistryValueKind.String)
                {
                    path = regValue.ToString();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (reg_local != null)
                {
                    reg_local.Close();
                    reg_local = null;
                }
                if (rKey != null)
                {
                    rKey.Close();
                    rKey = null;
                }
            }
            str_QQPath = path;
            str_QQVersion = QQ_TypeName;
        }
    }
}
