/*
 * Pairs a settable DataTable with a settable string CheckResult and holds nothing else.
 */
using System.Data;

namespace SellaVia.SkpSdkApi.DzfpPush
{
    public class CheckDataTableMode
    {
        public DataTable DataTable { get; set; }
        public string CheckResult { get; set; }
        
    }
}
