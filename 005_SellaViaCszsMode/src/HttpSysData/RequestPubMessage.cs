/*
 * Defines the request for published messages and the reply wrapper that turns encrypted rows into
 * a list of GetPubMessageReplyMode records. The flow is: build RequestPubMessage, send it, receive
 * MsgReplyWarper, then call DecodeData. DecodeData decrypts rows with EncryptHelper.HyDecrypt and
 * parses the result as a JSON array.
 */
using System;
using System.Collections.Generic;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class RequestPubMessage
    {
        /// <summary>
        /// Starts these three identifiers as empty strings, so they serialize as "" rather than
        /// null; pcGuid and dqfs stay null unless set.
        /// </summary>
        public RequestPubMessage()
        {
            this.skpbh = "";
            this.nsrsbh = "";
            this.swjgdm = "";
        }
        private string _skpbh;
        public string skpbh
        {
            get { return _skpbh; }
            set { _skpbh = value; }
        }
        private string _nsrsbh;
        public string nsrsbh
        {
            get { return _nsrsbh; }
            set { _nsrsbh = value; }
        }
        public string swjgdm { get; set; }
        public string pcGuid { get; set; }
        /// <summary>
        /// 当前方式
        /// </summary>
        public string dqfs { get; set; }
    }
    public class MsgReplyWarper : ReplyWarper
    {
        public MsgReplyWarper()
        {
            this.data = new List<GetPubMessageReplyMode>();
        }

        /// <summary>
        /// JsonIgnore keeps this out of Json.NET, so it holds the constructor's empty list until
        /// DecodeData replaces it.
        /// </summary>
        [JsonIgnore]
        public List<GetPubMessageReplyMode> data { get; set; }
        
        /// <summary>
        /// On any exception, data becomes null rather than empty. A null list therefore means
        /// decoding failed, while an empty list can mean the server sent no messages.
        /// </summary>
        public void DecodeData()
        {
            try
            {
                var des = EncryptHelper.HyDecrypt(this.rows);
                this.data = JsonConvert.DeserializeObject<List<GetPubMessageReplyMode>>(des);
            }
            catch (Exception)
            {
                this.data = null;
            }
        }
    }
    /// <summary>
    /// All fields, dates included, are kept as strings exactly as received; FILE is a list of lists
    /// of FileMode.
    /// </summary>
    public class GetPubMessageReplyMode
    {
        public GetPubMessageReplyMode() { }

        public List<List<FileMode>> FILE { get; set; }
        public string CLI_VIEW_TYPE { get; set; }
        public string MSG_ID { get; set; }
        public string TITLE { get; set; }
        public string SUMMARY { get; set; }
        public string HTML_PATH { get; set; }
        public string BASE_PATH { get; set; }
        public string CREATE_PERSON { get; set; }
        public string CREATE_DATE { get; set; }
        public string MODIFY_PERSON { get; set; }
        public string MODIFY_DATE { get; set; }
        public string MSG_STATE { get; set; }
        public string MSG_TYPE { get; set; }
        public string PUB_PERSION { get; set; }
        public string PUB_DATE { get; set; }
        public string PROTOCOL { get; set; }
    }
}
