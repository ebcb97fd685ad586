/*
 * Holds one invoice type's code, name and count of invoices not yet uploaded.
 */
namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// 发票类型未上传发票数量
    /// </summary>
    public class FpUpLoadStateMode
    {
        public string Fplxdm { get; set; }
        public string Fplxmc { get; set; }
        public int UnUpLoadCount { get; set; }
    }
}
