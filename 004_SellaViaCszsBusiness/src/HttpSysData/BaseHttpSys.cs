/*
 * Calls a remote HTTP service through a common pattern. Each subclass supplies the URL
 * (`GetRequestUrl`), the JSON body (`CreateRequestWarper`) and `SendRequest`. `SendRequest` hands
 * the body to `PostRequest`, which signs it with a time-based key, encrypts the body and an
 * optional resource, and posts them. `CheckIsRightReply` can then compare the reply's echoed id
 * with the request id.
 */
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Common.Util.Helpers;
using System;
using System.Collections.Generic;

namespace SellaVia.Cszs.Business.HttpSysData
{
    public abstract class BaseHttpSys
    {
        public BaseHttpSys()
        {
            // `Host` is copied from configuration at construction time. Subclasses read it each
            // time they build their URL, so reassigning it before `SendRequest` redirects the
            // call.
            this.Host = CszsParamConfig.HttpApiHost;
        }

        public string Host { get; set; }
        public abstract string GetRequestUrl();

        public abstract string CreateRequestWarper();

        public abstract ReplyWarper SendRequest();

        public bool CheckIsRightReply(string requestId, ReplyWarper replyWarper)
        {
            // A mismatch marks the reply as failed and gives it a message, and `false` is returned
            // as well. A null `replyWarper` throws `NullReferenceException` here.
            if (requestId != replyWarper.replyId)
            {
                replyWarper.result = false;
                replyWarper.msg = "应答ID错误";

                return false;
            }

            return true;
        }


        public string PostRequest(string data, string requestId, ref string error, string resource = "")
        {

            // The same timestamp string goes into both the key and the `time` field, which lets
            // the receiver recompute the key from the plain fields.
            string time = DateTimeHelper.DateTimeToUnixTimestamp(DateTime.Now).ToString();


            // For request id R and time T, the key is `lower(md5(R + T + lower(md5(T + R))))`.
            string key = CheckHelper.GetMd5HashFromStr(requestId + time + CheckHelper.GetMd5HashFromStr(time + requestId).ToLower()).ToLower();

            // `resource` and `data` are both encrypted, while `requestId`, `time` and `key` are
            // sent unencrypted.
            string encResource = EncryptHelper.HyEncrypt(resource);

            string encdata = EncryptHelper.HyEncrypt(data);

            Dictionary<string, string> @params = new Dictionary<string, string>();

            @params.Add("requestId", requestId);

            @params.Add("time", time);

            @params.Add("key", key);

            @params.Add("resource", encResource);

            @params.Add("data", encdata);



            string postData = PostHelper.GetPostParam(@params);
          
            string url = GetRequestUrl();
            try
            {
                string strResult = PostHelper.PostJsonUtf8(url, postData,100000);
                // An empty reply and a thrown exception both return null. Only the exception path
                // writes `error`, so callers tell the two apart by whether `error` is empty.
                if (string.IsNullOrEmpty(strResult))
                {
                    return null;
                }
                return strResult;
            }
            catch (Exception ex)
            {
				// `error` is passed by `ref`, so the message lands in the caller's variable.
				error = ex.Message;

                return null;
            }
        }

    }
}
