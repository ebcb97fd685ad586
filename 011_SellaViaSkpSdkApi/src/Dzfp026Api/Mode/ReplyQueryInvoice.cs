/*
 * Flat reply for a single-invoice query, with every value kept as a string. Most names match
 * fields that RequestCreatePdfMode fills, such as fp_dm, fp_hm, kplx, jym and the gmf_ and xsf_
 * party details. pdf_key, pdf_item_key, itype and ext_code have no counterpart there, and this
 * reply carries no tspz or data_resources.
 */
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;

namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    /// <summary>
    /// 单张查询
    /// </summary>
    public class ReplyQueryInvoice
    {
        public string fhr { get; set; }
        public string xsf_mc { get; set; }
        public string yfp_hm { get; set; }
        public string bz { get; set; }
        public string xsf_yhzh { get; set; }
        public string gmf_mc { get; set; }
        public string hjse { get; set; }
        public string fp_dm { get; set; }
        public string kce { get; set; }
        public string yfp_dm { get; set; }
        public string fp_hm { get; set; }
        public string gmf_nsrsbh { get; set; }
        public string itype { get; set; }
        public string jym { get; set; }
        public string kplx { get; set; }
        public string pdf_item_key { get; set; }
        public string order_num { get; set; }
        public string zsfs { get; set; }
        public string xsf_dzdh { get; set; }
        public string jqbh { get; set; }
        public string hjje { get; set; }
        public string gmf_dzdh { get; set; }
        public string fpqqlsh { get; set; }
        public string skr { get; set; }
        public string gmf_yhzh { get; set; }
        public string kpr { get; set; }
        public string xsf_nsrsbh { get; set; }
        public string fp_mw { get; set; }
        public string jshj { get; set; }
        public string pdf_key { get; set; }
        public string kprq { get; set; }
        public string ext_code { get; set; }
    }
}
