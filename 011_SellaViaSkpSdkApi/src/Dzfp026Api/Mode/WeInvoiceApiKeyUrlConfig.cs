using System;
using SellaVia.SkpSdkApi.Dzfp026Api.Mode;
using SellaVia.SkpSdkApi.Fp026ExtendApi.Mode;

namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// Shared, process-wide token cache and endpoint table. The token references are volatile so
    /// other threads see a new token at once, but AccessTokenTime is written separately and is not
    /// updated together with them.
    /// </summary>
    public class WeInvoiceApiKeyUrlConfig
    {
        /// <summary>
        /// 申请到的买方安全密钥
        /// </summary>
        public volatile static ReplyAccessBuyToken AccessBuytoken;
        /// <summary>
        /// 安全密钥失效时间
        /// </summary>
        public static DateTime AccessTokenTime;
        /// <summary>
        /// 卖方安全时间失效
        /// </summary>
        public volatile static AccessTokenWarper AccessTokenWarper;

        /// <summary>
        /// 服务器local
        /// </summary>
        public const string HttpHost = "http://open.einvoice-platform.example";
        /// <summary>
        /// 申请买方access token
        /// </summary>
        public const string RequestAccessbuyTokenUrl = HttpHost + "/open_access/access/buytoken.open";
        /// <summary>
        /// 请求安全token
        /// </summary>
        public const string RequestAccessTokenUrl = HttpHost + "/open_access/access/token.open";

        /// <summary>
        /// 请求业务URL地址
        /// </summary>
        public const string RequestBussUrl = HttpHost + "/open_access/buss/exec.open";


        /// <summary>
        /// 获取PdfURL
        /// </summary>
        public const string GetPdfUrlService_key = "ep_pdf_getPdfUrl";//接口KEY

        /// <summary>
        /// 获取PDF的KEY
        /// </summary>
        public const string CreatePdfService_key = "ebi_InvoiceHandle_newPDFInvoice";//接口KEY
        /// <summary>
        /// 接口KEY
        /// </summary>
        public const string InvoicePushService_key = "ebi_InvoiceHandle_newInvoiceDelay";

        /// <summary>
        /// 接口KEY
        /// </summary>
        public const string QueryInvoiceService_key = "ebi_InvoiceHandle_queryInvoice4DMDH";

        /// <summary>
        /// 接口KEY
        /// </summary>
        public const string ep_pdf_getPdfImgByte = "ep_pdf_getPdfImgByte";

        /// <summary>
        /// 接口KEY
        /// </summary>
        public const string ebi_InvoiceHandle_getInvoiceDelayQRCode = "ebi_InvoiceHandle_getInvoiceDelayQRCode";

    }
}
