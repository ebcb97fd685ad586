using Newtonsoft.Json;
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 通过掌税云服务器获取六元素
    /// </summary>
    public class RequestAccessBuyTokenMode
    {
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        [JsonProperty("nsrsbh")]
        public string nsrsbh { get; set; }
        /// <summary>
        /// 随机字符串20位
        /// </summary>
        [JsonProperty("random")]
        public string random { get; set; }
        /// <summary>
        /// 13位毫秒时间戳
        /// </summary>
        [JsonProperty("timestamp")]
        public string timestamp { get; set; }
        /// <summary>
        /// MD5(Base64(MD5(nsrsbh)+"_"+timestamp+"_"+random))
        /// </summary>
        [JsonProperty("key")]
        public string key { get; set; }
    }

    /// <summary>
    /// 加密请求设备认证实体(访问掌税云服务器)
    /// </summary>
    public class RequestAccessBuyTokenWarperMode
    {
        /// <summary>
        /// 
        /// </summary>
        public string data { get; set; }
    }

}
