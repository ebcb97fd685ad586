/*
 * Defines a request holding ypph, pcGuid and a list of SysPrintSetMode print settings.
 */
using System.Collections.Generic;
using SellaVia.SkpSdkApi.kp;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class SysKpPrintRequestParam
    {
        /// <summary>
        /// dyjcs starts empty, so items can be added at once.
        /// </summary>
        public SysKpPrintRequestParam()
        {
            this.dyjcs = new List<SysPrintSetMode>();
        }
        public string ypph { get; set; }
        public string pcGuid { get; set; }
        public List<SysPrintSetMode> dyjcs { get; set; }
    }
    public class SysPrintSetMode : FpPrintSetMode
    {
        /// <summary>
        /// There is no parameterless constructor; fplxdm is passed on to the FpPrintSetMode base.
        /// </summary>
        public SysPrintSetMode(string fplxdm)
            : base(fplxdm)
        {
        }
        public string fplxdm { get; set; }
        public string dbjl { get; set; }
    }
}
