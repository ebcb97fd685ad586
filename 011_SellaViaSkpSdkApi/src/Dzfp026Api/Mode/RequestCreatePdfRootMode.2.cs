/*
 * Wraps a RequestCreatePdfMode as data, beside the inherited access_token and serviceKey.
 */
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    public class RequestCreatePdfRootMode : RequestRootMode
    {
        /// <summary>
        /// 生成PDF请求
        /// </summary>
        public RequestCreatePdfMode data { get; set; }
    }
}
