using System;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 税控盘注册信息: the device details of BaseSkp plus passwords, server, registration code and expiry.
    /// </summary>
    public class T_RegSkpxx : BaseSkp
    {
        public string Id { get; set; }
        public string skpkl { get; set; }
        public string keypwd { get; set; }
        public string svrIp { get; set; }
        public string svrPort { get; set; }
        public string qydzdh { get; set; }
        public string qykhhzh { get; set; }
        public string zcsjbbh { get; set; }
        /// <summary>
        /// 注册码 (xml)
        /// </summary>
        public string zcsj { get; set; }
        public string sqm { get; set; }
        public DateTime dqsj { get; set; }
        public string ProductCode { get; set; }
        public int RunType { get; set; }

        /// <summary>
        /// The invoice type codes of fplxdm (3 characters each, e.g. "004007026"), from the index start on.
        /// </summary>
        public List<string> GetFplxdms(int start)
        {
            List<string> result = GetAllFplxdms();
            return result.GetRange(Math.Min(start, result.Count), result.Count - Math.Min(start, result.Count));
        }

        /// <summary>
        /// Takes over what the disk just reported (skp); passwords, registration and server stay as stored.
        /// </summary>
        public void UpdateSkpData(T_RegSkpxx skp)
        {
            nsrmc = skp.nsrmc;
            swjgdm = skp.swjgdm;
            swjgmc = skp.swjgmc;
            fplxdm = skp.fplxdm;
            dqsz = skp.dqsz;
            qysj = skp.qysj;
            bbh = skp.bbh;
            kpjh = skp.kpjh;
            qylx = skp.qylx;
            blxx = skp.blxx;
            qtkzxx = skp.qtkzxx;
            returncode = skp.returncode;
            returnmsg = skp.returnmsg;
        }

        public List<string> GetAllFplxdms()
        {
            List<string> result = new List<string>();
            string codes = fplxdm ?? "";
            for (int i = 0; i + 3 <= codes.Length; i += 3)
                result.Add(codes.Substring(i, 3));
            return result;
        }
    }
}
