/*
 * Holds either a bare Result string or the four values Fphm, Fpdm, Kpjzsj and Wszmbh, depending on
 * which constructor builds it; the group the chosen constructor skips stays null.
 */
namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    public class FphmdmMode
    {
        public FphmdmMode(string result)
        {
            Result = result;
        }

        /// <summary>
        /// Leaves Result null, so a caller cannot use Result to tell an instance built this way
        /// apart from a failed one.
        /// </summary>
        public FphmdmMode(string fphm, string fpdm, string kpjzsj,string wszmbh)
        {
            Fphm = fphm;
            Fpdm = fpdm;
            Kpjzsj = kpjzsj;
            Wszmbh = wszmbh;
        }

        /// <summary>
        /// 完税证明号码
        /// </summary>
        public string Wszmbh { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string Kpjzsj { get; set; }

        /// <summary>
        /// 发票号码
        /// </summary>
        public string Fphm { get; set; }

        /// <summary>
        /// 发票代码
        /// </summary>
        public string Fpdm { get; set; }

        /// <summary>
        /// 返回结果
        /// </summary>
        public string Result { get; set; }
    }
}
