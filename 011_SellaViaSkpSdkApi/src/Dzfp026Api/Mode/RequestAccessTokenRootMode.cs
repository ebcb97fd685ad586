using Newtonsoft.Json;
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 通过掌税云服务器获取access_token
    /// </summary>
    public class RequestAccessTokenRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public RequestAccessTokenMode data { get; set; }
    }

    /// <summary>
    /// 通过掌税云服务器获取access_token实体
    /// </summary> 
    public class RequestAccessTokenMode
    {
        /// <summary>
        /// 用户采购掌税通的商户号
        /// </summary>
        [JsonProperty("openid")]
        public string openid { get; set; }
        /// <summary>
        /// 在掌税通商户后台中为该商户生成的密钥 外部使用方不需要调用，在厂商内部测试使用
        /// </summary>
        [JsonProperty("app_secret")]
        public string app_secret { get; set; }
    }

}
