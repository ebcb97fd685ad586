using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;

namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 获取pdf地址类
    /// </summary>
    public class RequestGetPdfUrlRootMode : RequestRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public RequestGetPdfUrlMode data { get; set; }
    }

    /// <summary>
    /// pdf地址类
    /// </summary>
    public class RequestGetPdfUrlMode 
    {
        /// <summary>
        /// 文件key
        /// </summary>
        [JsonProperty("fileKey")]
        public string fileKey { get; set; }
    }
}
