/*
 * Rebuilds the record of one issued invoice from two files on disk: the issue result in one
 * directory and the original issue request in another, both named from the invoice code and
 * number. Each QueryFpByDir overload checks that both files exist and decodes the result, stopping
 * unless it reports success. It then decodes the request and copies header fields from both into
 * one record, followed by one detail row per request line. The overloads run the same steps and
 * differ only in the record and wrapper types they fill; the second also hands its wrapper back
 * through an out parameter. Every early stop returns null.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.Fp026Ts;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    public class AccessSkpExHelper
    {
        /// <summary>
        /// Returns null when either file is missing, the result code is not "000" or the request
        /// has no total amount. Exceptions from loading, decoding or the date parse reach the
        /// caller. Example: Kpfiledir_rul "D:\r", fpdm "A" and fphm "B" read "D:\r\AB_开票结果.txt",
        /// and the request path is Kpfiledir_bak plus "\AB.xml".
        /// </summary>
        public static MutilFpQueryWarper QueryFpByDir(string Kpfiledir_bak,string Kpfiledir_rul, 
            string fpdm,string fphm)
        {
            var resultFileName = Kpfiledir_rul + "\\" + fpdm + fphm + "_开票结果.txt";
            var kprequestFileName= Kpfiledir_bak + "\\" + fpdm + fphm + ".xml";
            
            if(!System.IO.File.Exists(resultFileName)|| !System.IO.File.Exists(kprequestFileName))
            {
                return null;
            }

            //取开票结果
            var xmlDoc = new XmlDocument();
            // With no resolver, the loader does not fetch DTDs or external entities that the file
            // refers to.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(resultFileName);
            // The loaded document is reformatted through XmlHelper, and the model is decoded from
            // that string rather than from the XmlDocument itself.
            var xml_str = XmlHelper.FormatXml(xmlDoc.OuterXml);
            var response_kpjg = new RESPONSE_FPKJ();
            response_kpjg.Decode(xml_str);

            // Only a result coded "000" goes on; otherwise the request file is never read.
            if (response_kpjg.RETURNCODE != "000")
            {
                return null;
            }

            //取开票请求
            xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(kprequestFileName);
            xml_str = XmlHelper.FormatXml(xmlDoc.OuterXml);
            var Kprequest = new REQUEST_FPKJ();
            Kprequest.Decode(xml_str);

            //拼费用明细查询结果
            var fpCxItem = new T_TsFp026();
            // The Id comes from the caller's code and number, while fpdm and fphm come from the
            // result file. Every detail row links back through this Id: "A" and "B" give "A_B".
            fpCxItem.Id = fpdm + "_" + fphm;
            fpCxItem.fpdm = response_kpjg.FP_DM;
            fpCxItem.fphm = response_kpjg.FP_HM;

            // An empty total stops here even though the result file reported success.
            if (string.IsNullOrEmpty(Kprequest.HJJE))
            {
                return null;
            }
            // Any minus sign in the total sets fpzt to "1", otherwise "0": "-100.00" gives "1" and
            // "100.00" gives "0".
            if (Kprequest.HJJE.IndexOf("-") < 0)
            {
                fpCxItem.fpzt = "0";
            }
            else
            {
                fpCxItem.fpzt = "1";
            }
            fpCxItem.kprq = response_kpjg.KPRQ;
            // KPRQ must be exactly yyyyMMdd or ParseExact throws. The parsed value has no time of
            // day, so kpsj below is always "000000".
            fpCxItem.kprqsj = DateTime.ParseExact(fpCxItem.kprq
                , "yyyyMMdd", CultureInfo.CurrentCulture);
            fpCxItem.kpsj = fpCxItem.kprqsj.ToString("HHmmss");
            // tspz is set only when SGBZ is absent or "0"; any other value leaves it as the new
            // record started.
            if (Kprequest.SGBZ == null || Kprequest.SGBZ == "0")
            {
                fpCxItem.tspz = "00";
            }
            fpCxItem.skpbh = response_kpjg.JQBH;
            fpCxItem.skm = response_kpjg.FP_MW;
            fpCxItem.ewmLen = 0;
            fpCxItem.jym = response_kpjg.JYM;
            fpCxItem.xhdwsbh = Kprequest.XSF_NSRSBH;
            fpCxItem.xhdwmc = Kprequest.XSF_MC;
            fpCxItem.xhdwdzdh = Kprequest.XSF_DZDH;
            fpCxItem.xhdwyhzh = Kprequest.XSF_YHZH;
            fpCxItem.ghdwsbh = Kprequest.GMF_NSRSBH;
            fpCxItem.ghdwmc = Kprequest.GMF_MC;
            fpCxItem.ghdwdzdh = Kprequest.GMF_DZDH;
            fpCxItem.ghdwyhzh = Kprequest.GMF_YHZH;
            fpCxItem.bmbbbh = Kprequest.BMB_BBH;
            fpCxItem.hsslbs = "0";
            fpCxItem.hjje = Kprequest.HJJE;
            fpCxItem.hjse = Kprequest.HJSE;
            fpCxItem.jshj = Kprequest.JSHJ;
            fpCxItem.bz = response_kpjg.BZ;
            fpCxItem.skr = Kprequest.SKR;
            fpCxItem.fhr = Kprequest.FHR;
            fpCxItem.kpr = Kprequest.KPR;

            // Nine or more request lines set qdbz to "1" and eight or fewer set "0": 8 lines give
            // "0", 9 give "1".
            if(!(Kprequest.FpkjMx.Count < 9))
            {
                fpCxItem.qdbz = "1";
            }
            else
            {
                fpCxItem.qdbz = "0";
            }

            fpCxItem.yfpdm = Kprequest.YFP_DM;
            fpCxItem.yfphm = Kprequest.YFP_HM;

            var fpWarper = new MutilFpQueryWarper();
            var fp = new SingleFpQueryWarper(fpCxItem);

            fpWarper.FpWarpers.Add(fp);

            // Detail rows keep the request's line order, and hsbz is fixed at 0 on every row.
            foreach (var mx in Kprequest.FpkjMx)
            {
                var OutMx = new T_Fp026_mx();
                OutMx.fp_Id = fpCxItem.Id;
                OutMx.fphxz = mx.FPHXZ;
                OutMx.spmc = mx.XMMC;
                OutMx.ggxh = mx.GGXH;
                OutMx.dw = mx.DW;
                // spsl is filled from mx.XMSL, the item quantity.
                OutMx.spsl = mx.XMSL;
                OutMx.dj = mx.XMDJ;
                OutMx.je = mx.XMJE;
                OutMx.sl = mx.SL;
                OutMx.se = mx.SE;
                OutMx.hsbz = 0;
                OutMx.spbm = mx.SPBM;
                OutMx.zxbm = mx.ZXBM;
                OutMx.yhzcbs = mx.YHZCBS;
                OutMx.slbs = mx.LSLBS;
                OutMx.zzstsgl = mx.ZZSTSGL;

                fp.FpFyxms.Add(OutMx);
            }
            // Reached only after every check above has passed.
            fpWarper.Returncode = "00000000";
            fpWarper.Returnmsg = "成功";

            return fpWarper;
        }



        /// <summary>
        /// Runs the same steps as the overload above, filling T_Fpkj026 records instead. fpWarper
        /// is cleared first, so on every null return the out value is null too; on success it and
        /// the return value are the same object.
        /// </summary>
        public static MutilFpkjWarper QueryFpByDir(string Kpfiledir_bak, string Kpfiledir_rul,
            string fpdm, string fphm, out MutilFpkjWarper fpWarper)
        {
            fpWarper = null;
            var resultFileName = Kpfiledir_rul + "\\" + fpdm + fphm + "_开票结果.txt";
            var kprequestFileName = Kpfiledir_bak + "\\" + fpdm + fphm + ".xml";

            if (!System.IO.File.Exists(resultFileName) || !System.IO.File.Exists(kprequestFileName))
            {
                return null;
            }

            //取开票结果
            var xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(resultFileName);
            var xml_str = XmlHelper.FormatXml(xmlDoc.OuterXml);
            var response_kpjg = new RESPONSE_FPKJ();
            // As in the other overload, only a successful issue result is turned into a record.
            response_kpjg.Decode(xml_str);

            if (response_kpjg.RETURNCODE != "000")
            {
                return null;
            }

            //取开票请求
            xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(kprequestFileName);
            xml_str = XmlHelper.FormatXml(xmlDoc.OuterXml);
            var Kprequest = new REQUEST_FPKJ();
            Kprequest.Decode(xml_str);

            //拼费用明细查询结果
            var fpCxItem = new T_Fpkj026();
            fpCxItem.Id = fpdm + "_" + fphm;
            fpCxItem.fpdm = response_kpjg.FP_DM;
            fpCxItem.fphm = response_kpjg.FP_HM;

            if (string.IsNullOrEmpty(Kprequest.HJJE))
            {
                return null;
            }
            if (Kprequest.HJJE.IndexOf("-") < 0)
            {
                fpCxItem.fpzt = "0";
            }
            else
            {
                fpCxItem.fpzt = "1";
            }
            fpCxItem.kprq = response_kpjg.KPRQ;
            fpCxItem.kprqsj = DateTime.ParseExact(fpCxItem.kprq
                , "yyyyMMdd", CultureInfo.CurrentCulture);
            fpCxItem.kpsj = fpCxItem.kprqsj.ToString("HHmmss");
            // As in the first overload, SGBZ values other than null or "0" leave tspz unset.
            if (Kprequest.SGBZ == null || Kprequest.SGBZ == "0")
            {
                fpCxItem.tspz = "00";
            }
            fpCxItem.skpbh = response_kpjg.JQBH;
            fpCxItem.skm = response_kpjg.FP_MW;
            fpCxItem.ewmLen = 0;
            fpCxItem.jym = response_kpjg.JYM;
            fpCxItem.xhdwsbh = Kprequest.XSF_NSRSBH;
            fpCxItem.xhdwmc = Kprequest.XSF_MC;
            fpCxItem.xhdwdzdh = Kprequest.XSF_DZDH;
            fpCxItem.xhdwyhzh = Kprequest.XSF_YHZH;
            fpCxItem.ghdwsbh = Kprequest.GMF_NSRSBH;
            fpCxItem.ghdwmc = Kprequest.GMF_MC;
            fpCxItem.ghdwdzdh = Kprequest.GMF_DZDH;
            fpCxItem.ghdwyhzh = Kprequest.GMF_YHZH;
            fpCxItem.bmbbbh = Kprequest.BMB_BBH;
            fpCxItem.hsslbs = "0";
            fpCxItem.hjje = Kprequest.HJJE;
            fpCxItem.hjse = Kprequest.HJSE;
            fpCxItem.jshj = Kprequest.JSHJ;
            fpCxItem.bz = response_kpjg.BZ;
            fpCxItem.skr = Kprequest.SKR;
            fpCxItem.fhr = Kprequest.FHR;
            fpCxItem.kpr = Kprequest.KPR;

            // Same threshold as above: 9 or more lines give "1".
            if (!(Kprequest.FpkjMx.Count < 9))
            {
                fpCxItem.qdbz = "1";
            }
            else
            {
                fpCxItem.qdbz = "0";
            }

            fpCxItem.yfpdm = Kprequest.YFP_DM;
            fpCxItem.yfphm = Kprequest.YFP_HM;

            fpWarper = new MutilFpkjWarper();
            var fp = new SingleFpkjWarper(fpCxItem);

            fpWarper.FpWarpers.Add(fp);

            foreach (var mx in Kprequest.FpkjMx)
            {
                var OutMx = new T_Fpkj026_mx();
                OutMx.fp_Id = fpCxItem.Id;
                OutMx.fphxz = mx.FPHXZ;
                OutMx.spmc = mx.XMMC;
                OutMx.ggxh = mx.GGXH;
                OutMx.dw = mx.DW;
                OutMx.spsl = mx.XMSL;
                OutMx.dj = mx.XMDJ;
                OutMx.je = mx.XMJE;
                OutMx.sl = mx.SL;
                OutMx.se = mx.SE;
                OutMx.hsbz = 0;
                OutMx.spbm = mx.SPBM;
                OutMx.zxbm = mx.ZXBM;
                OutMx.yhzcbs = mx.YHZCBS;
                OutMx.slbs = mx.LSLBS;
                OutMx.zzstsgl = mx.ZZSTSGL;

                fp.FpFyxms.Add(OutMx);
            }
            fpWarper.Returncode = "00000000";
            fpWarper.Returnmsg = "成功";

            return fpWarper;
        }

    }
}
