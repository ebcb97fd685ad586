using SellaVia.Common.Util.Helpers;

namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 延迟开票推送
    /// </summary>
    public class ReplyInvoicePushRootMode : BaseReplyRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public ReplyInvoicePushMode rows { get; set; }
    }

    /// <summary>
    /// 
    /// </summary>
    public class ReplyInvoicePushMode
    {
        /// <summary>
        /// 
        /// </summary>
        public string result { get; set; }
    }

}
