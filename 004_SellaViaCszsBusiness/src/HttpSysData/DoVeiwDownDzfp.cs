/*
 * Posts a VeiwDownDzfpRequestMode built from pzxh and bz to the dzfp/xz.do endpoint and returns
 * the parsed reply. The request is created once in the constructor and serialized on each
 * CreateRequestWarper call. SendRequest tags the post with a new GUID. A successful body is parsed
 * as VeiwDownDzfpRePlyWarper, the type a caller has to cast to for its extra fields.
 */
#region using

using SellaVia.Cszs.Mode.HttpSysData;
using Newtonsoft.Json;
using System;

#endregion using

namespace SellaVia.Cszs.Business.HttpSysData
{
    public class DoVeiwDownDzfp : BaseHttpSys
    {
        /// <summary>
        /// Being public, it can be changed after construction, and SendRequest serializes whatever
        /// it holds at that moment.
        /// </summary>
        public VeiwDownDzfpRequestMode VeiwDownDzfpRequest = null;

        public DoVeiwDownDzfp(string pzxh, string bz)
        {
            VeiwDownDzfpRequest = new VeiwDownDzfpRequestMode();
            VeiwDownDzfpRequest.pzxh = pzxh;
            VeiwDownDzfpRequest.bz = bz;
        }

        public override string CreateRequestWarper()
        {
            var json = JsonConvert.SerializeObject(VeiwDownDzfpRequest);
            return json;
        }

        public override ReplyWarper SendRequest()
        {
            ReplyWarper replyWarper = null;
            var json = CreateRequestWarper();
            if (json == null)
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = "pc编码为空";
                return replyWarper;
            }

            var requestGuid = Guid.NewGuid().ToString();
            string msg = "";
            // An empty response or a message returned through ref msg each yield a ReplyWarper
            // holding only msg.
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
                replyWarper = JsonConvert.DeserializeObject<VeiwDownDzfpRePlyWarper>(response);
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

        public override string GetRequestUrl()
        {
            return @"http://" + Host + @"/invoice_cloud/dzfp/xz.do ";
        }
    }
}
