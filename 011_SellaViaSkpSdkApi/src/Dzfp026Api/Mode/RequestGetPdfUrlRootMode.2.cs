/*
 * Request root whose data carries a single fileKey, beside the inherited access_token and
 * serviceKey.
 */
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    public class RequestGetPdfUrlRootMode : RequestRootMode
    {
        public RequestGetPdfUrlMode data { get; set; }
    }

    public class RequestGetPdfUrlMode
    {
        public string fileKey { get; set; }
    }
}
