namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// Credentials exchanged for the seller-side access token.
    /// </summary>
    public class RequestAccessTokenMode
    {
        /// <summary>
        /// 下发的openid
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string app_secret { get; set; }
    }
}
