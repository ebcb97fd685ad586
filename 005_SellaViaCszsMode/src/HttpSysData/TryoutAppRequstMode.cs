/*
 * Defines a try-out request and a wrapper that decrypts its reply rows into a resCode and resMsg
 * pair.
 */
using System;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class TryoutAppRequstMode
    {
        public string id { get; set; }

        public string nsrsbh { get; set; }

        public string skpbh { get; set; }

        public string swjgdm { get; set; }

        public string lxr { get; set; }

        public string lxrdh { get; set; }

        public string lxrdz { get; set; }
    }
    public class TryoutAppWarper:ReplyWarper
    {
        /// <summary>
        /// Private, so only this class can create instances with new; data starts as an empty
        /// reply.
        /// </summary>
        private TryoutAppWarper()
        {
            this.data = new TryoutAppReplyMode();
        }
        [JsonIgnore]
        public TryoutAppReplyMode data { get; set; }

        /// <summary>
        /// Decrypts rows with EncryptHelper.HyDecrypt and parses the result as JSON; any exception
        /// leaves data null, so callers must check for null.
        /// </summary>
        public void DecodeData()
        {
            try
            {
                var des = EncryptHelper.HyDecrypt(this.rows);
                this.data = JsonConvert.DeserializeObject<TryoutAppReplyMode>(des);
            }
            catch (Exception)
            {
                this.data = null;
            }
        }
    }
    public class TryoutAppReplyMode
    {
        public string resCode { get; set; }

        public string resMsg { get; set; }
        
    }
}
