/*
 * Plain holder for two string fields, expire_in and access_token, both left unparsed.
 */
namespace SellaVia.SkpSdkApi.Fp026ExtendApi.Mode
{
    public class ReplyAccessTokenMode
    {
        public string expire_in { get; set; }

        public string access_token { get; set; }
    }
}
