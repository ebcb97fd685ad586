/*
 * Requests payment QR code data from `pay/qrcode.do`. The supplied `PaymentQrCodeRequestMode` is
 * serialized at send time and posted through `PostRequest`. The reply is decoded as a
 * `PaymentRePlyWarper`, while transport and decoding failures return a plain `ReplyWarper`
 * carrying only the message.
 */
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using System;

namespace SellaVia.Cszs.Business.HttpSysData
{
    /// <summary>
    /// 付款
    /// </summary>
    public class DoPayment : BaseHttpSys
    {
        private PaymentQrCodeRequestMode PaymentQrCodeRequestRequst { get; set; }



        public DoPayment( PaymentQrCodeRequestMode paymentQrCodeRequestRquest)
        {
            
            // Stored by reference, so edits to the passed object before `SendRequest` are included
            // in the body.
            this.PaymentQrCodeRequestRequst = paymentQrCodeRequestRquest;

        }

        public override string CreateRequestWarper()
        {
            string Json = JsonConvert.SerializeObject(PaymentQrCodeRequestRequst);
            return Json;
        }

        public override string GetRequestUrl()
        {
            return "http://"+Host+"/invoice_cloud/pay/qrcode.do";
        }

        public override ReplyWarper SendRequest()
        {
            string requestData = CreateRequestWarper();

            // A new GUID per call is sent as the request id and also feeds the signing key.
            string reqeustID = Guid.NewGuid().ToString();
            ReplyWarper replyWarper = null;
            string error = "";
            string replyStr = PostRequest(requestData, reqeustID,ref error);
            // A null or empty reply is reported through `error`. That string is empty if the
            // server answered with an empty body.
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


                    // The decoded reply is returned as is, with no comparison of its reply id.
                    replyWarper = JsonConvert.DeserializeObject<PaymentRePlyWarper>(replyStr);

                    return replyWarper;
                }
                catch (Exception ex)
                {
                    replyWarper = new ReplyWarper();
                    // The exception message follows the fixed prefix, so callers still learn why
                    // decoding failed.
                    replyWarper.msg = "解码异常" + ex.Message;
                    return replyWarper;
                }
            }
        }

    }
}
