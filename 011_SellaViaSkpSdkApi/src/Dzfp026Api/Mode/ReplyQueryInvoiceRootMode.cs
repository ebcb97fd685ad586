using SellaVia.Common.Util.Helpers;
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 发票查询
    /// </summary>
    public class ReplyQueryInvoiceRootMode : BaseReplyRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public ReplyQueryInvoice rows { get; set; }
    }
    
}
