using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 返回掌税云的请求对象
    /// </summary>
    public class ReplyAccessBuyTokenRootMode : BaseReplyRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public ReplyAccessBuyTokenDataMode rows { get; set; }
    }

    /// <summary>
    /// data对象
    /// </summary>
    public class ReplyAccessBuyTokenDataMode 
    {
        /// <summary>
        /// data对象
        /// </summary>
        public string Data { get; set; }
    }

    /// <summary>
    /// 六元素对象
    /// </summary>
    public class ReplyAccessBuyToken 
    {
        /// <summary>
        /// 
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string app_secret { get; set; }
    }
}
