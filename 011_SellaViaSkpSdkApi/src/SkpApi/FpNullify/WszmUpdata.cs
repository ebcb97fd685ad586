/*
 * Holds wszmhm, fpdm, fphm and a Result string for an update; each property is a plain wrapper
 * over a private field with no validation.
 */
namespace SellaVia.SkpSdkApi.SkpApi.FpNullify
{
    /// <summary>
    /// 完税证明更新模型类
    /// </summary>
    public class WszmUpdata
    {
        /// <summary>
        /// 完税证明号码
        /// </summary>
        private string Id;
        /// <summary>
        /// Id is reached only through wszmhm, as dqfpdm is only through fpdm and dqfphm only
        /// through fphm.
        /// </summary>
        public string wszmhm 
        {
            set 
            {
                Id = value;
            }

            get
            {
                return Id;
            }
        }

        /// <summary>
        /// 发票代码
        /// </summary>
        private string dqfpdm;
        /// <summary>
        /// Nothing trims or checks the code, so an empty or null value is stored as given.
        /// </summary>
        public string fpdm
        {
            set
            {
                dqfpdm = value;
            }
            get
            {
                return dqfpdm;
            }
        }

        /// <summary>
        /// 发票号码
        /// </summary>
        private string dqfphm;
        public string fphm 
        {
            set
            {
                dqfphm = value;
            }
            get
            {
                return dqfphm;
            }
        }

        /// <summary>
        /// 返回结果
        /// </summary>
        public string Result { get; set; }
    }
}
