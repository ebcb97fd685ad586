using System;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    /// <summary>
    /// Request to the server for the service fee reminder.
    /// </summary>
    public class RushServerPayRequestMode
    {
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string nsrsbh { get; set; }
        /// <summary>
        /// 税控盘编号
        /// </summary>
        public string skpbh { get; set; }
        /// <summary>
        /// 税务机关代码
        /// </summary>
        public string swjgdm { get; set; }
        /// <summary>
        /// 认证码
        /// </summary>
        public string rjbh { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public string sbbh { get; set; }
    }
    /// <summary>
    /// Reply wrapper for the fee reminder; the constructor is private, so instances come only from
    /// deserialization.
    /// </summary>
    public class RushServerPayReplyWarper:ReplyWarper
    {
        private RushServerPayReplyWarper()
        {
            this.data = new RushServerPayReplyMode();
        }
        [JsonIgnore]
        public RushServerPayReplyMode data { get; set; }

        /// <summary>
        /// Decrypts rows into a RushServerPayReplyMode.
        /// </summary>
        public void DecodeData()
        {
            try
            {
                var des = EncryptHelper.HyDecrypt(this.rows);
                this.data = JsonConvert.DeserializeObject<RushServerPayReplyMode>(des);
            }
            catch (Exception)
            {
                this.data = null;
            }
        }
    }

    /// <summary>
    /// Fee reminder details. tqtsts, jgsj and jgdw are numbers and je is a decimal, so JSON text
    /// that cannot convert to these types makes DecodeData fail and leaves data null.
    /// </summary>
    public class RushServerPayReplyMode
    {
        /// <summary>
        /// 开始时间 该属性用管理员
        /// </summary>
        public string kssj { get; set; }
        /// <summary>
        /// 结束时间 该属性用管理员
        /// </summary>
        public string jssj { get; set; }
        /// <summary>
        /// 统请统缴的数量 该属性用管理员
        /// </summary>
        public int tqtsts { get; set; }
        /// <summary>
        /// 统请统缴标志 该属性用管理员
        /// </summary>
        public string tsjf { get; set; }
        /// <summary>
        /// 结果时间
        /// </summary>
        public int jgsj { get; set; }
        /// <summary>
        /// 结果单位
        /// </summary>
        public int jgdw { get; set; }
        /// <summary>
        /// 催缴消息
        /// </summary>
        public string tsnr { get; set; }
        /// <summary>
        /// 应缴金额
        /// </summary>
        public decimal je { get; set; }
    }
}
