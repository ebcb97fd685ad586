/*
 * Extends BaseReplyRootMode with one rows property holding a ReplyAccessTokenMode; the constructor
 * does nothing.
 */
using SellaVia.SkpSdkApi.Dzfp026Api.Mode;

namespace SellaVia.SkpSdkApi.Fp026ExtendApi.Mode
{
    public class ReplyAccessTokenRootMode : BaseReplyRootMode
    {
        public ReplyAccessTokenRootMode()
        {

        }

        public ReplyAccessTokenMode rows { get; set; }
    }
}
