using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    /// <summary>
    /// Query for the payment records that match one voucher number pzxh.
    /// </summary>
    public class QueryRushServerPayRequestMode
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
        /// 设备编号
        /// </summary>
        public string sbbh { get; set; }
        /// <summary>
        /// 认证码
        /// </summary>
        public string rjbh { get; set; }
        /// <summary>
        /// 凭证序号
        /// </summary>
        public string pzxh { get; set; }
    }

    /// <summary>
    /// Reply wrapper for the payment query; the decrypted JSON is parsed into
    /// SelectPaymentReturnList.
    /// </summary>
    public class SelectPaymentWarper : ReplyWarper
    {
        public SelectPaymentWarper()
        {
            this.data = new SelectPaymentReturnList();
        }
        [JsonIgnore]
        public SelectPaymentReturnList data { get; set; }

        /// <summary>
        /// Decrypts rows and parses the payment list from it.
        /// </summary>
        public void DecodeData()
        {
            try
            {
                var des = EncryptHelper.HyDecrypt(this.rows);
                this.data = JsonConvert.DeserializeObject<SelectPaymentReturnList>(des);
            }
            catch (Exception)
            {
                this.data = null;
            }
        }
    }
    /// <summary>
    /// One payment record. The _dis properties turn the codes into display text.
    /// </summary>
    public class QueryPaymentReply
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
        /// 设备编号
        /// </summary>
        public string sbbh { get; set; }
        /// <summary>
        /// 支付类型 1微信 2支付宝
        /// </summary>
        public string zflx { get; set; }
        /// <summary>
        /// 支付类型 1微信 2支付宝
        /// </summary>
        public string zflx_dis
        {
            // Any value other than "2", null included, is shown as WeChat pay.
            get {
                if (zflx == "2") { return "支付宝支付"; }
                else { return "微信支付"; } }
        }

        /// <summary>
        /// 开始时间20150811140410
        /// </summary>
        public string kssj { get; set; }
        /// <summary>
        /// 结束时间20150817140410
        /// </summary>
        public string jssj { get; set; }
        /// <summary>
        /// 缴费结果标志
        /// </summary>
        public string jfjg { get; set; }
        /// <summary>
        /// 缴费结果标志信息
        /// </summary>
        public string jfjgxx { get; set; }
        /// <summary>
        /// 凭证序号
        /// </summary>
        public string pzxh { get; set; }
        /// <summary>
        /// 缴费时间
        /// </summary>
        public string jfsj { get; set; }
        /// <summary>
        /// 开票状态 1已开票 2 未开票
        /// </summary>
        public string kpbz { get; set; }

        /// <summary>
        /// 开票状态 1已开票 2 未开票
        /// </summary>
        public string kpbz_dis
        {
            // Only "1" and "2" are known; any other value, null included, shows as unknown.
            get {
                if (kpbz == "1") { return "已开票"; }
                else if (kpbz == "2") { return "未开票"; }
                else { return "未知"; }
            }
        }
        /// <summary>
        /// 开票申请编号
        /// </summary>
        public string kppzhm { get; set; }
    }
    /// <summary>
    /// The payment records are nested one level deeper, as a list of lists.
    /// </summary>
    public class SelectPaymentReturnList
    {
        public List<List<QueryPaymentReply>> list { get; set; }
    }
}
