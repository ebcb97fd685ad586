using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// 批量开票请求包装类
    /// </summary>
    public class MutilFpkjWarper
    {
        /// <summary>
        /// 批量开票
        /// </summary>
        public MutilFpkjWarper()
        {
            // The lists and strings start non-null so callers can add invoices and compare
            // Returncode to an empty string without null checks.
            FpWarpers = new List<SingleFpkjWarper>();
            Returnmsg = "";
            Returncode = "";
        }

        /// <summary>
        /// 发票开票数据列表
        /// </summary>
        public List<SingleFpkjWarper> FpWarpers { get; set; }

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
