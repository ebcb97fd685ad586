/*
 * Uploads a list of invoice wrappers to `invoice/upload1.do`. The wrappers become the encrypted
 * body and an `FpHeard` header becomes the encrypted resource. The answer is decoded as an
 * `FpSysReplyWarper`, and its reply id is then compared with the request id. Any decoding failure,
 * including a null result tripping the id check, comes back as a plain `ReplyWarper` with a
 * message.
 */
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Business.HttpSysData
{
    public class DoFpSysState : BaseHttpSys
    {

        /// <summary>
        /// This is a public field that is read at send time, so the list may be replaced or edited
        /// until `SendRequest` is called.
        /// </summary>
        public List<FpWraper> FpWrapers;
        private FpHeard _resource;

        public DoFpSysState(List<FpWraper> fpWrapers, FpHeard resource)
        {
            this.FpWrapers = fpWrapers;

            this._resource = resource;
        }

        public override string CreateRequestWarper()
        {
            
            JsonSerializerSettings jsonSetting = new JsonSerializerSettings();
            // The property names `sftb`, `tbsj` and `VersionCode` are given to
            // `LimitPropsContractResolver` together with `false`. That resolver decides which
            // wrapper properties reach the JSON.
            jsonSetting.ContractResolver = new LimitPropsContractResolver(("sftb,tbsj,VersionCode").Split(','), false);
            IsoDateTimeConverter timeJsonConverter = new IsoDateTimeConverter();
            // Every `DateTime` is written in 24-hour form with seconds, and with no fractional
            // part or offset.
            timeJsonConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            jsonSetting.Converters.Add(timeJsonConverter);
            string json = JsonConvert.SerializeObject(FpWrapers, Formatting.Indented, jsonSetting);
            return json;
        }

        public override ReplyWarper SendRequest()
        {
            string requestData = CreateRequestWarper();

            // The header is serialized separately and passed as `resource`, which `PostRequest`
            // encrypts alongside the body.
            string resource = JsonConvert.SerializeObject(_resource);

            string reqeustID = Guid.NewGuid().ToString();
            string error = "";
            string replyStr = PostRequest(requestData, reqeustID, ref error,resource);
            ReplyWarper replyWarper = null;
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
                    replyWarper = JsonConvert.DeserializeObject<FpSysReplyWarper>(replyStr);
                    // The return value is ignored because a mismatch already sets `result` to
                    // false and fills `msg`. A null deserialization result throws here and is
                    // reported through the catch below.
                    CheckIsRightReply(reqeustID, replyWarper);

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

        public override string GetRequestUrl()
        {
            return "http://" + Host + "/invoice_cloud/invoice/upload1.do";


        }

    }
}
