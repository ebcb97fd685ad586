using System.Collections.Generic;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 延迟开票推送
    /// </summary>
    public class RequestInvoicePushRootMode : RequestRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public RequestInvoicePushMode data { get; set; }
    }
    /// <summary>
    /// 延迟开票推送
    /// </summary>
    public class RequestInvoicePushMode 
    {
        /// <summary>
        /// 发票请求唯一流水号
        /// </summary>
        public string fpqqlsh { get; set; }
        /// <summary>
        /// 销售方纳税人识别号
        /// </summary>
        public string xsf_nsrsbh { get; set; }
        /// <summary>
        /// 销售方名称
        /// </summary>
        public string xsf_mc { get; set; }
        /// <summary>
        /// 销售方电子地址
        /// </summary>
        public string xsf_dzdh { get; set; }
        /// <summary>
        /// 销售方银行账号
        /// </summary>
        public string xsf_yhzh { get; set; }
        /// <summary>
        /// 购买方纳税人识别号
        /// </summary>
        public string gmf_nsrsbh { get; set; }
        /// <summary>
        /// 购买方名称
        /// </summary>
        public string gmf_mc { get; set; }
        /// <summary>
        /// 购买方电子地址
        /// </summary>
        public string gmf_dzdh { get; set; }
        /// <summary>
        /// 购买方银行账号
        /// </summary>
        public string gmf_yhzh { get; set; }
        /// <summary>
        /// 征收方式
        /// </summary>
        public string zsfs { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fp_dm { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string fp_hm { get; set; }
        /// <summary>
        /// 收款人
        /// </summary>
        public string skr { get; set; }
        /// <summary>
        /// 复核人
        /// </summary>
        public string fhr { get; set; }
        /// <summary>
        /// 开票人
        /// </summary>
        public string kpr { get; set; }
        /// <summary>
        /// 机器编码
        /// </summary>
        public string jqbh { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string bz { get; set; }
        /// <summary>
        /// 开票日期yyyyMMddhhmmss 
        /// </summary>
        public string kprq { get; set; }
        /// <summary>
        /// 合计金额
        /// </summary>
        public string hjje { get; set; }
        /// <summary>
        /// 合计税额
        /// </summary>
        public string hjse { get; set; }
        /// <summary>
        /// 扣除额
        /// </summary>
        public string kce { get; set; }
        /// <summary>
        /// 价税合计
        /// </summary>
        public string jshj { get; set; }
        /// <summary>
        /// 开票方式1手工2机动
        /// </summary>
        public string itype { get; set; }
        /// <summary>
        /// 原发票代码
        /// </summary>
        public string yfp_dm { get; set; }
        /// <summary>
        /// 原发票号码
        /// </summary>
        public string yfp_hm { get; set; }
        /// <summary>
        /// 默认（不延迟）：0或者为空；延迟开票：1
        /// </summary>
        public string order_type { get; set; }
        /// <summary>
        /// 明细;外键关联的是本表的主键
        /// </summary>
        public List<RequestInvoicePushModefpkj_xmxxItem> common_fpkj_xmxx_jj { get; set; }
    }

    /// <summary>
    /// 
    /// </summary>
    public class RequestInvoicePushModefpkj_xmxxItem 
    {
        /// <summary>
        /// 发票行性质
        /// </summary>
        public string fphxz { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string spbm { get; set; }
        /// <summary>
        /// 自行编码项目
        /// </summary>
        public string zxbm { get; set; }
        /// <summary>
        /// 优惠政策标识
        /// </summary>
        public string yhzcbs { get; set; }
        /// <summary>
        /// 零税率标识
        /// </summary>
        public string lslbs { get; set; }
        /// <summary>
        /// 增值税特殊管理
        /// </summary>
        public string zzstsgl { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string xmmc { get; set; }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string ggxh { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string dw { get; set; }
        /// <summary>
        /// 项目数量
        /// </summary>
        public string xmsl { get; set; }
        /// <summary>
        /// 项目单价
        /// </summary>
        public string xmdj { get; set; }
        /// <summary>
        /// 项目金额
        /// </summary>
        public string xmje { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public string sl { get; set; }
        /// <summary>
        /// 税额
        /// </summary>
        public string se { get; set; }
    }

}
