/*
 * Asks `online/help.do` for service contact information for one registration. The constructor
 * fills a `SeverTelInfoRequestMode` from three codes. `SendRequest` posts it and decodes a
 * `SeverTelInfoReplyWarper`, returning a message-only `ReplyWarper` when the call or decoding
 * fails.
 */
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using System;

namespace SellaVia.Cszs.Business.HttpSysData
{
    public class DoGetServerInfo : BaseHttpSys
    {

        /// <summary>
        /// A public field that is serialized at send time, so its members can be adjusted between
        /// construction and `SendRequest`.
        /// </summary>
        public SeverTelInfoRequestMode SeverTelInfoRequest;



        /// <summary>
        /// Arguments map by name into the request, and the positional order is swjgdm, nsrsbh,
        /// skpbh.
        /// </summary>
        public DoGetServerInfo( string swjgdm, string nsrsbh, string skpbh)
        {
            this.SeverTelInfoRequest = new SeverTelInfoRequestMode();
            SeverTelInfoRequest.nsrsbh = nsrsbh;
            SeverTelInfoRequest.skpbh = skpbh;
            SeverTelInfoRequest.swjgdm = swjgdm;
           

            
        }

        public override string GetRequestUrl()
        {
            return "http://" + Host + "/invoice_cloud/online/help.do";
        }

        public override string CreateRequestWarper()
        {
            string Json = JsonConvert.SerializeObject(SeverTelInfoRequest);
            return Json;
        }

        public override ReplyWarper SendRequest()
        {
            string requestData = CreateRequestWarper();

            // A new GUID per call serves as both the request id and an input to the signing key.
            string reqeustID = Guid.NewGuid().ToString();
            ReplyWarper replyWarper = null;
            string error = "";
            string replyStr = PostRequest(requestData, reqeustID,ref error);
            // A null or empty reply gives a message equal to `error`, which is empty when the body
            // itself was empty.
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


                    // The decoded reply is returned without comparing its reply id to the request
                    // id.
                    replyWarper = JsonConvert.DeserializeObject<SeverTelInfoReplyWarper>(replyStr);

                    return replyWarper;
                }
                catch (Exception ex)
                {
                    replyWarper = new ReplyWarper();
                    // Decoding errors keep the exception text after the fixed prefix.
                    replyWarper.msg = "解码异常" + ex.Message;
                    return replyWarper;
                }
            }
        }

    }
}
