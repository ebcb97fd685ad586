/*
 * Reply shape for the PDF address call, with the address in rows.url.
 */
using SellaVia.Common.Util.Helpers;

namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 获取pdf地址类
    /// </summary>
    public class ReplyGetPdfUrlRootMode : BaseReplyRootMode
    {
        /// <summary>
        /// rows starts as an empty object, so when the JSON has no rows property, rows.url reads
        /// null instead of throwing.
        /// </summary>
        public ReplyGetPdfUrlRootMode() : base()
        {
            this.rows = new ReplyGetPdfUrlMode();
        }

        /// <summary>
        /// 
        /// </summary>
        public ReplyGetPdfUrlMode rows { get; set; }
    }

    /// <summary>
    /// pdf地址对象
    /// </summary>
    public class ReplyGetPdfUrlMode
    {
        /// <summary>
        /// 
        /// </summary>
        public string url { get; set; }
    }
}
