/*
 * Uploads the kp printer settings to the iprinter/setup1.do endpoint. CreateRequestWarper takes
 * the settings from UserConfigBusiness.GetSysKpPrinterParam and serializes them. SendRequest posts
 * the JSON with a new request GUID and maps transport and parse failures to a ReplyWarper whose
 * msg describes them.
 */
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.HttpSysData;
using Newtonsoft.Json;
using System;

namespace SellaVia.Cszs.Business.HttpSysData
{
    public class DoSysKpPrintParam : BaseHttpSys
    {
        /// <summary>
        /// Set by CreateRequestWarper, so it shows the settings last prepared, or null when none
        /// were available.
        /// </summary>
        public SysKpPrintRequestParam SysKpPrintRequest = null;

        public override string GetRequestUrl()
        {
            return @"http://" + Host + @"/invoice_cloud/iprinter/setup1.do";
        }

        public override string CreateRequestWarper()
        {
            SysKpPrintRequest = UserConfigBusiness.GetSysKpPrinterParam();
            if (SysKpPrintRequest == null)
                return null;

            var json = JsonConvert.SerializeObject(SysKpPrintRequest);
            return json;
        }

        public override ReplyWarper SendRequest()
        {
            ReplyWarper replyWarper = null;
            string msg = "";
            var json = CreateRequestWarper();
            // Null settings give a null payload, which is reported as empty print data without
            // calling PostRequest.
            if (string.IsNullOrEmpty(json))
            {
                replyWarper = new ReplyWarper();
                replyWarper.msg = "上传打印数据为空";
                return replyWarper;
            }

            var requestGuid = Guid.NewGuid().ToString();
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
                // Exceptions from CheckIsRightReply also fall into the catch below and are
                // reported as decode errors.
                replyWarper = JsonConvert.DeserializeObject<ReplyWarper>(response);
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
