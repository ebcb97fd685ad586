/*
 * Fetches published notices from `inotice/read1.do`. The `RequestPubMessage` is the encrypted body
 * and `MsgResource` is the encrypted resource, and a successful answer is decoded as a
 * `MsgReplyWarper`. The static `TranMsg` then maps the received notice records into
 * `GeneralMsgMode` objects. It resolves file links against a configured host unless in test mode
 * and keeps only notices whose effective publish time is 2017 or later.
 */
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using SellaVia.Common.Util.Mode;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Business.HttpSysData
{
    /// <summary>
    /// Serialized on its own and sent as the `resource` parameter, so its `msg_type` travels
    /// encrypted beside the body.
    /// </summary>
    public class MsgResource
    {
        public string msg_type { get; set; }
    }
    public class DoGetPubMessage : BaseHttpSys
    {
        private T_RegSkpxx _skpxx;
        
        /// <summary>
        /// The caller sets this before `SendRequest`. If it is left null, `JsonConvert` produces
        /// the text `null` as the resource.
        /// </summary>
        public MsgResource MsgResource;

        public RequestPubMessage _SysKpPrint;

        public DoGetPubMessage(T_RegSkpxx skpxx, RequestPubMessage SysKpPrint)
        {
            _skpxx = skpxx;
            _SysKpPrint = SysKpPrint;
        }

        /// <summary>
        /// Leaves `_SysKpPrint` null, so the body is the JSON text `null` unless the public field
        /// is assigned before sending.
        /// </summary>
        public DoGetPubMessage()
        {

        }

        public override string GetRequestUrl()
        {
            return "http://" + Host + "/invoice_cloud/inotice/read1.do";
        }


        public override string CreateRequestWarper()
        {
            string Json = JsonConvert.SerializeObject(_SysKpPrint);
            return Json;
        }

        public override ReplyWarper SendRequest()
        {
            string requestData = CreateRequestWarper();

            string reqeustID = Guid.NewGuid().ToString();
            ReplyWarper replyWarper = null;
            string error = "";

            // The resource is serialized inline, so `MsgResource` is read at this moment rather
            // than at construction.
            string replyStr = PostRequest(requestData, reqeustID, ref error, JsonConvert.SerializeObject(MsgResource));
            MsgReplyWarper replyWarper1;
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
                replyWarper1 = null;

                try
                {

                    // No reply-id check is applied here. The object is returned through the
                    // `ReplyWarper` return type, so reaching `MsgReplyWarper` members requires a
                    // cast.
                    replyWarper1 = JsonConvert.DeserializeObject<MsgReplyWarper>(replyStr);

                    return replyWarper1;
                }
                catch (Exception ex)
                {
                    replyWarper = new ReplyWarper();
                    replyWarper.msg = "解码异常" + ex.Message;

                    return replyWarper;
                }
            }
        }

        /// <summary>
        /// Messages are converted one by one in input order. A null `pubMessages` throws at the
        /// `foreach`, and an unparsable date string throws from `Convert.ToDateTime`, which aborts
        /// the whole conversion.
        /// </summary>
        public static List<GeneralMsgMode> TranMsg(List<GetPubMessageReplyMode> pubMessages, bool istest, string userId, string msgPubType)
        {
            List<GeneralMsgMode> generalMsgs = new List<GeneralMsgMode>();
            foreach (var pubMsg in pubMessages)
            {
                GeneralMsgMode msgMode = new GeneralMsgMode();
                msgMode.Id = pubMsg.MSG_ID.ToString();
                msgMode.FormAddress = pubMsg.CREATE_PERSON;
                msgMode.ToAddress = "";
                msgMode.IsUrl = true;
                msgMode.UserId = userId;
                // Outside test mode the host is concatenated without adding a separator. For
                // example, host `h/` and path `a.html` give `h/a.html`.
                if (!istest)
                {
                    msgMode.Url = CszsParamConfig.HttpFileMsgHost + pubMsg.HTML_PATH;
                }
                else
                {
                    msgMode.Url = pubMsg.HTML_PATH;
                }


                msgMode.IsRead = false;
                msgMode.MsgType = pubMsg.MSG_TYPE;
                msgMode.MessageTypeName = GeneralMsgMode.GetMsgTypeName(pubMsg.MSG_TYPE.ToString());
                msgMode.MsgShowStyle = pubMsg.CLI_VIEW_TYPE;
                msgMode.MsgPubType = msgPubType;
                // `FILE` is a collection of collections and is flattened here. Entries lacking a
                // path or a name are dropped.
                if (pubMsg.FILE != null)
                {
                    foreach (var fileItems in pubMsg.FILE)
                    {
                        foreach (var itemFile in fileItems)
                        {
                            if (string.IsNullOrEmpty(itemFile.filePath) || string.IsNullOrEmpty(itemFile.fileName))
                            {
                                continue;
                            }
                            if (!istest)
                            {
                                // The path is rewritten on the source item itself, so converting
                                // the same list twice prefixes the host twice.
                                itemFile.filePath = CszsParamConfig.HttpFileMsgHost + itemFile.filePath;
                            }
                            msgMode.Files.Add(itemFile);
                        }
                    }
                }
                msgMode.Subject = pubMsg.TITLE;
                msgMode.Body = pubMsg.SUMMARY;
                if (!string.IsNullOrEmpty(pubMsg.MODIFY_DATE))
                {
                    msgMode.ModifyTime =Convert.ToDateTime(pubMsg.MODIFY_DATE);
                }
                if (!string.IsNullOrEmpty(pubMsg.PUB_DATE))
                {
                    msgMode.PublishTime = Convert.ToDateTime(pubMsg.PUB_DATE);
                }
                // `PublishTime` ends up as the modify date when one exists, and otherwise as the
                // publish date.
                if (!string.IsNullOrEmpty(pubMsg.MODIFY_DATE))
                {
                    msgMode.PublishTime = msgMode.ModifyTime;
                }
                // A message whose effective time falls in 2016 is skipped and one in 2017 is kept.
                // With neither date present, `PublishTime` keeps whatever value `GeneralMsgMode`
                // gave it.
                if (msgMode.PublishTime.Year < 2017)
                {
                    continue;
                }
                // `BASE_PATH` is copied without the host prefix in both modes.
                msgMode.Attachments = pubMsg.BASE_PATH;
                generalMsgs.Add(msgMode);
            }
            return generalMsgs;
        }
    }
}
