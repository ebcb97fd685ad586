/*
 * Requests a recommendation list for one tax registration from `soft/recommendList.do`. The
 * constructor packs three identifying codes into a `GetAppListRequstMode`. `SendRequest`
 * serializes it, posts it through `PostRequest`, and decodes a `GetAppListReplyWarper` whose reply
 * id must match the request id.
 */
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using System;

namespace SellaVia.Cszs.Business.HttpSysData
{
    public class DoGetAppList : BaseHttpSys
    {
        private GetAppListRequstMode getAppListRequstMode { get; set; }

        /// <summary>
        /// The parameters arrive in the order swjgdm, nsrsbh, skpbh but are assigned by name, so
        /// positional callers must keep that order.
        /// </summary>
        public DoGetAppList(string swjgdm, string nsrsbh, string skpbh)
        {
            this.getAppListRequstMode = new GetAppListRequstMode();
            getAppListRequstMode.nsrsbh = nsrsbh;
            getAppListRequstMode.skpbh = skpbh;
            getAppListRequstMode.swjgdm = swjgdm;
        }

        public override string CreateRequestWarper()
        {
            string Json = JsonConvert.SerializeObject(getAppListRequstMode);
            return Json;
        }

        public override string GetRequestUrl()
        {
            return "http://" + Host + "/invoice_cloud/soft/recommendList.do";
        }

        public override ReplyWarper SendRequest()
        {
            string requestData = CreateRequestWarper();

            // A new GUID per call means each request is verified against its own reply id only.
            string reqeustID = Guid.NewGuid().ToString();

            string error = "";
            string replyStr = PostRequest(requestData, reqeustID,ref error);
            ReplyWarper replyWarper = null;
            // A null reply is wrapped with `error` as its message. That message is empty if the
            // server returned an empty body.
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


                    replyWarper = JsonConvert.DeserializeObject<GetAppListReplyWarper>(replyStr);
                    // A mismatched id leaves the decoded object in place but sets `result` to
                    // false and `msg` to the id error before it is returned.
                    CheckIsRightReply(reqeustID, replyWarper);

                    return replyWarper;
                }
                catch (Exception ex)
                {
                    replyWarper = new ReplyWarper();
                    // A null decoding result also ends here, because `CheckIsRightReply`
                    // dereferences it.
                    replyWarper.msg = "解码异常" + ex.Message;
                    return replyWarper;
                }
            }
        }

    }
}
