/*
 * Reply for an application list. The base ReplyWarper fields are filled first; DecodeData then
 * passes the rows string through EncryptHelper.HyDecrypt and deserializes a list of
 * GetAppListReplyMode entries into data. Each entry carries an ID, a name, an icon URL, a summary
 * and a detail URL.
 */
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class GetAppListReplyWarper : ReplyWarper
    {
        /// <summary>
        /// The constructor is private, so code outside this class cannot create an instance with
        /// new.
        /// </summary>
        private GetAppListReplyWarper()
        {
            data = new List<GetAppListReplyMode>();
        }
        [JsonIgnore]
        public List<GetAppListReplyMode> data { set; get; }

        public void DecodeData()
        {
            try
            {
                string json_data = EncryptHelper.HyDecrypt(this.rows);
                data = JsonConvert.DeserializeObject<List<GetAppListReplyMode>>(json_data);
            }
            catch (Exception ex)
            {
                // A decrypt or parse failure replaces the constructor's empty list with null.
                data = null;
            }
        }

    }

    public class GetAppListReplyMode
    {

        /// <summary>
        /// 应用ID
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 应用名称
        /// </summary>
        public string yymc { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        public string tbxzurl { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string yyjj { get; set; }

        /// <summary>
        /// 详情
        /// </summary>
        public string yyxqurl { get; set; }

    }




}
