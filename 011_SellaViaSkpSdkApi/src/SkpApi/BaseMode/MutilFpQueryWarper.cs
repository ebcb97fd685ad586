using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System.Collections.Generic;


namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// 批量开票请求包装类
    /// </summary>
    public class MutilFpQueryWarper
    {
        /// <summary>
        /// 批量开票
        /// </summary>
        public MutilFpQueryWarper()
        {
            // Starts with an empty batch and empty return strings so an untouched wrapper reads as
            // having no invoices and no error.
            FpWarpers = new List<SingleFpQueryWarper>();
            Returnmsg = "";
            Returncode = "";
        }

        /// <summary>
        /// 发票开票数据列表
        /// </summary>
        public List<SingleFpQueryWarper> FpWarpers { get; set; }

        /// <summary>
        /// 提示信息,为空时有效
        /// </summary>
        public string Returnmsg { get; set; }

        /// <summary>
        /// 提示信息,为空时有效
        /// </summary>
        public string Returncode { get; set; }

    }
}
