/*
 * Pairs one Ifp value with a sequence of Ifp_mx values; the class only holds them.
 */
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class FpWraper
    {
        public Ifp fp { get; set; }

        public IEnumerable<Ifp_mx> fpmx { get; set; }
    }
}
