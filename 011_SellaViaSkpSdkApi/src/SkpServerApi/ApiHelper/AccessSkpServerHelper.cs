/*
 * Encodes one CSSZRequest, sends it through the inherited OperateDisk call with 2048 as the second
 * argument, and decodes the returned XML into a new CSSZReply.
 */
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpServerApi.SkpServerMode;
using CSSZRequest = SellaVia.IskpMode.ParaSet.CSSZRequest;

namespace SellaVia.SkpSdkApi.SkpServerApi.ApiHelper
{
    public class AccessSkpServerHelper : BaseSkpHelper
    {

        public static CSSZReply GetFpdyReply(CSSZRequest csszRequest)
        {

            var requestXml = csszRequest.EnCodeRequest();
            string returnXml = OperateDisk(requestXml, 2048);


            var reply = new CSSZReply();
            reply.Decode(returnXml);

            return reply;

        }

    }
}
