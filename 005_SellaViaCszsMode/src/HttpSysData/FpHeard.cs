/*
 * Plain holder for three string properties, skpbh, nsrsbh and fplxdm, with no logic.
 */
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class FpHeard
    {
        public string skpbh { get; set; }

        public string nsrsbh { get; set; }

        public string fplxdm { get; set; }
    }
}
