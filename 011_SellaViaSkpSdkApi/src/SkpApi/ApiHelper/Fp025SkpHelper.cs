/*
 * Turns the XML request and reply messages for invoice type "025" into model objects using the
 * event-driven Document parser. Each method registers callbacks keyed by a pipe-separated element
 * path, then hands the XML to Open. Start-element callbacks create a header or line-item object,
 * and end-element callbacks copy element text into the property of the same name by reflection.
 * Locals captured by the lambdas carry state between callbacks: yylxdm, the current header and the
 * current line item. Because of that, the element order in the XML decides which object each value
 * lands on.
 */
using SellaVia.Common.Util.SequelMaxNet;
using System;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    /// <summary>
    /// All members are static, and each call builds its own Document, warper and captured locals,
    /// so separate calls share no parse state.
    /// </summary>
    public class Fp025SkpHelper
    {


        #region 对比开票结果
        /// <summary>
        /// 解码税控开票请求报文
        /// </summary>
        /// <param name="requestXml"></param>
        /// <returns></returns>
        public static BaseMode.SingleFpkjWarper DecodeKp(string requestXml)
        {
            // Nothing fills the warper except the callbacks registered below, so they must all be
            // in place before Open is called at the end.
            Document document = new Document();
            BaseMode.SingleFpkjWarper warper = new BaseMode.SingleFpkjWarper();
            // Holds the line item currently being filled; field callbacks write into whichever
            // group opened most recently.
            FpKjMode.T_Fpkj025_mx fyxm = null;

            string fplxdm = "025";
            // The input callback copies this value at the moment input starts, so yylxdm must
            // close before input opens in the XML; otherwise the header keeps 0.
            int yylxdm = 0;
            document.RegisterEndElementDelegate("business|body|yylxdm", (text) =>
            {
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, which
                // aborts the whole decode.
                yylxdm = Convert.ToInt32(text);
            });
            document.RegisterStartElementDelegate("business|body|input", (elem) =>
            {
                // A new header replaces warper.FpItem each time an input element starts, and field
                // callbacks write to the current one.
                FpKjMode.T_Fpkj025 item = new FpKjMode.T_Fpkj025();
                warper.FpItem = item;
                item.yylxdm = yylxdm;
                // fplxdm is also in fpFields, so a non-empty fplxdm element later overwrites this
                // default.
                item.fplxdm = fplxdm;

            });
            // Each name must match a property of T_Fpkj025 exactly, since GetProperty looks it up
            // with the same string used to build the path.
            String[] fpFields = "zsfs,kpzdbs,jqbh,zsfs,skpbh,fplxdm,jqbh,kplx,tspz,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,tzdbh,yfpdm,yfphm,qmcs".Split(',');
            foreach (string field in fpFields)
            {
                document.RegisterEndElementDelegate("business|body|input|" + field, (text) =>
                {
                    // Empty elements are skipped, so the property keeps the model's default
                    // instead of failing conversion.
                    if (!string.IsNullOrEmpty(text))
                    {
                        var pi = typeof(FpKjMode.T_Fpkj025).GetProperty(field);
                        // Convert.ChangeType converts the text to the property's type using the
                        // current culture, so numeric text must suit that culture; unconvertible
                        // text throws.
                        pi.SetValue(warper.FpItem, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                });
            }


            // Shared by the qdxm and fyxm registrations below, so both kinds of line item fill the
            // same properties.
            String[] fpFyxmFields = "fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,sl,se,hsbz,spbm,zxbm,yhzcbs,slbs,zzstsgl".Split(',');

            document.RegisterStartElementDelegate("business|body|input|qdxm|group", (elem) =>
            {
                // Id is built from fpdm and fphm as they stand on the header when the group opens,
                // e.g. "1234" and "5678" give "1234_5678"; values set later are not reflected in
                // fp_Id.
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                fyxm = new FpKjMode.T_Fpkj025_mx();
                // qdxm groups are marked "1" and fyxm groups "0"; this is how the two kinds stay
                // distinguishable inside the single FpFyxms list.
                fyxm.qdbz = "1";
                fyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(fyxm);
            });
            foreach (string field in fpFyxmFields)
            {
                document.RegisterEndElementDelegate("business|body|input|qdxm|group|" + field, (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        var pi = typeof(FpKjMode.T_Fpkj025_mx).GetProperty(field);
                        pi.SetValue(fyxm, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                });
            }
            document.RegisterStartElementDelegate("business|body|input|fyxm|group", (elem) =>
            {
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                fyxm = new FpKjMode.T_Fpkj025_mx();
                fyxm.qdbz = "0";
                fyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(fyxm);
            });
            foreach (string field in fpFyxmFields)
            {
                document.RegisterEndElementDelegate("business|body|input|fyxm|group|" + field, (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        var pi = typeof(FpKjMode.T_Fpkj025_mx).GetProperty(field);
                        pi.SetValue(fyxm, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                });
            }
            document.Open(requestXml);
            return warper;
        }
        #endregion

        #region 查询开票结果
        /// <summary>
        /// Reads a query reply for one invoice, copying returncode and returnmsg onto the warper.
        /// If several fpxx groups appear, each replaces FpItem, while line items from all of them
        /// accumulate in the same FpFyxms list.
        /// </summary>
        public static BaseMode.SingleFpkjWarper DecodeQueryFp(string replyXml)
        {
            SellaVia.Common.Util.SequelMaxNet.Document document = new SellaVia.Common.Util.SequelMaxNet.Document();
            BaseMode.SingleFpkjWarper warper = new BaseMode.SingleFpkjWarper();
            // Refers to the same object as warper.FpItem, so the zfrq branch can assign the typed
            // property directly.
            FpKjMode.T_Fpkj025 FpItem = null;
            FpKjMode.T_Fpkj025_mx fyxm = null;
            int yylxdm = 0;

            document.RegisterEndElementDelegate("business|body|output|returnmsg", (text) =>
            {
                warper.Returnmsg = text;
            });
            document.RegisterEndElementDelegate("business|body|output|returncode", (text) =>
            {
                warper.Returncode = text;
            });
            document.RegisterEndElementDelegate("business|body|yylxdm", (text) =>
            {
                yylxdm = Convert.ToInt32(text);
            });

            document.RegisterStartElementDelegate("business|body|output", (elem) =>
            {
            });
            document.RegisterStartElementDelegate("business|body|output|fpxx", (elem) =>
            {
                int count = elem.Attr("count").GetInt32(0);
            });
            document.RegisterStartElementDelegate("business|body|output|fpxx|group", (elem) =>
            {
                // yylxdm here is whatever was parsed before this group opened, or 0 if none was.
                FpItem = new FpKjMode.T_Fpkj025();
                warper.FpItem = FpItem;

                FpItem.yylxdm = yylxdm;
                FpItem.fplxdm = "025";

            });
            // Unlike the request list, this includes fpdm and fphm, which feed the line-item Id,
            // so they must precede the qdxm and fyxm groups in the reply.
            String[] fpFields = "kpzdbs,jqbh,zsfs,fpdm,fphm,fpzt,scbz,kprq,kpsj,tspz,skpbh,skm,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje".Split(',');
            foreach (string field in fpFields)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|" + field, (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        var pi = typeof(FpKjMode.T_Fpkj025).GetProperty(field);
                        // zfrq is parsed separately with an exact eight-digit year, month, day
                        // pattern that ChangeType would not apply; any other shape throws
                        // FormatException.
                        if (field.Equals("zfrq"))
                        {
                            FpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            pi.SetValue(warper.FpItem, Convert.ChangeType(text, pi.PropertyType), null);
                        }
                    }
                });
            }

            String[] fpFyxmFields = "fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,sl,se,hsbz,se,hsdj,hsje,spbm,zxbm,yhzcbs,slbs,zzstsgl".Split(',');
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|qdxm|group", (elem) =>
            {
                // Same Id scheme as the request decoder, but fpdm and fphm come from this reply's
                // own fields.
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                fyxm = new FpKjMode.T_Fpkj025_mx();
                fyxm.qdbz = "1";
                fyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(fyxm);
            });
            foreach (string field in fpFyxmFields)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|qdxm|group|" + field, (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        var pi = typeof(FpKjMode.T_Fpkj025_mx).GetProperty(field);
                        pi.SetValue(fyxm, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                });
            }
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|fyxm|group", (elem) =>
            {
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                fyxm = new FpKjMode.T_Fpkj025_mx();
                fyxm.qdbz = "0";
                fyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(fyxm);

            });
            foreach (string field in fpFyxmFields)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|fyxm|group|" + field, (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        var pi = typeof(FpKjMode.T_Fpkj025_mx).GetProperty(field);
                        pi.SetValue(fyxm, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                });
            }
            document.Open(replyXml);
            // SetKprqsj runs only on this success code, since a failure reply may carry no fpxx
            // group, which would leave FpItem null.
            if (warper.Returncode == "00000000")
            {
                warper.FpItem.SetKprqsj();
            }
            return warper;
        }

        /// <summary>
        /// Reads a reply that can list many invoices: each fpxx group becomes its own
        /// SingleFpQueryWarper, while returncode and returnmsg are kept once on the outer
        /// MutilFpQueryWarper.
        /// </summary>
        public static BaseMode.MutilFpQueryWarper MutilFpQuery(string replyXml)
        {
            // warper, FpItem and fyxm always point at the most recently opened groups, so field
            // callbacks fill the invoice and line item currently being parsed.
            BaseMode.SingleFpQueryWarper warper = null;
            FPQueryMode.T_Fp025 FpItem = null;
            FPQueryMode.T_Fp025_mx fyxm = null;

            SellaVia.Common.Util.SequelMaxNet.Document document = new SellaVia.Common.Util.SequelMaxNet.Document();
            var mutilFpsWarper = new BaseMode.MutilFpQueryWarper();
            // Each per-invoice warper is appended here as its group starts, before its fields are
            // filled.
            List<BaseMode.SingleFpQueryWarper> fpWarpers = mutilFpsWarper.FpWarpers;
            int yylxdm = 0;

            document.RegisterEndElementDelegate("business|body|output|returnmsg", (text) =>
            {
                mutilFpsWarper.Returnmsg = text;
            });
            document.RegisterEndElementDelegate("business|body|output|returncode", (text) =>
            {
                mutilFpsWarper.Returncode = text;
            });
            document.RegisterEndElementDelegate("business|body|yylxdm", (text) =>
            {
                yylxdm = Convert.ToInt32(text);
            });

            document.RegisterStartElementDelegate("business|body|output", (elem) =>
            {
            });
            document.RegisterStartElementDelegate("business|body|output|fpxx", (elem) =>
            {
                int count = elem.Attr("count").GetInt32(0);
            });
            document.RegisterStartElementDelegate("business|body|output|fpxx|group", (elem) =>
            {
                FpItem = new FPQueryMode.T_Fp025();
                // Header fields parsed later reach this item through warper.FpItem, except zfrq,
                // which is set on FpItem directly.
                warper = new BaseMode.SingleFpQueryWarper(FpItem);
                FpItem.yylxdm = yylxdm;
                FpItem.fplxdm = "025";

                fpWarpers.Add(warper);
            });
            String[] fpFields = "fpdm,fphm,fpzt,scbz,kprq,kpsj,tspz,skpbh,skm,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje".Split(',');
            foreach (string field in fpFields)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|" + field, (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        var pi = typeof(FPQueryMode.T_Fp025).GetProperty(field);
                        if (field.Equals("zfrq"))
                        {
                            // Same exact eight-digit year, month, day parsing as in DecodeQueryFp.
                            FpItem.zfrq = DateTime.ParseExact(text, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            pi.SetValue(warper.FpItem, Convert.ChangeType(text, pi.PropertyType), null);
                        }
                    }
                });
            }

            // Also includes kcje, so every name here must exist as a property on T_Fp025_mx.
            String[] fpFyxmFields = "fphxz,spmc,spsm,ggxh,dw,spsl,dj,je,kcje,sl,se,hsbz,se,hsdj,hsje,spbm,zxbm,yhzcbs,slbs,zzstsgl".Split(',');
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|qdxm|group", (elem) =>
            {
                // Line items attach to the latest invoice wrapper, so each invoice's qdxm and fyxm
                // groups must sit inside its own fpxx group.
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                fyxm = new FPQueryMode.T_Fp025_mx();
                fyxm.qdbz = "1";
                fyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(fyxm);
            });
            foreach (string field in fpFyxmFields)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|qdxm|group|" + field, (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        var pi = typeof(FPQueryMode.T_Fp025_mx).GetProperty(field);
                        pi.SetValue(fyxm, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                });
            }
            document.RegisterStartElementDelegate("business|body|output|fpxx|group|fyxm|group", (elem) =>
            {
                warper.FpItem.Id = warper.FpItem.fpdm + "_" + warper.FpItem.fphm;
                fyxm = new FPQueryMode.T_Fp025_mx();
                fyxm.qdbz = "0";
                fyxm.fp_Id = warper.FpItem.Id;
                warper.FpFyxms.Add(fyxm);

            });
            foreach (string field in fpFyxmFields)
            {
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|fyxm|group|" + field, (text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        var pi = typeof(FPQueryMode.T_Fp025_mx).GetProperty(field);
                        pi.SetValue(fyxm, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                });
            }
            document.Open(replyXml);

            // Unlike DecodeQueryFp, this calls SetKprqsj on every parsed invoice regardless of
            // returncode; with no fpxx groups the loop does nothing.
            foreach (BaseMode.SingleFpQueryWarper single in fpWarpers)
            {
                single.FpItem.SetKprqsj();
            }
            return mutilFpsWarper;


        }
        #endregion
    }
}
