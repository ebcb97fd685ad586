/*
 * Posts a payment request for one tax registration to `askfor/payment.do`. The constructor fills a
 * `RushServerPayRequestMode` from three codes plus a fixed `rjbh` value. `SendRequest` posts it,
 * decodes a `RushServerPayReplyWarper`, and checks the reply id against the request id. Failures
 * surface as a message-only `ReplyWarper`.
 */
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using System;
using SellaVia.Cszs.Mode.Config;

namespace SellaVia.Cszs.Business.HttpSysData
{
    public class DoRushServerPay : BaseHttpSys
    {
        private RushServerPayRequestMode rushServerPayRequest;

        /// <summary>
        /// The parameter order is swjgdm, nsrsbh, skpbh, and each value is assigned by name into
        /// the request.
        /// </summary>
        public DoRushServerPay(string swjgdm, string nsrsbh, string skpbh)
        {
            this.rushServerPayRequest = new RushServerPayRequestMode();
            rushServerPayRequest.nsrsbh = nsrsbh;
            rushServerPayRequest.skpbh = skpbh;
            // This value is the same on every request regardless of the constructor arguments.
            rushServerPayRequest.rjbh = "CSZS2017";
            rushServerPayRequest.swjgdm = swjgdm;
        }

        public override string GetRequestUrl()
        {
            return "http://" + Host + "/invoice_cloud/askfor/payment.do";
        }

        public override string CreateRequestWarper()
        {
            string Json = JsonConvert.SerializeObject(rushServerPayRequest);
            return Json;
        }

        public override ReplyWarper SendRequest()
        {
            string requestData = CreateRequestWarper();

            // A new GUID per call, so only this call's reply can pass the id check below.
            string reqeustID = Guid.NewGuid().ToString();
            ReplyWarper replyWarper = null;
            string error = "";
            string replyStr = PostRequest(requestData, reqeustID,  ref error);
            // A null or empty reply is wrapped with `error` as its message. That message is empty
            // when the body itself was empty.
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


                    replyWarper = JsonConvert.DeserializeObject<RushServerPayReplyWarper>(replyStr);

                    // A mismatch sets `result` to false and fills `msg` but still returns the
                    // decoded object. A null decode throws here and is caught below.
                    CheckIsRightReply(reqeustID, replyWarper);

                    return replyWarper;
                }
                catch (Exception ex)
                {
                    replyWarper = new ReplyWarper();
                    // Any decoding failure keeps the exception text after the fixed prefix.
                    replyWarper.msg = "解码异常" + ex.Message;
                    return replyWarper;
                }
            }
        }
    }
}
