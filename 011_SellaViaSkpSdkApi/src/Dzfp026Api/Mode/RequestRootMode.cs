/*
 * Base for request roots that carry access_token and serviceKey. access_token starts as the text
 * "access_token" until a caller assigns the real value.
 */
using SellaVia.SkpSdkApi.Fp026ExtendApi;

namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    public class RequestRootMode
    {
        public RequestRootMode()
        {
            this.access_token = "access_token";
        }

        /// <summary>
        /// 申请到的安全密钥
        /// </summary>
        public string access_token { get; set; }//申请到的安全密钥

        /// <summary>
        /// 请求业务唯一标示
        /// </summary>
        public string serviceKey { get; set; }//请求业务唯一标示

    }
}
