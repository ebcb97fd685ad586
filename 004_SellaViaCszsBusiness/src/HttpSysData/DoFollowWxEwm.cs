/*
 * Posts a serialized `FollowWxEwmRequestMode` to the `gzh/ewm.do` endpoint and turns the answer
 * into a `FollowWxEwmReplyWarper`. Transport and decoding failures come back as a plain
 * `ReplyWarper` carrying only a message, so this method never throws for those cases.
 */
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using System;

namespace SellaVia.Cszs.Business.HttpSysData
{
    public class DoFollowWxEwm : BaseHttpSys
    {
        private FollowWxEwmRequestMode paymentRequst { get; set; }



        public DoFollowWxEwm(FollowWxEwmRequestMode paymentRquest)
        {

            // The request object is kept by reference and serialized only when `SendRequest` runs,
            // so later changes to it are included.
            this.paymentRequst = paymentRquest;

        }

        public override string CreateRequestWarper()
        {
            string Json = JsonConvert.SerializeObject(paymentRequst);
            return Json;
        }

        public override string GetRequestUrl()
        {
            return "http://" + Host + "/invoice_cloud/gzh/ewm.do";
        }

        public override ReplyWarper SendRequest()
        {
            string requestData = CreateRequestWarper();

            // A fresh GUID per call serves as the request id and as an input to the signing key.
            string reqeustID = Guid.NewGuid().ToString();
            ReplyWarper replyWarper = null;
            string error = "";
            string replyStr = PostRequest(requestData, reqeustID,ref error);
            // A null or empty reply yields a message equal to `error`. That message is empty when
            // the server answered with an empty body.
            if (string.IsNullOrEmpty(replyStr))
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = error;
                return replyWarper;
            }
            else if (!string.IsNullOrEmpty(error))
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = error;
                return replyWarper;
            }
            else
            {
                try
                {


                    replyWarper = JsonConvert.DeserializeObject<FollowWxEwmReplyWarper>(replyStr);

                    return replyWarper;
                }
                catch (Exception ex)
                {
                    replyWarper = new ReplyWarper();
                    // The decoder's own exception text is appended to the fixed prefix, so the
                    // failure cause stays visible to the caller.
                    replyWarper.msg = "解码异常" + ex.Message;
                    return replyWarper;
                }
            }
        }

    }
}
