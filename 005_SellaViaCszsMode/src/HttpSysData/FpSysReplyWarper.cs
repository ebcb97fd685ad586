/*
 * Reply wrapper for a list of FpSysResultReplyMode results. The payload sits in the inherited rows
 * string, and DecodeData turns it into the data list through EncryptHelper.HyDecrypt and JSON
 * parsing.
 */
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class FpSysReplyWarper : ReplyWarper
    {
        public FpSysReplyWarper()
        {
            data = new List<FpSysResultReplyMode>();
        }
        [JsonIgnore]
        public List<FpSysResultReplyMode> data { set; get; }

        public void DecodeData()
        {
            try
            {
                string json_data = EncryptHelper.HyDecrypt(this.rows);
                data = JsonConvert.DeserializeObject<List<FpSysResultReplyMode>>(json_data);
            }
            catch (Exception ex)
            {
                // A failed decode leaves an empty list here instead of null, so to callers a
                // failure looks the same as an empty result.
                data = new List<FpSysResultReplyMode>();
            }
        }

    }

}
