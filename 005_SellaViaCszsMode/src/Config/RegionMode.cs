/*
 * Pairs a region name with its region code.
 */
namespace SellaVia.Cszs.Mode.Config
{
    /// <summary>
    /// 行政区域
    /// </summary>
    public class RegionMode
    {
        public string RegionName { get; set; }
        public string RegionCode { get; set; }
    }
}
