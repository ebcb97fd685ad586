/*
 * Builds the result by registering callbacks on element paths and then parsing the reply once. A
 * group's start callback creates a new item and makes it current, and end-element callbacks copy
 * each field's text into that item by reflection. After parsing, every item gets a SetKprqsj call.
 */
using System;
using SellaVia.Common.Util.SequelMaxNet;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    /// <summary>
    /// Decodes an FPCX reply of motor-vehicle invoices (005): one header per fpxx group, no lines.
    /// </summary>
    public class Fp005SkpHelper
    {
        public static MutilFpQueryWarper MutilFpQuery(string replyXml, string fplxdm)
        {
            SingleFpQueryWarper warper = null;
            Document document = new Document();
            var mutilFpsWarper = new MutilFpQueryWarper();
            int yylxdm = 0;
            document.RegisterEndElementDelegate("business|body|output|returnmsg", text => mutilFpsWarper.Returnmsg = text);
            document.RegisterEndElementDelegate("business|body|output|returncode", text => mutilFpsWarper.Returncode = text);
            // Read when a group starts, so only a yylxdm element closed before that group reaches
            // its item.
            document.RegisterEndElementDelegate("business|body|yylxdm", text => yylxdm = Convert.ToInt32(text));
            document.RegisterStartElementDelegate("business|body|output|fpxx|group", elem =>
            {
                var fpItem = new T_Fp005();
                fpItem.yylxdm = yylxdm;
                // The type code comes from the caller, not from the reply.
                fpItem.fplxdm = fplxdm;
                warper = new SingleFpQueryWarper(fpItem);
                mutilFpsWarper.FpWarpers.Add(warper);
            });
            string[] fpFields = ("fpdm,fphm,fpzt,scbz,kprq,kpsj,skpbh,skm,ghdwmc,sfzhm,ghfsbh,scqymc,cllx,cpxh,cd,hgzh,jkzmsh,sjdh,fdjhm,cjhm,jshj,xhdwmc,dh,nsrsbh,zh,dz,khyh,"
                + "zzssl,zzsse,swjgdm,swjgmc,bhsj,wspzhm,dw,xcrs,bmbbbh,spbm,zxbm,yhzcbs,slbs,zzstsgl,bz,kpr,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje").Split(',');
            foreach (string field in fpFields)
            {
                // Each field name is also a T_Fp005 property name; the loop variable is fresh per
                // iteration, so each callback keeps its own field and property.
                var pi = typeof(T_Fp005).GetProperty(field);
                document.RegisterEndElementDelegate("business|body|output|fpxx|group|" + field, text =>
                {
                    // An empty element leaves the property at its default.
                    if (string.IsNullOrEmpty(text))
                        return;
                    // zfrq is parsed as an eight-digit yyyyMMdd date; every other field is
                    // converted to its property's type.
                    if (field == "zfrq")
                        pi.SetValue(warper.FpItem, DateTime.ParseExact(text, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture), null);
                    else
                        pi.SetValue(warper.FpItem, Convert.ChangeType(text, pi.PropertyType), null);
                });
            }
            document.Open(replyXml);
            // Runs after parsing, so each item already has all its fields set.
            foreach (SingleFpQueryWarper single in mutilFpsWarper.FpWarpers)
            {
                single.FpItem.SetKprqsj();
            }
            return mutilFpsWarper;
        }
    }
}
