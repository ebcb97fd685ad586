/*
 * Holds an invoice code and number; the two-argument constructor sets both, and the empty one
 * leaves them null.
 */
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 发票缓存
    /// </summary>
    public class RequestCreate026PdfMode
    {
        public RequestCreate026PdfMode()
        {

        }

        public RequestCreate026PdfMode(string fpdm,string fphm)
        {
            this.fpdm = fpdm;
            this.fphm = fphm;
        }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fpdm { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string fphm { get; set; }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        public string GetCxtj()
        {
            // Plain concatenation with no separator, where null parts count as empty; e.g. fpdm
            // "A1" and fphm "B2" give "A1B2B2".
            return fpdm + fphm + fphm;
        }
    }
}
