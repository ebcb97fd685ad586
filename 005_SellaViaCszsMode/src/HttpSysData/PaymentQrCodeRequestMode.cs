/*
 * Defines the payment request fields and a reply wrapper. The wrapper's encrypted rows text is
 * decrypted with EncryptHelper.HyDecrypt and parsed with Json.NET into PaymentReply. Callers call
 * DecodeData once the wrapper is filled, then read data.
 */
using System;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class PaymentQrCodeRequestMode
    {
        public string nsrsbh { get; set; }
        public string skpbh { get; set; }
        public string sbbh { get; set; }
        public string swjgdm { get; set; }
        public string zflx { get; set; }

        public string sfsyzcm { get; set; }

        public string rjbh { get; set; }

        public string kssj { get; set; }

        public string jssj { get; set; }

        public string je { get; set; }

        public string mac { get; set; }

        /// <summary>
        /// 交费标志  y是 N否
        /// </summary>
        public string jfbz { get; set; }
        /// <summary>
        /// 上游纳税人识别号
        /// </summary>
        public string fp_nsrsbh { get; set; }
        /// <summary>
        /// 上游纳税人名称
        /// </summary>
        public string fp_nsrmc { get; set; }
    }
    public class PaymentRePlyWarper:ReplyWarper
    {
        public PaymentRePlyWarper()
        {
            this.data = new PaymentReply();
        }
        /// <summary>
        /// JsonIgnore keeps data out of Json.NET reading and writing, so it is set only by the
        /// constructor or by DecodeData.
        /// </summary>
        [JsonIgnore]
        public PaymentReply data { get; set; }

        public void DecodeData()
        {
            // Any failure, in decryption or in JSON parsing, is swallowed and leaves data null, so
            // callers must check for null after decoding; before decoding, data is the empty
            // PaymentReply from the constructor.
            try
            {
                var des = EncryptHelper.HyDecrypt(this.rows);
                this.data = JsonConvert.DeserializeObject<PaymentReply>(des);
            }
            catch (Exception)
            {
                this.data = null;
            }
        }
    }
    public class PaymentReply
    {
        public string ewm { get; set; }

        public string pzxh { get; set; }

        public string mac { get; set; }
    }
}
