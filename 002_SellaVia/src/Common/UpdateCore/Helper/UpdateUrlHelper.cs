/*
 * Asks a remote addressing service where a given app's update FTP server is, then writes host,
 * port, user, password, passive mode and base folder into the passed PublishAppConfig. The request
 * is posted as a parameter set built by PostHelper, and the reply's rows are decrypted and parsed,
 * with only the first row used. True means the config can be used as it is, and false means the
 * lookup failed and the FTP folders were blanked.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using SellaVia.Common.Util.Helpers;
using System;
using System.Collections.Generic;
using System.Text;

namespace SellaVia.Common.UpdateCore.Helper
{
    public class UpdateUrlHelper
    {
        /// <summary>
        /// 拉取更新信息url
        /// </summary>
        /// <param name="appCode"></param>
        /// <param name="publishAppConfig"></param>
        /// <returns></returns>
        public static bool GetAppUpdateUrl(PublishAppConfig publishAppConfig, string appCode)
        {
            //内部机器不走云端拉
            if ((publishAppConfig.VersionName != "试用版" && publishAppConfig.VersionName != "公测版"
                &&publishAppConfig.VersionName!= "正式版") || string.IsNullOrEmpty(appCode))
            {
                // Editions other than trial, public beta and release, or an empty app code, leave
                // the config untouched and still report success.
                return true;
            }
            try
            {
                Dictionary<string, string> paramsList = new Dictionary<string, string>();
                paramsList.Add("nsrsbh", "");
                paramsList.Add("swjgdm", "");
                paramsList.Add("soft_code", appCode);
                paramsList.Add("ip", "127.0.0.1");
                paramsList.Add("version_name", publishAppConfig.VersionName);
                paramsList.Add("region_id", "");
                paramsList.Add("city_id", "");

                string paramContent = PostHelper.GetPostParam(paramsList);
                string retContent = "";
                retContent = PostHelper.PostJsonUtf8("http://update.example:8580/faddressing/query/addr.do", paramContent, 100000);
                ReplyUpdateUrlWarper retMode = Newtonsoft.Json.JsonConvert.DeserializeObject<ReplyUpdateUrlWarper>(retContent);
                // Any result other than SUCCESS clears both FTP folder fields, so the config keeps
                // no base folder from an earlier lookup.
                if (retMode.result != "SUCCESS")
                {
                    publishAppConfig.FtpBaseFolder = "";
                    publishAppConfig.FtpSiteFolder = "";
                    return false;
                }
                string retRows = EncryptHelper.HyDecrypt(retMode.rows);
                List<ReplyUpdateUrlMode> rowList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ReplyUpdateUrlMode>>(retRows);
                // Only the first decrypted row is read. An empty list throws here, and the catch
                // below handles it.
                publishAppConfig.IP = rowList[0].host;
                publishAppConfig.Port = Convert.ToInt32(rowList[0].port);

                publishAppConfig.UserName = rowList[0].user;
                // The password arrives as comma-separated signed byte values. Negative values are
                // shifted by 256, so "-1" becomes 255 and "72" stays 72, and the bytes are then
                // DES-decrypted as GBK text.
                string[] pass = rowList[0].passwd.Split(',');
                byte[] passBuffer = new byte[pass.Length];
                for (int i = 0; i < pass.Length; i++)
                {
                    if (Convert.ToInt32(pass[i]) >= 0)
                    {
                        passBuffer[i] = Convert.ToByte(pass[i]);
                    }
                    else
                    {
                            passBuffer[i] = Convert.ToByte(Convert.ToInt32(pass[i]) + 256);
                    }
                }
                //逆算法
                publishAppConfig.Password = EncryptHelper.DESDecrypt(passBuffer, "YOUR_KEY", Encoding.GetEncoding("GBK"));
                publishAppConfig.UsePassive = rowList[0].passive;

                publishAppConfig.FtpBaseFolder = rowList[0].url;
                publishAppConfig.FtpSiteFolder = "";
                // Only one kind of trailing separator is trimmed, but TrimEnd removes every repeat
                // of it, so "a/b//" becomes "a/b".
                if (publishAppConfig.FtpBaseFolder.EndsWith("/"))
                {
                    publishAppConfig.FtpBaseFolder = publishAppConfig.FtpBaseFolder.TrimEnd("/".ToCharArray());
                }
                else if (publishAppConfig.FtpBaseFolder.EndsWith("\\"))
                {
                    publishAppConfig.FtpBaseFolder = publishAppConfig.FtpBaseFolder.TrimEnd("\\".ToCharArray());
                }
                return true;
            }
            catch (Exception ex)
            {
                // Network, parse, index and decrypt failures all end here, with both folders
                // blanked and false returned.
                publishAppConfig.FtpBaseFolder = "";
                publishAppConfig.FtpSiteFolder = "";
                return false;
            }
        }
    }
}
