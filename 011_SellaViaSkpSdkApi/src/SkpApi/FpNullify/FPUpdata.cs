/*
 * Carries an invoice's Fpdm, Fphm and Fplxdm together with two extra text values and a Result
 * string; every property is a plain get/set with no checks, so nulls pass through unchanged.
 */
namespace SellaVia.SkpSdkApi.SkpApi.FpNullify
{
    public class FPUpdata
    {
        /// <summary>
        /// Leaves every property null until it is assigned.
        /// </summary>
        public FPUpdata() { }

        public FPUpdata(string fpdm, string fphm,string fplxdm)
        {
            Fpdm = fpdm;

            Fphm = fphm;

            Fplxdm = fplxdm;
        }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string Fpdm { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string Fphm { get; set; }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string Fplxdm { get; set; }

        /// <summary>
        /// Backing store for sfzhm; no other member of the class reads or writes it.
        /// </summary>
        private string kzzz1;
        /// <summary>
        /// 完税证明中的身份证号码
        /// </summary>
        public string sfzhm
        {
            set
            {
                kzzz1 = value;
            }

            get
            {
                return kzzz1;
            }
        }

        /// <summary>
        /// Backing store for dkrmc, handled the same way as kzzz1.
        /// </summary>
        private string kzzz2;

        /// <summary>
        /// 完税证发票上打票人
        /// </summary>

        public string dkrmc 
        {
            set 
            {
                kzzz2 = value;
            }

            get 
            {
                return kzzz2;
            }
        }

        /// <summary>
        /// 返回结果
        /// </summary>
        public string Result { get; set; }
    }
}
