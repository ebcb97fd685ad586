/*
 * Holds a reply whose list payload arrives in the inherited rows string. DecodeData passes rows
 * through EncryptHelper.HyDecrypt and parses the JSON into data. Until that call, data is the
 * empty list set by the constructor.
 */
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class FollowWxEwmReplyWarper : ReplyWarper
    {
        [JsonIgnore]
        public List<FollowWxEwmReply> data { set; get; }
        public FollowWxEwmReplyWarper()
        {
            data = new List<FollowWxEwmReply>();
        }

        public void DecodeData()
        {
            try
            {
                string json_data = EncryptHelper.HyDecrypt(this.rows);
                data = JsonConvert.DeserializeObject<List<FollowWxEwmReply>>(json_data);
            }
            catch (Exception ex)
            {
                // Any decrypt or parse failure sets data to null rather than an empty list, so
                // callers must check for null.
                data = null;
            }
        }

    }

    public class FollowWxEwmReply
    {

        public string ewm { get; set; }

        public string qymc { get; set; }

    }




}
