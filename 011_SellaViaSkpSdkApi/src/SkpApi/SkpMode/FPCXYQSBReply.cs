/*
 * Parses a response listing fpind entries under yqsbfp into a list of Fpind objects, plus fplxdm,
 * returncode and returnmsg. Decode registers all path handlers first and then gives the XML to
 * Document.Open. A start-element handler opens a new entry. The end-element handlers for fpdm,
 * fphm and kpsj write into the most recently opened entry through the shared local fpItem.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.SequelMaxNet;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 电子发票验签失败发票查询响应
    /// </summary>
    public class FPCXYQSBReply
    {
        public FPCXYQSBReply()
        {
            Fpinds = new List<Fpind>();
        }
        
        public string fplxdm { get; set; }

        public List<Fpind> Fpinds { get; set; }

        public string returncode { get; set; }

        public string returnmsg { get; set; }

        public void Decode(string xml)
        {
            var doc = new Document();
            // The list is replaced on every call, so decoding twice does not pile up entries from
            // earlier responses.
            this.Fpinds = new List<Fpind>();
            Fpind fpItem = null;
            doc.RegisterEndElementDelegate("business|body|output|fplxdm", text =>
            {
                this.fplxdm = text;
            });
            

            // Each fpind start adds one item, so a reply with two fpind elements yields two
            // entries in document order.
            doc.RegisterStartElementDelegate("business|body|output|yqsbfp|fpind", text =>
            {
                fpItem = new Fpind();
                this.Fpinds.Add(fpItem);
            });

            
            // fpItem is null until the first fpind start has been handled. An fpdm, fphm or kpsj
            // outside any fpind would therefore throw NullReferenceException.
            doc.RegisterEndElementDelegate("business|body|output|yqsbfp|fpind|fpdm", text =>
            {
                fpItem.fpdm = text;
            });
            doc.RegisterEndElementDelegate("business|body|output|yqsbfp|fpind|fphm", text =>
            {
                fpItem.fphm = text;
            });
            doc.RegisterEndElementDelegate("business|body|output|yqsbfp|fpind|kpsj", text =>
            {
                fpItem.kpsj = text;
            });

            doc.RegisterEndElementDelegate("business|body|output|returncode", text =>
            {
                this.returncode = text;
            });
            doc.RegisterEndElementDelegate("business|body|output|returnmsg", text =>
            {
                this.returnmsg = text;
            });


            doc.Open(xml);
        }
    }

    public class Fpind
    {
        public string fpdm { get; set; }

        public string fphm { get; set; }

        public string kpsj { get; set; }
    }
}
