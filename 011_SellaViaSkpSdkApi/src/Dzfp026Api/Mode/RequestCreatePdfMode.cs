/*
 * Builds the data payload of a PDF-creation request from an invoice record and its line items. The
 * constructor sets every scalar field to "" and data_resources to "API". Each Fll_Fp026 overload
 * then overwrites the header from a T_Fp026 or T_Fpkj026 record and rebuilds common_fpkj_xmxx from
 * the wrapper's FpFyxms. Text goes through FormatStr, the skm text through UnEscape, quantities
 * and unit prices through ForamtWith6 and amounts through ForamtWith2, and each line's percentage
 * rate becomes a decimal fraction.
 */
using System;
using System.Collections.Generic;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.Common.Util.Helpers;


namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    public class RequestCreatePdfMode
    {
        public RequestCreatePdfMode()
        {
            this.data_resources = "API";
            this.nsrsbh = "";
            this.order_num = "";
            this.fp_dm = "";
            this.fp_hm = "";
            this.kplx = "";
            this.fp_mw = "";
            this.jym = "";
            this.kprq = "";
            this.jqbh = "";
            this.zsfs = "";
            this.tspz = "";
            this.xsf_nsrsbh = "";
            this.xsf_mc = "";
            this.xsf_dzdh = "";
            this.xsf_yhzh = "";
            this.gmf_nsrsbh = "";
            this.gmf_mc = "";
            this.gmf_dzdh = "";
            this.gmf_yhzh = "";
            this.kpr = "";
            this.skr = "";
            this.fhr = "";
            this.yfp_dm = "";
            this.yfp_hm = "";
            this.jshj = "";
            this.hjje = "";
            this.hjse = "";
            this.kce = "";
            this.bz = "";
        }


        /// <summary>
        /// Returns "" for null. Otherwise it puts a backslash before each double quote, then
        /// deletes every character from U+0000 to U+001F, tabs included. E.g. a"b, a tab, c, CR, LF
        /// becomes a\"bc.
        /// </summary>
        public static string FormatStr(string value)
        {

            if (value == null)
            {
                return "";
            }
            value = value.Replace("\"", "\\\"");
            value = value.Replace("\r", "");
            value = value.Replace("\n", "");
            // The backslash added above is U+005C, outside this range, so escaped quotes survive
            // the loop.
            for (int i = 0; i <= 31; i++)
            {
                char chartemp = (char)i;
                value = value.Replace(chartemp.ToString(), "");
            }
            return value;
        }

        /// <summary>
        /// Decodes the five predefined XML entities one Replace at a time, with &amp;amp; done
        /// after &amp;lt; and &amp;gt;. So "&amp;amp;lt;" becomes "&amp;lt;", not "&lt;". A null
        /// filed throws NullReferenceException.
        /// </summary>
        public string UnEscape(string filed)
        {
            string content = filed.Replace("&lt;", "<");
            content = content.Replace("&gt;", ">");
            content = content.Replace("&amp;", "&");
            content = content.Replace("&apos;", "'");
            content = content.Replace("&quot;", "\"");

            return content;
        }
        /// <summary>
        /// 生成PDF
        /// </summary>
        /// <param name="fpWarper"></param>
        /// <returns></returns>
        public RequestCreatePdfMode Fll_Fp026(SingleFpQueryWarper fpWarper)
        {
            T_Fp026 item = (T_Fp026)fpWarper.FpItem;


            this.nsrsbh = item.xhdwsbh;
            // order_num joins code and number with no separator; e.g. "A1" and "B2" give "A1B2".
            // nsrsbh and xsf_nsrsbh both take the seller id unformatted.
            this.order_num = item.fpdm + item.fphm;
            this.fp_dm = item.fpdm;
            this.fp_hm = item.fphm;
            this.kplx = item.fpzt;
            // fp_mw is XML-unescaped rather than run through FormatStr, so its quotes get no
            // backslash; a null skm throws.
            this.fp_mw = UnEscape(item.skm);
            this.jym = item.jym;
            this.kprq = FormatStr(item.kprq);
            this.jqbh = FormatStr(item.skpbh);
            this.zsfs = FormatStr(item.hsslbs);
            this.tspz = FormatStr(item.tspz);
            this.xsf_nsrsbh = item.xhdwsbh;
            this.xsf_mc = FormatStr(item.xhdwmc);
            this.xsf_dzdh = FormatStr(item.xhdwdzdh);
            this.xsf_yhzh = FormatStr(item.xhdwyhzh);
            this.gmf_nsrsbh = FormatStr(item.ghdwsbh);
            this.gmf_mc = FormatStr(item.ghdwmc);
            this.gmf_dzdh = FormatStr(item.ghdwdzdh);
            this.gmf_yhzh = FormatStr(item.ghdwyhzh);
            this.kpr = FormatStr(item.kpr);
            this.skr = FormatStr(item.skr);
            this.fhr = FormatStr(item.fhr);
            this.yfp_dm = FormatStr(item.yfpdm);
            this.yfp_hm = FormatStr(item.yfphm);
            // Amounts are copied as given, except that null becomes "", with no rounding or
            // padding.
            this.jshj = ForamtWith2(item.jshj);
            this.hjje = ForamtWith2(item.hjje);
            this.hjse = ForamtWith2(item.hjse);
            this.bz = FormatStr(item.bz);


            // A new list replaces any earlier one, so calling Fll_Fp026 twice does not append
            // lines.
            common_fpkj_xmxx = new List<Common_fpkj_xmxxItem>();
            foreach (T_Fp026_mx itemT_Fpkj026_mx in fpWarper.FpFyxms)
            {
                Common_fpkj_xmxxItem commonFpkjXmxxItem = new Common_fpkj_xmxxItem();
                commonFpkjXmxxItem.fphxz = itemT_Fpkj026_mx.fphxz.ToString();
                // kce is a header field set inside the loop, so it ends with the last line's kcje,
                // and it stays "" when there are no lines.
                this.kce = FormatStr(itemT_Fpkj026_mx.kcje);
                commonFpkjXmxxItem.spbm = FormatStr(itemT_Fpkj026_mx.spbm);
                commonFpkjXmxxItem.zxbm = FormatStr(itemT_Fpkj026_mx.zxbm);
                commonFpkjXmxxItem.yhzcbs = FormatStr(itemT_Fpkj026_mx.yhzcbs);
                commonFpkjXmxxItem.lslbs = FormatStr(itemT_Fpkj026_mx.slbs);
                commonFpkjXmxxItem.zzstsgl = FormatStr(itemT_Fpkj026_mx.zzstsgl);
                commonFpkjXmxxItem.xmmc = FormatStr(itemT_Fpkj026_mx.spmc); ;
                commonFpkjXmxxItem.ggxh = FormatStr(itemT_Fpkj026_mx.ggxh);
                commonFpkjXmxxItem.dw = FormatStr(itemT_Fpkj026_mx.dw);
                commonFpkjXmxxItem.xmsl = ForamtWith6(itemT_Fpkj026_mx.spsl);
                commonFpkjXmxxItem.xmdj = ForamtWith6(itemT_Fpkj026_mx.dj);
                commonFpkjXmxxItem.xmje = ForamtWith2(itemT_Fpkj026_mx.je);
                // Rate text such as "13%" becomes 13 / 100 = 0.13 and is stored as "0.13"; a plain
                // "13" gives the same. A null sl throws NullReferenceException, and empty or
                // non-numeric text throws FormatException. Parsing and ToString both use the
                // current culture.
                var singlJe = Convert.ToDecimal(itemT_Fpkj026_mx.sl.Replace("%", "").Trim()) / 100;
                commonFpkjXmxxItem.sl = singlJe.ToString();
                commonFpkjXmxxItem.se = ForamtWith2(itemT_Fpkj026_mx.se);
                common_fpkj_xmxx.Add(commonFpkjXmxxItem);
            }

            return this;
        }

        /// <summary>
        /// 生成PDF
        /// </summary>
        /// <param name="fpkjWarper"></param>
        /// <returns></returns>
        public RequestCreatePdfMode Fll_Fp026(SingleFpkjWarper fpkjWarper)
        {
            T_Fpkj026 item = (T_Fpkj026)fpkjWarper.FpItem;


            this.nsrsbh = item.xhdwsbh;
            this.order_num = item.fpdm + item.fphm;
            this.fp_dm = item.fpdm;
            this.fp_hm = item.fphm;
            this.kplx = item.fpzt;
            this.fp_mw = UnEscape(item.skm);
            this.jym = item.jym;
            this.kprq = FormatStr(item.kprq);
            this.jqbh = FormatStr(item.skpbh);
            this.zsfs = FormatStr(item.hsslbs);
            this.tspz = FormatStr(item.tspz);
            this.xsf_nsrsbh = item.xhdwsbh;
            this.xsf_mc = FormatStr(item.xhdwmc);
            this.xsf_dzdh = FormatStr(item.xhdwdzdh);
            this.xsf_yhzh = FormatStr(item.xhdwyhzh);
            this.gmf_nsrsbh = FormatStr(item.ghdwsbh);
            this.gmf_mc = FormatStr(item.ghdwmc);
            this.gmf_dzdh = FormatStr(item.ghdwdzdh);
            this.gmf_yhzh = FormatStr(item.ghdwyhzh);
            this.kpr = FormatStr(item.kpr);
            this.skr = FormatStr(item.skr);
            this.fhr = FormatStr(item.fhr);
            this.yfp_dm = FormatStr(item.yfpdm);
            this.yfp_hm = FormatStr(item.yfphm);
            this.jshj = ForamtWith2(item.jshj);
            this.hjje = ForamtWith2(item.hjje);
            this.hjse = ForamtWith2(item.hjse);
            this.bz = FormatStr(item.bz);


            common_fpkj_xmxx = new List<Common_fpkj_xmxxItem>();
            foreach (T_Fpkj026_mx itemT_Fpkj026_mx in fpkjWarper.FpFyxms)
            {
                Common_fpkj_xmxxItem commonFpkjXmxxItem = new Common_fpkj_xmxxItem();
                commonFpkjXmxxItem.fphxz = itemT_Fpkj026_mx.fphxz.ToString();
                this.kce = FormatStr(itemT_Fpkj026_mx.kcje);
                commonFpkjXmxxItem.spbm = FormatStr(itemT_Fpkj026_mx.spbm);
                commonFpkjXmxxItem.zxbm = FormatStr(itemT_Fpkj026_mx.zxbm);
                commonFpkjXmxxItem.yhzcbs = FormatStr(itemT_Fpkj026_mx.yhzcbs);
                commonFpkjXmxxItem.lslbs = FormatStr(itemT_Fpkj026_mx.slbs);
                commonFpkjXmxxItem.zzstsgl = FormatStr(itemT_Fpkj026_mx.zzstsgl);
                commonFpkjXmxxItem.xmmc = FormatStr(itemT_Fpkj026_mx.spmc); ;
                commonFpkjXmxxItem.ggxh = FormatStr(itemT_Fpkj026_mx.ggxh);
                commonFpkjXmxxItem.dw = FormatStr(itemT_Fpkj026_mx.dw);
                commonFpkjXmxxItem.xmsl = ForamtWith6(itemT_Fpkj026_mx.spsl);
                commonFpkjXmxxItem.xmdj = ForamtWith6(itemT_Fpkj026_mx.dj);
                commonFpkjXmxxItem.xmje = ForamtWith2(itemT_Fpkj026_mx.je);
                var singlJe = Convert.ToDecimal(itemT_Fpkj026_mx.sl.Replace("%", "").Trim()) / 100;
                commonFpkjXmxxItem.sl = singlJe.ToString();
                commonFpkjXmxxItem.se = ForamtWith2(itemT_Fpkj026_mx.se);
                common_fpkj_xmxx.Add(commonFpkjXmxxItem);
            }

            return this;
        }


        /// <summary>
        /// Returns "" for null or empty. Otherwise it parses with the current culture, limits the
        /// value to six decimals with DecimalHelper.CutDecimalWithN and pads it to exactly six
        /// places; e.g. "2.5" gives "2.500000". Non-numeric text throws FormatException.
        /// </summary>
        public string ForamtWith6(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            var valuec = Convert.ToDecimal(value);
            valuec = DecimalHelper.CutDecimalWithN(valuec, 6);
            string valueStr = valuec.ToString("0.000000");
            return valueStr;
        }

        /// <summary>
        /// Only maps null to "". Any other text, including "" or "12.345", comes back untouched, so
        /// no two-decimal formatting happens here.
        /// </summary>
        public string ForamtWith2(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value;
        }



        /// <summary>
        /// Set to "API" by the constructor; neither Fll_Fp026 overload changes it.
        /// </summary>
        public string data_resources { get; set; }
        public string nsrsbh { get; set; }
        public string order_num { get; set; }
        public string fp_dm { get; set; }
        public string fp_hm { get; set; }
        public string kplx { get; set; }
        public string fp_mw { get; set; }
        public string jym { get; set; }
        public string kprq { get; set; }
        public string jqbh { get; set; }
        public string zsfs { get; set; }
        public string tspz { get; set; }
        public string xsf_nsrsbh { get; set; }
        public string xsf_mc { get; set; }
        public string xsf_dzdh { get; set; }
        public string xsf_yhzh { get; set; }
        public string gmf_nsrsbh { get; set; }
        public string gmf_mc { get; set; }
        public string gmf_dzdh { get; set; }
        public string gmf_yhzh { get; set; }
        public string kpr { get; set; }
        public string skr { get; set; }
        public string fhr { get; set; }
        public string yfp_dm { get; set; }
        public string yfp_hm { get; set; }
        public string jshj { get; set; }
        public string hjje { get; set; }
        public string hjse { get; set; }
        public string kce { get; set; }
        public string bz { get; set; }
        /// <summary>
        /// Null until a Fll_Fp026 overload fills it; empty if FpFyxms has no items.
        /// </summary>
        public List<Common_fpkj_xmxxItem> common_fpkj_xmxx { get; set; }
    }


    /// <summary>
    /// One invoice line of the request. Every field starts as "", so unset values go out as empty
    /// strings rather than null.
    /// </summary>
    public class Common_fpkj_xmxxItem
    {
        public Common_fpkj_xmxxItem()
        {
            this.fphxz = "";
            this.spbm = "";
            this.zxbm = "";
            this.yhzcbs = "";
            this.lslbs = "";
            this.zzstsgl = "";
            this.xmmc = "";
            this.ggxh = "";
            this.dw = "";
            this.xmsl = "";
            this.xmdj = "";
            this.xmje = "";
            this.sl = "";
            this.se = "";
        }
        public string fphxz { get; set; }
        public string spbm { get; set; }
        public string zxbm { get; set; }
        public string yhzcbs { get; set; }
        public string lslbs { get; set; }
        public string zzstsgl { get; set; }
        public string xmmc { get; set; }
        public string ggxh { get; set; }
        public string dw { get; set; }
        public string xmsl { get; set; }
        public string xmdj { get; set; }
        public string xmje { get; set; }
        /// <summary>
        /// Rate as a decimal fraction such as "0.13", not a percentage.
        /// </summary>
        public string sl { get; set; }
        public string se { get; set; }
    }
}
