/*
 * Reads a reply into returncode, returnmsg and a returndata object of 19 string fields. Decode
 * first makes sure returndata exists. It then registers one handler per element path under
 * business|body or business|body|returndata, each copying the element text into the matching
 * field. Finally it parses the XML once with Open. Paths and fields are paired by hand rather than
 * by reflection, so a field added to returndata stays empty until a matching registration is
 * added.
 */
using SellaVia.Common.Util.SequelMaxNet;

namespace SellaVia.SkpSdkApi.SkpServerApi.SkpServerMode
{
    /// <summary>
    /// 监控数据查询返回
    /// </summary>
    public class JKGLReply
    {
        public string returncode { get; set; }
        public string returnmsg { get; set; }
        /// <summary>
        /// This is null until Decode runs or a caller sets it; Decode creates it when needed.
        /// </summary>
        public returndata returndata { get; set; }

        public void Decode(string xml)
        {
            // The handlers below write into this.returndata while Open runs, so the object must
            // exist first. An existing object is reused, so fields missing from the new XML keep
            // their earlier values.
            if (this.returndata == null) this.returndata = new returndata();
            Document doc = new Document();
            // Handlers store the text as received, with no emptiness check, unlike the
            // reflection-based readers. If a path appears more than once, the last value wins.
            doc.RegisterEndElementDelegate("business|body|returncode", p =>
            {
                returncode = p;
            });
            doc.RegisterEndElementDelegate("business|body|returnmsg", p =>
            {
                returnmsg = p;
            });
            // Each of these paths has returndata between body and the field name, so the reply's
            // element nesting must match for the field to be filled.
            doc.RegisterEndElementDelegate("business|body|returndata|jqbh", p =>
            {
                this.returndata.jqbh = p;

            });
            doc.RegisterEndElementDelegate("business|body|returndata|fplxdm", p =>
            {
                this.returndata.fplxdm = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|kfpzsj", p =>
            {
                this.returndata.kfpzsj = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|bsqsrq", p =>
            {
                this.returndata.bsqsrq = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|bszzrq", p =>
            {
                this.returndata.bszzrq = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|dzkpxe", p =>
            {
                this.returndata.dzkpxe = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|zsljxe", p =>
            {
                this.returndata.zsljxe = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|fsljxe", p =>
            {
                this.returndata.fsljxe = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|fsfpbz", p =>
            {
                this.returndata.fsfpbz = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|fsfpts", p =>
            {
                this.returndata.fsfpts = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|zxbsrq", p =>
            {
                this.returndata.zxbsrq = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|dqsz", p =>
            {
                this.returndata.dqsz = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|gzzt", p =>
            {
                this.returndata.gzzt = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|scjzrq", p =>
            {
                this.returndata.scjzrq = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|lxkpsc", p =>
            {
                this.returndata.lxkpsc = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|lxkpzs", p =>
            {
                this.returndata.lxkpzs = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|lxzsljje", p =>
            {
                this.returndata.lxzsljje = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|lxfsljje", p =>
            {
                this.returndata.lxfsljje = p;

            });

            doc.RegisterEndElementDelegate("business|body|returndata|lxkzxx", p =>
            {
                this.returndata.lxkzxx = p;

            });
            // Parsing happens only here, after every handler is in place; fields whose elements
            // are absent are left unchanged.
            doc.Open(xml);
        }
    }

    /// <summary>
    /// Plain data holder; every value is kept as the raw reply string, with no parsing into dates
    /// or numbers.
    /// </summary>
    public class returndata
    {
        public string jqbh { get; set; }
        public string fplxdm { get; set; }
        public string kfpzsj { get; set; }
        public string bsqsrq { get; set; }
        public string bszzrq { get; set; }
        public string dzkpxe { get; set; }
        public string zsljxe { get; set; }
        public string fsljxe { get; set; }
        public string fsfpbz { get; set; }
        public string fsfpts { get; set; }
        public string zxbsrq { get; set; }
        public string dqsz { get; set; }
        public string gzzt { get; set; }
        public string scjzrq { get; set; }
        public string lxkpsc { get; set; }
        public string lxkpzs { get; set; }
        public string lxzsljje { get; set; }
        public string lxfsljje { get; set; }
        public string lxkzxx { get; set; }
    }
}
