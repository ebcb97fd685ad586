/*
 * Pairs a list of JKSJCX monitoring-data replies with a list of FpGpxx entries; the constructor
 * stores both references as given, with no copy and no null check.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SellaVia.Common.Util.SequelMaxNet;


namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 监控数据与购票信息的包装模型
    /// </summary>
    public class GpxxJssjcxWarperMode
    {
        public List<JKSJCXReply> Jssjcxs
        {
            get;
            set;
        }

        public List<FpGpxx> FpGpXxs { get; set; }



        public GpxxJssjcxWarperMode(List<JKSJCXReply> jssjcxs, List<FpGpxx> fpGpXxs)
        {
            this.FpGpXxs = fpGpXxs;
            this.Jssjcxs = jssjcxs;
        }
    }
}
