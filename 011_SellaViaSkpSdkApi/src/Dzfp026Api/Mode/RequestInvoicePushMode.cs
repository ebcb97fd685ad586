namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// Envelope that asks the platform to deliver an issued invoice to the buyer by phone or email.
    /// </summary>
    public class RequestInvoicePushRootMode : RequestRootMode
    {
        public RequestInvoicePushMode data { get; set; }
    }

    public class RequestInvoicePushMode
    {
        public RequestInvoicePushMode()
        {

        }
        /// <summary>
        /// 接收电子发票
        /// </summary>
        /// <param name="nsrsbh"></param>
        /// <param name="order_num"></param>
        /// <param name="jff_phone"></param>
        /// <param name="jff_email"></param>
        public RequestInvoicePushMode(string nsrsbh,string order_num,string jff_phone,string jff_email)
        {
            this.nsrsbh = nsrsbh;
            this.order_num = order_num;
            this.jff_phone = jff_phone;
            this.jff_email = jff_email;
        }
        /// <summary>
        /// 发送企业纳税人识别号
        /// </summary>
        public string nsrsbh { get; set; }
        /// <summary>
        /// 订单号，发送方编写，发送方唯一
        /// </summary>
        public string order_num { get; set; }
        /// <summary>
        /// 接收方电话
        /// </summary>
        public string jff_phone { get; set; }
        /// <summary>
        /// 接收方邮箱
        /// </summary>
        public string jff_email { get; set; }
    }
}
