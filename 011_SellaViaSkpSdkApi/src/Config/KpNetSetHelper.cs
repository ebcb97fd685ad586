/*
 * Turns DataTable rows into KpNetSetMode records, each with a list of IP and port endpoints. It
 * also finds a record whose SiteCode matches the first six characters of a code, or failing that
 * the first three. LoadKpCbdz builds the list from the table's Chinese-named columns. FindCbdz
 * searches any such list it is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Sockets;
using SellaVia.NetSocket.Util;

namespace SellaVia.SkpSdkApi.Config
{
    public class KpNetSetHelper
    {
        public static List<KpNetSetMode> KpNetSets { get; set; }

        /// <summary>
        /// A non-null KpNetSets is returned as is, without reading dataTable. A list built here is
        /// only returned, never stored in KpNetSets, so the next call builds it again unless the
        /// caller assigns it.
        /// </summary>
        public static List<KpNetSetMode> LoadKpCbdz(DataTable dataTable)
        {
            if (KpNetSets != null)
            {
                return KpNetSets;
            }
            List<KpNetSetMode> kpCbdzs = new List<KpNetSetMode>();
            foreach (DataRow row in dataTable.Rows)
            {
                var cbdz = row["抄报地址"].ToString();
                // Only the exact text "0" drops a row; the test runs before Trim, so " 0" is kept.
                if (cbdz == "0")
                {
                    continue;
                }
                KpNetSetMode kpCbdz = new KpNetSetMode();

                kpCbdz.ProvinceSiteCode = row["省级编码"].ToString().Trim();
                kpCbdz.SpliceCase = row["特殊情况"].ToString().Trim();
                kpCbdz.SiteCode = row["抄报地址"].ToString().Trim();
                kpCbdz.SiteName = row["省市"].ToString().Trim();
                kpCbdz.Note = row["备注"].ToString().Trim();
                kpCbdz.Url = row["后缀"].ToString().Trim();
                kpCbdz.RzptUrl = row["认证平台"].ToString().Trim();
                string bmdzString = row["公网地址及端口号"].ToString().Trim();
                string[] strIps = bmdzString.Split('\n');
                kpCbdz.KpUrls = new List<KpUrl>();
                foreach (var strIp in strIps)
                {
                    string[] temps = strIp.Split(':');
                    KpUrl kpurl = new KpUrl();
                    kpurl.Ip = temps[0].Trim();
                    kpurl.Port = Convert.ToInt32(temps[1].Trim());
                    kpCbdz.KpUrls.Add(kpurl);
                }
                kpCbdzs.Add(kpCbdz);
            }
            return kpCbdzs;
        }


    }


    public class KpNetSetMode
    {
        public string ProvinceSiteCode { get; set; }
        public string SiteCode { get; set; }
        public string SpliceCase { get; set; }//特殊情况

        public string SiteName { get; set; }

        public List<KpUrl> KpUrls { get; set; }
        /// <summary>
        /// 后缀
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 认证跳转地址
        /// </summary>
        public string RzptUrl { get; set; }

        public string Note { get; set; }

        public static KpNetSetMode FindCbdz(List<KpNetSetMode> kpNetSets, string swjgdm)
        {

            // A non-empty swjgdm must have at least six characters or Substring throws. E.g.
            // "1234567" is matched against SiteCode "123456" first, then "123", and the result is
            // null if neither exists.
            if (string.IsNullOrEmpty(swjgdm))
            {
                return null;
            }
            //查找行业编码
            string tempSiteCode = swjgdm.Substring(0, 6);

            KpNetSetMode kpCbdzItem = kpNetSets.Find(p => p.SiteCode == tempSiteCode);
            if (kpCbdzItem == null)
            {
                tempSiteCode = swjgdm.Substring(0, 3);
                kpCbdzItem = kpNetSets.Find(p => p.SiteCode == tempSiteCode);
            }
            if (kpCbdzItem == null)
            {
                return null;
            }

            return kpCbdzItem;
        }

    }

    public class KpUrl
    {
        public string Ip { get; set; }
        public int Port { get; set; }
    }


}
