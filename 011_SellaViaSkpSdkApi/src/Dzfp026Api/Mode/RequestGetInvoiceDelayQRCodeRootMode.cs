namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 通过掌税云服务器获取发票延迟开票二维码
    /// </summary>
    public class RequestGetInvoiceDelayQRCodeRootMode : RequestRootMode
    {
        /// <summary>
        /// 获取发票延迟开票二维码实体
        /// </summary>
        public RequestGetInvoiceDelayQRCodeMode data { get; set; }
    }

    /// <summary>
    /// 获取发票延迟开票二维码实体
    /// </summary>
    public class RequestGetInvoiceDelayQRCodeMode
    {
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string nsrsbh { get; set; }
        /// <summary>
        /// 发票延迟开票申请请求订单号
        /// </summary>
        public string order_num { get; set; }
        /// <summary>
        /// 是否走原二维码URL链接 0否1是，默认否
        /// </summary>
        public string isimg { get; set; }
    }
}
