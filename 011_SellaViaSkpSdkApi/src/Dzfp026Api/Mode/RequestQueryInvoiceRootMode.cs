namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 查询请求
    /// </summary>
    public class RequestQueryInvoiceRootMode : RequestRootMode
    {
     
        public RequestQueryInvoiceMode data { get; set; }

    }

    public class RequestQueryInvoiceMode
    {
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fp_dm { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string fp_hm { get; set; }
        /// <summary>
        /// 校验码后六位;
        /// </summary>
        public string jym { get; set; }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        public string GetCxtj()
        {
            // Joins the code with the number twice, e.g. code "A" and number "7" give "A77".
            return fp_dm + fp_hm + fp_hm;
        }
    }
}
