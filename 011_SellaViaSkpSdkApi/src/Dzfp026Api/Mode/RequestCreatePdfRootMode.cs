/*
 * Defines the request body for generating a standard-format invoice PDF and the code that fills
 * it. RequestCreatePdfRootMode adds the data payload to an envelope whose access_token and
 * serviceKey are set by Fp026WebAccessHelper before sending. RequestCreatePdfMode has two
 * Fll_Fp026 overloads that copy the same header fields from either a SingleFpQueryWarper or a
 * SingleFpkjWarper. Each overload then turns every line dictionary into a
 * CreatePdfModefpkj_xmxxItem through that item's own Fll_Fp026. All values stay strings and are
 * serialized by Newtonsoft.Json under the property names as written.
 */
using System.Collections.Generic;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 统一生成电子发票的pdf格式（标准格式）
    /// </summary>
    public class RequestCreatePdfRootMode : RequestRootMode
    {
        /// <summary>
        /// 
        /// </summary>
        public RequestCreatePdfMode data { get; set; }
    }
    /// <summary>
    /// 统一生成电子发票pdf实体（标准格式）
    /// </summary>
    public class RequestCreatePdfMode 
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="fpWarper"></param>
        /// <returns></returns>
        public bool Fll_Fp026(SingleFpQueryWarper fpWarper)
        {
            // Each header field is read by its upper-case key through SfDQuery and stored as
            // returned, with no trimming, conversion or check; what an absent key yields depends
            // on SingleFpQueryWarper.
            this.fpqqlsh = fpWarper.SfDQuery("FPQQLSH");
            this.jym = fpWarper.SfDQuery("JYM");
            this.kprq = fpWarper.SfDQuery("KPRQ");
            this.kplx = fpWarper.SfDQuery("KPLX");
            this.xsf_nsrsbh = fpWarper.SfDQuery("XSF_NSRSBH");
            this.xsf_mc = fpWarper.SfDQuery("XSF_MC");
            this.xsf_dzdh = fpWarper.SfDQuery("XSF_DZDH");
            this.xsf_yhzh = fpWarper.SfDQuery("XSF_YHZH");
            this.gmf_nsrsbh = fpWarper.SfDQuery("GMF_NSRSBH");
            this.gmf_mc = fpWarper.SfDQuery("GMF_MC");
            this.gmf_dzdh = fpWarper.SfDQuery("GMF_DZDH");
            this.gmf_yhzh = fpWarper.SfDQuery("GMF_YHZH");
            this.zsfs = fpWarper.SfDQuery("ZSFS");
            this.fp_dm = fpWarper.SfDQuery("FP_DM");
            this.fp_hm = fpWarper.SfDQuery("FP_HM");
            this.skr = fpWarper.SfDQuery("SKR");
            this.fhr =fpWarper.SfDQuery("FHR");
            this.kpr = fpWarper.SfDQuery("KPR");
            this.jqbh = fpWarper.SfDQuery("JQBH");
            this.bz = fpWarper.SfDQuery("BZ");
            // The amounts hjje, hjse, kce and jshj are passed through as strings, and nothing here
            // checks them against each other.
            this.hjje = fpWarper.SfDQuery("HJJE");
            this.hjse = fpWarper.SfDQuery("HJSE");
            this.kce = fpWarper.SfDQuery("KCE");
            this.jshj = fpWarper.SfDQuery("JSHJ");
            // itype is read from key ITYPE here, while the SingleFpkjWarper overload reads KPFS
            // into the same field.
            this.itype = fpWarper.SfDQuery("ITYPE");
            this.yfp_dm = fpWarper.SfDQuery("YFP_DM");
            this.yfp_hm = fpWarper.SfDQuery("YFP_HM");
            this.pdf_key = fpWarper.SfDQuery("PDF_KEY");
            this.pdf_item_key = fpWarper.SfDQuery("PDF_ITEM_KEY");
            // order_num comes from the key KPFPJYWYDDH in both overloads.
            this.order_num = fpWarper.SfDQuery("KPFPJYWYDDH");
            // A new list replaces any earlier one, so calling Fll_Fp026 again rebuilds the lines
            // instead of appending; with no line dictionaries the list serializes as an empty
            // array rather than null.
            this.common_fpkj_xmxx = new List<CreatePdfModefpkj_xmxxItem>();
            //print
            CreatePdfModefpkj_xmxxItem pdfItem;
            // Lines keep the order of DzQueryGetItemList, one item per dictionary, e.g. three
            // dictionaries give common_fpkj_xmxx entries 0, 1 and 2 in the same order.
            List<Dictionary<string, string>> itemlist = fpWarper.DzQueryGetItemList();
            for (int i = 0; i < itemlist.Count; i++)
            {
                pdfItem = new CreatePdfModefpkj_xmxxItem();
                // A dictionary missing any of the fourteen keys throws KeyNotFoundException here,
                // leaving this object partly filled. SendCreatePdfRequest for a
                // SingleFpQueryWarper builds inside its try and so reports it as an ERROR reply.
                pdfItem.Fll_Fp026(itemlist[i]);
                this.common_fpkj_xmxx.Add(pdfItem);
            }
            // Every completed fill returns true; failures surface only as exceptions.
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fpkjWarper"></param>
        /// <returns></returns>
        public bool Fll_Fp026(SingleFpkjWarper fpkjWarper)
        {
            // This overload reads every header field from the AttribType_创建信息 attribute group of
            // the SingleFpkjWarper, with the same upper-case keys as the query overload apart from
            // itype.
            this.fpqqlsh = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "FPQQLSH");
            this.jym = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "JYM");
            this.kprq = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "KPRQ");
            this.kplx = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "KPLX");
            this.xsf_nsrsbh = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "XSF_NSRSBH");
            this.xsf_mc = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "XSF_MC");
            this.xsf_dzdh = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "XSF_DZDH");
            this.xsf_yhzh = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "XSF_YHZH");
            this.gmf_nsrsbh = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "GMF_NSRSBH");
            this.gmf_mc = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "GMF_MC");
            this.gmf_dzdh = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "GMF_DZDH");
            this.gmf_yhzh = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "GMF_YHZH");
            this.zsfs = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "ZSFS");
            this.fp_dm = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "FP_DM");
            this.fp_hm = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "FP_HM");
            this.skr = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "SKR");
            this.fhr = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "FHR");
            this.kpr = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "KPR");
            this.jqbh = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "JQBH");
            this.bz = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "BZ");
            this.hjje = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "HJJE");
            this.hjse = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "HJSE");
            this.kce = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "KCE");
            this.jshj = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "JSHJ");
            // KPFS fills itype here.
            this.itype = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "KPFS");
            this.yfp_dm = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "YFP_DM");
            this.yfp_hm = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "YFP_HM");
            this.pdf_key = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "PDF_KEY");
            this.pdf_item_key = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "PDF_ITEM_KEY");
            this.order_num = fpkjWarper.SfGetAttribVal(SingleFpkjWarper.AttribType_创建信息, "KPFPJYWYDDH");
            // Rebuilt on each call, as in the other overload, so an empty item list still gives an
            // empty array.
            this.common_fpkj_xmxx = new List<CreatePdfModefpkj_xmxxItem>();
            //print
            CreatePdfModefpkj_xmxxItem pdfItem;
            // Lines come from ListGetItemList in its order and follow the same per-item path. A
            // missing key throws, and because SendCreatePdfRequest for a SingleFpkjWarper builds
            // the request before its try, that exception reaches its caller.
            List<Dictionary<string, string>> itemlist = fpkjWarper.ListGetItemList();
            for (int i = 0; i < itemlist.Count; i++)
            {
                pdfItem = new CreatePdfModefpkj_xmxxItem();
                pdfItem.Fll_Fp026(itemlist[i]);
                this.common_fpkj_xmxx.Add(pdfItem);
            }
            return true;
        }

        /// <summary>
        /// 发票请求流水号
        /// </summary>
        public string fpqqlsh { get; set; }
        /// <summary>
        /// 校验码
        /// </summary>
        public string jym { get; set; }
        /// <summary>
        /// 开票日期yyyyMMddhhmmss
        /// </summary>
        public string kprq { get; set; }
        /// <summary>
        /// 开票类型
        /// </summary>
        public string kplx { get; set; }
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
        /// 购买方地址电话
        /// </summary>
        public string gfdzdh { get; set; }
        /// <summary>
        /// PDF的key，需再调用6.7接口获取PDF地址
        /// </summary>
        public string pdf_key { get; set; }
        /// <summary>
        /// PDF的item-key，需再调用6.7接口获取PDF地址
        /// </summary>
        public string pdf_item_key { get; set; }
        /// <summary>
        /// 开票交易唯一订单号
        /// </summary>
        public string order_num { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public List<CreatePdfModefpkj_xmxxItem> common_fpkj_xmxx { get; set; }
    }

    /// <summary>
    /// 生成电子发票pdf的item明细
    /// </summary>
    public class CreatePdfModefpkj_xmxxItem 
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Fll_Fp026(Dictionary<string, string> item)
        {

            // Uses the dictionary indexer, so each of the fourteen keys must be present, and extra
            // keys are ignored. If a key is missing, the exception stops the fill and the fields
            // after it stay null on this new item. Values such as XMSL, XMDJ and SL are stored
            // without parsing, so they are forwarded exactly as text.
            this.fphxz = item["FPHXZ"];
            this.spbm = item["SPBM"];
            this.zxbm = item["ZXBM"];
            this.yhzcbs = item["YHZCBS"];
            this.lslbs = item["LSLBS"];
            this.zzstsgl = item["ZZSTSGL"];
            this.xmmc = item["XMMC"];
            this.ggxh = item["GGXH"];
            this.dw = item["DW"];
            this.xmsl = item["XMSL"];
            this.xmdj = item["XMDJ"];
            this.xmje = item["XMJE"];
            this.sl = item["SL"];
            this.se = item["SE"];
            // Reached only when all fourteen keys were found.
            return true;
        }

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
