/*
 * Request and reply models for fetching one invoice's data. The request carries pzxh and a remark.
 * VeiwDownDzfpRePlyWarper decodes its inherited rows string through EncryptHelper.HyDecrypt into a
 * single VeiwDownDzfpReply.
 */
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;
using System;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class VeiwDownDzfpRequestMode
    {
        /// <summary>
        /// 票证序号
        /// </summary>
        public string pzxh { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string bz { get; set; }
    }

    public class VeiwDownDzfpRePlyWarper : ReplyWarper
    {
        public VeiwDownDzfpRePlyWarper()
        {
            data = new VeiwDownDzfpReply();
        }

        /// <summary>
        /// Excluded from JSON, so serializing the wrapper writes only its base fields; data is
        /// filled only by DecodeData or by direct assignment.
        /// </summary>
        [JsonIgnore]
        public VeiwDownDzfpReply data { set; get; }

        public void DecodeData()
        {
            try
            {
                string json_data = EncryptHelper.HyDecrypt(this.rows);
                data = JsonConvert.DeserializeObject<VeiwDownDzfpReply>(json_data);
            }
            catch (Exception ex)
            {
                // On failure data becomes null, so the empty object from the constructor is lost
                // and callers must check for null.
                data = null;
            }
        }
    }

    /// <summary>
    /// Amounts and the issue time are kept as strings exactly as decoded, so callers must parse
    /// hjje, hjse and kpsj themselves.
    /// </summary>
    public class VeiwDownDzfpReply
    {
        /// <summary>
        /// //票证序号
        /// </summary>
        public string pzxh { get; set; }
        /// <summary>
        /// 发票数据
        /// </summary>
        public string fpsj { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fpdm { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string fphm { get; set; }
        /// <summary>
        /// 开票时间
        /// </summary>
        public string kpsj { get; set; }
        /// <summary>
        /// 合计金额
        /// </summary>
        public string hjje { get; set; }
        /// <summary>
        /// 合计税额
        /// </summary>
        public string hjse { get; set; }
        /// <summary>
        /// 校验码
        /// </summary>
        public string jym { get; set; }
    }
}
