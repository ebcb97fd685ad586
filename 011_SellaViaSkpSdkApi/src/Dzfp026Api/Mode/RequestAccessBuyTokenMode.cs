using SellaVia.SkpSdkApi.Fp026ExtendApi;

namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 申请买方access_token请求实体
    /// </summary>
    public class RequestAccessBuyTokenMode
    {
        /// <summary>
        /// 购买方企业纳税人识别号
        /// </summary>
        public string nsrsbh { get; set; }
        /// <summary>
        /// 1970年以来毫秒值
        /// </summary>
        public string timestamp {get;set;}
        /// <summary>
        /// 随机数（0-9以内均匀分布的随机数）
        /// </summary>
        public string random { get; set; }
        /// <summary>
        /// 所以当为买方申请access_token时key必须为buy_access_token
        /// </summary>
        public string key { get; set; }
      
    }
}
