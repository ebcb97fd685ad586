/*
 * Posts a payment-result query to the invoice_cloud pay/results.do endpoint and returns the reply.
 * CreateRequestWarper serializes the query object passed to the constructor as it is. SendRequest
 * tags the post with a new GUID. An empty response, or an error message from PostRequest, becomes
 * a ReplyWarper carrying only msg; otherwise the body is parsed as SelectPaymentWarper.
 */
#region using

using SellaVia.Cszs.Mode.HttpSysData;
using Newtonsoft.Json;
using System;

#endregion using

namespace SellaVia.Cszs.Business.HttpSysData
{
    public class DoSelectPayment : BaseHttpSys
    {
        private QueryRushServerPayRequestMode queryRushServerPayRequestMode { get; set; }

        public DoSelectPayment(QueryRushServerPayRequestMode queryRushServerPayRequestMode)
        {
            this.queryRushServerPayRequestMode = queryRushServerPayRequestMode;
        }

        public override string CreateRequestWarper()
        {
            var json = JsonConvert.SerializeObject(queryRushServerPayRequestMode);
            return json;
        }

        public override string GetRequestUrl()
        {
            return @"http://" + Host + @"/invoice_cloud/pay/results.do";
        }

        public override ReplyWarper SendRequest()
        {
            var json = CreateRequestWarper();
            if (json == null)
                return null;

            var requestGuid = Guid.NewGuid().ToString();
            ReplyWarper replyWarper = null;
            string msg = "";
            // msg is filled by PostRequest through ref. A message takes precedence over any
            // response body that also came back.
            var response = PostRequest(json, requestGuid, ref msg);
            if (string.IsNullOrEmpty(response))
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = msg;
                return replyWarper;
            }
            if (!string.IsNullOrEmpty(msg))
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = msg;
                return replyWarper;
            }
            // Exceptions from CheckIsRightReply land in the same catch as JSON errors, so both are
            // reported with the decode-error prefix.
            try
            {
                replyWarper = JsonConvert.DeserializeObject<SelectPaymentWarper>(response);
                CheckIsRightReply(requestGuid, replyWarper);
                return replyWarper;
            }
            catch (Exception ex)
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = "解码异常" + ex.Message;
                return replyWarper;
            }
        }
    }
}
