/*
 * Pairs a ReplyAccessTokenMode reply with a caller-set DateTime value.
 */
using System;

namespace SellaVia.SkpSdkApi.Fp026ExtendApi.Mode
{
    public class AccessTokenWarper
    {
        public ReplyAccessTokenMode AccessToken { set; get; }

        public DateTime RequestTimeNow { get; set; }

    }
}
