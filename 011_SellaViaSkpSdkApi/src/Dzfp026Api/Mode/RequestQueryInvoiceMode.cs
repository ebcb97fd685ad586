using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 通过掌税云服务器检验是否有重复发票
    /// 发票查询
    /// </summary>
    public class RequestQueryInvoiceRootMode : RequestRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public RequestQueryInvoiceMode data { get; set; }
    }


    /// <summary>
    /// 发票查询实体
    /// </summary>
    public class RequestQueryInvoiceMode 
    {
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string nsrsbh { get; set; }
        /// <summary>
        /// 购方纳税人识别号
        /// </summary>
        public string gfsh { get; set; }
        /// <summary>
        /// 状态:1正票已开2-冲红(空白票作废) 3-部分冲红 4-全额冲红
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 综合蓝绿灯状态（1代表绿色，0代表蓝色）
        /// </summary>
        public string sign { get; set; }
        /// <summary>
        /// 明细条数） 
        /// </summary>
        public string recordCount { get; set; }
        /// <summary>
        /// 没有明细时，返回总行数（发票数量能用）
        /// </summary>
        public string mxRecordCount { get; set; }
        /// <summary>
        /// 开票人
        /// </summary>
        public string kpr { get; set; }
        /// <summary>
        /// 征收方式
        /// </summary>
        public string zsfs { get; set; }
        /// <summary>
        /// 销售方名称
        /// </summary>
        public string xfmc { get; set; }
        /// <summary>
        /// 销售方地址电话
        /// </summary>
        public string xsfsjdh { get; set; }
        /// <summary>
        /// 销售方银行账号  
        /// </summary>
        public string xfyhzh { get; set; }
        /// <summary>
        /// 发票总金额（发票金额能用）
        /// </summary>
        public string warpfpje { get; set; }
        /// <summary>
        /// 明细折扣后金额
        ///  </summary>
        public string warpmxse { get; set; }
        /// <summary>
        /// 合计金额
        /// </summary>
        public string warpslje { get; set; }
        /// <summary>
        /// 购买方名称
        /// </summary>
        public string gfmc { get; set; }
        /// <summary>
        /// 购买方地址电话
        /// </summary>
        public string gfdzdh { get; set; }
        /// <summary>
        /// 购买方银行账号
        /// </summary>
        public string gfyhzh { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string bz { get; set; }
        /// <summary>
        /// PDF的key，需再调用6.5接口获取PDF地址
        /// </summary>
        public string pdf_key { get; set; }
        /// <summary>
        /// PDF的item-key，需再调用6.5接口获取PDF地址
        /// </summary>
        public string pdf_item_key { get; set; }
        /// <summary>
        /// 开票时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 复核人
        /// </summary>
        public string fhr { get; set; }
        /// <summary>
        /// 收款人
        /// </summary>
        public string warpskr { get; set; }
        /// <summary>
        /// 机器编码
        /// </summary>
        public string jqbh { get; set; }
        /// <summary>
        /// 开票日期
        /// </summary>
        public string kprq { get; set; }
        /// <summary>
        /// 价税合计
        /// </summary>
        public string jshj { get; set; }
        /// <summary>
        /// 红字发票原代码
        /// </summary>
        public string hzyfp_fp_dm { get; set; }
        /// <summary>
        /// 红字发票原号码
        /// </summary>
        public string hzyfp_fp_hm { get; set; }
        /// <summary>
        /// 税额
        /// </summary>
        public string warpse { get; set; }
    }
   
    
}
