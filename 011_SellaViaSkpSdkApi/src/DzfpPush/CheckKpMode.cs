namespace SellaVia.SkpSdkApi.DzfpPush
{
    /// <summary>
    /// Carries one invoice XML and its type code in; Result is filled with the check outcome.
    /// </summary>
    public class CheckKpMode
    {
        /// <summary>
        /// 开票服务平台单位税号
        /// </summary>
        public SkpApi.SkpMode.BaseSkpHeadRequest baseSkpHeadRequest { get; set; }
        /// <summary>
        /// xml格式发票信息
        /// </summary>
        public string Xml { get; set; }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string fplxdm { get; set; }
        /// <summary>
        /// 检测结果
        /// </summary>
        public string Result { get; set; }
        
    }
}
