/*
 * Reply shape for the delay-invoice QR code call: the common reply fields come from
 * BaseReplyRootMode, and rows carries qrcode and qrcodeurl when the service fills them.
 */
using SellaVia.Common.Util.Helpers;
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    public class ReplyGetInvoiceDelayQRCodeRootMode : BaseReplyRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public ReplyGetInvoiceDelayQRCodeMode rows { get; set; }
    }
    public class ReplyGetInvoiceDelayQRCodeMode 
    {
        /// <summary>
        /// 
        /// </summary>
        public string qrcode { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string qrcodeurl { get; set; }
    }
}
