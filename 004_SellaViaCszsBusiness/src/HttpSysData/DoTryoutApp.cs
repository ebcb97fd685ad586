/*
 * Sends a TryoutAppRequstMode to the softUse/checkInfo.do endpoint and returns the reply. The
 * request object given to the constructor is serialized unchanged. SendRequest posts it with a new
 * GUID. It returns a msg-only ReplyWarper when the response is empty or PostRequest reports a
 * message; otherwise it parses the body as TryoutAppWarper, which callers can cast the result to.
 */
#region using

using System;
using SellaVia.Cszs.Mode.HttpSysData;
using Newtonsoft.Json;

#endregion using

namespace SellaVia.Cszs.Business.HttpSysData
{
    public class DoTryoutApp : BaseHttpSys
    {
        private TryoutAppRequstMode tryoutAppRequstMode { get; set; }

        public DoTryoutApp(TryoutAppRequstMode tryoutAppRequstMode)
        {
            this.tryoutAppRequstMode = tryoutAppRequstMode;
        }

        public override string CreateRequestWarper()
        {
            var json = JsonConvert.SerializeObject(tryoutAppRequstMode);
            return json;
        }

        public override string GetRequestUrl()
        {
            return @"http://" + Host + @"/invoice_cloud/softUse/checkInfo.do";
        }

        public override ReplyWarper SendRequest()
        {
            // Serializing the stored object always yields a JSON string, "null" when the object is
            // null, so the payload is not checked before posting.
            var json = CreateRequestWarper();
            var requestGuid = Guid.NewGuid().ToString();
            ReplyWarper replyWarper = null;
            string msg = "";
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
            try
            {
                // Decode failures and exceptions from CheckIsRightReply both end in the catch and
                // come back as a msg-only ReplyWarper.
                replyWarper = JsonConvert.DeserializeObject<TryoutAppWarper>(response);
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
