/*
 * Defines the invoice query records: a header, its goods lines, and other-tax items. All are
 * serializable property bags whose amounts, rates and quantities stay strings. The 004, 007 and
 * 025 headers and the 004 and 007 lines derive from these classes and share their behaviour.
 * SetKprqsj gives a header the key fpdm_fphm. Lines and extra items each carry their own GUID Id
 * and point back to the header through fp_Id. VersionCode is stamped at construction, and
 * Newtonsoft.Json reads and writes it through ChinaTimeStampDateTimeConverter.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// Invoice header. Through Ifp, the line items' GetJcspml read fplxdm and
    /// kprqsj from it, so both should be filled before any lines are converted.
    /// </summary>
    [Serializable]
    public class T_Fp026 : Ifp
    {
        /// <summary>
        /// Holds null until SetKprqsj sets it to fpdm + "_" + fphm. No other member of this class
        /// assigns it.
        /// </summary>
        private string _id;

        /// <summary>
        /// An int, so an unset type code reads as 0 rather than null.
        /// </summary>
        private int _yylxdm;

        private string _fplxdm;

        private string _fpdm;

        private string _fphm;

        private string _fpzt;

        /// <summary>
        /// An int flag that defaults to 0. Nothing in this class reads it.
        /// </summary>
        private int _scbz;

        /// <summary>
        /// An 8-character yyyyMMdd string that SetKprqsj joins to kpsj before parsing.
        /// </summary>
        private string _kprq;

        /// <summary>
        /// A 6-character HHmmss string. Together with kprq it must make exactly 14 characters, or
        /// SetKprqsj throws.
        /// </summary>
        private string _kpsj;

        /// <summary>
        /// Holds DateTime.MinValue until SetKprqsj parses kprq and kpsj into it. GetJckhxx and
        /// every line's GetJcspml copy this value unchanged, so converting before SetKprqsj spreads
        /// MinValue.
        /// </summary>
        private DateTime _kprqsj;

        private string _tspz;

        private string _skpbh;

        private string _skm;

        private string _ewm;

        /// <summary>
        /// An int kept apart from the ewm string. Nothing here derives it from ewm or checks it
        /// against ewm.
        /// </summary>
        private int _ewmlen;

        private string _jym;

        private string _xhdwsbh;

        private string _xhdwmc;

        private string _xhdwdzdh;

        private string _xhdwyhzh;

        private string _ghdwsbh;

        private string _ghdwmc;

        private string _ghdwdzdh;

        private string _ghdwyhzh;

        private string _bmbbbh;

        private string _hsslbs;

        private string _zhsl;

        /// <summary>
        /// hjje, hjse and jshj hold totals as text. This class does no arithmetic on them, so
        /// nothing here checks that amount plus tax equals jshj.
        /// </summary>
        private string _hjje;

        private string _hjse;

        private string _jshj;

        private string _bz;

        private string _skr;

        private string _fhr;

        private string _kpr;

        private string _jmbbh;

        private string _zyspmc;

        private string _spsm;

        private string _qdbz;

        private string _ssyf;

        private string _kpjh;

        private string _tzdbh;

        private string _yfpdm;

        private string _yfphm;

        /// <summary>
        /// A DateTime, so a record with no void date reads as DateTime.MinValue, not null.
        /// </summary>
        private DateTime _zfrq;

        private string _zfr;

        private string _qmcs;

        private string _qmz;

        private string _ykfsje;

        private bool _sftb;

        private DateTime _tbsj;

        /// <summary>
        /// Set by the constructor, so every header has a creation stamp even if no other field is
        /// filled.
        /// </summary>
        private DateTime _versioncode;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int yylxdm
        {
            get { return _yylxdm; }
            set { _yylxdm = value; }
        }

        public string fplxdm
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        public string fpdm
        {
            get { return _fpdm; }
            set { _fpdm = value; }
        }

        public string fphm
        {
            get { return _fphm; }
            set { _fphm = value; }
        }

        public string fpzt
        {
            get { return _fpzt; }
            set { _fpzt = value; }
        }

        public int scbz
        {
            get { return _scbz; }
            set { _scbz = value; }
        }

        public string kprq
        {
            get { return _kprq; }
            set { _kprq = value; }
        }

        public string kpsj
        {
            get { return _kpsj; }
            set { _kpsj = value; }
        }

        public DateTime kprqsj
        {
            get { return _kprqsj; }
            set { _kprqsj = value; }
        }

        public string tspz
        {
            get { return _tspz; }
            set { _tspz = value; }
        }

        public string skpbh
        {
            get { return _skpbh; }
            set { _skpbh = value; }
        }

        public string skm
        {
            get { return _skm; }
            set { _skm = value; }
        }

        public string ewm
        {
            get { return _ewm; }
            set { _ewm = value; }
        }

        /// <summary>
        /// The property is ewmLen with a capital L while its field is _ewmlen. Newtonsoft.Json uses
        /// the property name, so the JSON key is ewmLen.
        /// </summary>
        public int ewmLen
        {
            get { return _ewmlen; }
            set { _ewmlen = value; }
        }

        public string jym
        {
            get { return _jym; }
            set { _jym = value; }
        }

        public string xhdwsbh
        {
            get { return _xhdwsbh; }
            set { _xhdwsbh = value; }
        }

        public string xhdwmc
        {
            get { return _xhdwmc; }
            set { _xhdwmc = value; }
        }

        public string xhdwdzdh
        {
            get { return _xhdwdzdh; }
            set { _xhdwdzdh = value; }
        }

        public string xhdwyhzh
        {
            get { return _xhdwyhzh; }
            set { _xhdwyhzh = value; }
        }

        public string ghdwsbh
        {
            get { return _ghdwsbh; }
            set { _ghdwsbh = value; }
        }

        public string ghdwmc
        {
            get { return _ghdwmc; }
            set { _ghdwmc = value; }
        }

        public string ghdwdzdh
        {
            get { return _ghdwdzdh; }
            set { _ghdwdzdh = value; }
        }

        public string ghdwyhzh
        {
            get { return _ghdwyhzh; }
            set { _ghdwyhzh = value; }
        }

        public string bmbbbh
        {
            get { return _bmbbbh; }
            set { _bmbbbh = value; }
        }

        public string hsslbs
        {
            get { return _hsslbs; }
            set { _hsslbs = value; }
        }

        public string zhsl
        {
            get { return _zhsl; }
            set { _zhsl = value; }
        }

        public string hjje
        {
            get { return _hjje; }
            set { _hjje = value; }
        }

        public string hjse
        {
            get { return _hjse; }
            set { _hjse = value; }
        }

        public string jshj
        {
            get { return _jshj; }
            set { _jshj = value; }
        }

        public string bz
        {
            get { return _bz; }
            set { _bz = value; }
        }

        public string skr
        {
            get { return _skr; }
            set { _skr = value; }
        }

        public string fhr
        {
            get { return _fhr; }
            set { _fhr = value; }
        }

        public string kpr
        {
            get { return _kpr; }
            set { _kpr = value; }
        }

        public string jmbbh
        {
            get { return _jmbbh; }
            set { _jmbbh = value; }
        }

        public string zyspmc
        {
            get { return _zyspmc; }
            set { _zyspmc = value; }
        }

        public string spsm
        {
            get { return _spsm; }
            set { _spsm = value; }
        }

        public string qdbz
        {
            get { return _qdbz; }
            set { _qdbz = value; }
        }

        public string ssyf
        {
            get { return _ssyf; }
            set { _ssyf = value; }
        }

        public string kpjh
        {
            get { return _kpjh; }
            set { _kpjh = value; }
        }

        public string tzdbh
        {
            get { return _tzdbh; }
            set { _tzdbh = value; }
        }

        public string yfpdm
        {
            get { return _yfpdm; }
            set { _yfpdm = value; }
        }

        public string yfphm
        {
            get { return _yfphm; }
            set { _yfphm = value; }
        }

        public DateTime zfrq
        {
            get { return _zfrq; }
            set { _zfrq = value; }
        }

        public string zfr
        {
            get { return _zfr; }
            set { _zfr = value; }
        }

        public string qmcs
        {
            get { return _qmcs; }
            set { _qmcs = value; }
        }

        public string qmz
        {
            get { return _qmz; }
            set { _qmz = value; }
        }

        public string ykfsje
        {
            get { return _ykfsje; }
            set { _ykfsje = value; }
        }

        /// <summary>
        /// sftb and tbsj are not set by the constructor. They start as false and
        /// DateTime.MinValue until a sync step fills them.
        /// </summary>
        public bool sftb
        {
            get { return _sftb; }
            set { _sftb = value; }
        }

        public DateTime tbsj
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }

        /// <summary>
        /// Only VersionCode goes through ChinaTimeStampDateTimeConverter. kprqsj, zfrq and tbsj use
        /// Newtonsoft.Json's default DateTime handling.
        /// </summary>
        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        /// <summary>
        /// Unlike the other records, Id is not generated here. It stays null until SetKprqsj
        /// builds it from the invoice code and number.
        /// </summary>
        public T_Fp026()
        {
            // Local time of construction. A header created and another deserialized at the same
            // moment differ only if the stored JSON carries its own VersionCode, which replaces
            // this value.
            this.VersionCode = DateTime.Now;
        }

        /// <summary>
        /// Copies buyer details plus the invoice type and issue time into a new buyer record, which
        /// gets its own GUID Id. kprqsj is copied as it stands, so call SetKprqsj
        /// first or the buyer record gets DateTime.MinValue.
        /// </summary>
        public T_Jckhxx GetJckhxx(string fpdm)
        {
            // Builds a new object on each call, so later edits to this header do not reach a buyer
            // record already made.
            T_Jckhxx model = new T_Jckhxx();
            model.fplxdm = this.fplxdm;
            model.ghdwsbh = this.ghdwsbh;
            model.ghdwmc = this.ghdwmc;
            model.ghdwdzdh = this.ghdwdzdh;
            model.ghdwyhzh = this.ghdwyhzh;
            model.kprqsj = kprqsj;
            return model;
        }
        /// <summary>
        /// Must run after fpdm, fphm, kprq and kpsj are set, and before
        /// GetJckhxx or line conversion. Until then kprqsj holds DateTime.MinValue.
        /// </summary>
        public void SetKprqsj()
        {
            // The same code and number always give the same Id, so reading the same invoice twice
            // yields the same key. Example: code "1234567890" with number "00012345" gives
            // "1234567890_00012345". A null part concatenates as empty, so a missing code gives
            // "_00012345". Id is assigned before the parse below, so if parsing throws, Id is
            // already updated while kprqsj keeps its old value.
            this.Id = fpdm + "_" + fphm;
            // kprq must be exactly 8 digits (yyyyMMdd) and kpsj exactly 6 (HHmmss),
            // making one 14-character string. Any other length, a non-digit, or an out-of-range
            // part throws FormatException. Both null concatenate to "" and also throw. The current
            // culture supplies the calendar used to read the digits.
            this.kprqsj = DateTime.ParseExact(this.kprq + this.kpsj, "yyyyMMddHHmmss", CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// One goods line of an invoice. fp_Id ties it to its header. GetJcspml maps it to a catalog
    /// record, taking the invoice type and issue time from the header it is given.
    /// </summary>
    [Serializable]
    public class T_Fp026_mx : Ifp_mx
    {
        private string _id;

        /// <summary>
        /// Not set by the constructor. The code that creates a line must copy the header's key
        /// here, or the line stays unlinked with a null fp_Id.
        /// </summary>
        private string _fp_id;

        /// <summary>
        /// An int, so a line whose row-kind is never set reads as 0.
        /// </summary>
        private int _fphxz;

        private string _spmc;

        private string _spsm;

        private string _ggxh;

        private string _dw;

        /// <summary>
        /// Quantity and unit price stay strings as received. Nothing here multiplies them against
        /// je.
        /// </summary>
        private string _spsl;

        private string _dj;

        private string _je;

        private string _kcje;

        private string _sl;

        private string _se;

        /// <summary>
        /// The tax-included flag is an int and defaults to 0. GetJcspml copies it unchanged into
        /// the catalog record.
        /// </summary>
        private int _hsbz;

        private string _spbm;

        private string _zxbm;

        private string _yhzcbs;

        private string _slbs;

        private string _zzstsgl;

        private bool _sftb;

        private DateTime _tbsj;

        private DateTime _versioncode;

        private string _qdbz;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Must equal the parent header's Id (fpdm_fphm once SetKprqsj has run) for the line to be
        /// found under that header.
        /// </summary>
        public string fp_Id
        {
            get { return _fp_id; }
            set { _fp_id = value; }
        }

        public int fphxz
        {
            get { return _fphxz; }
            set { _fphxz = value; }
        }

        public string spmc
        {
            get { return _spmc; }
            set { _spmc = value; }
        }

        public string spsm
        {
            get { return _spsm; }
            set { _spsm = value; }
        }

        public string ggxh
        {
            get { return _ggxh; }
            set { _ggxh = value; }
        }

        public string dw
        {
            get { return _dw; }
            set { _dw = value; }
        }

        public string spsl
        {
            get { return _spsl; }
            set { _spsl = value; }
        }

        public string dj
        {
            get { return _dj; }
            set { _dj = value; }
        }

        public string je
        {
            get { return _je; }
            set { _je = value; }
        }

        public string kcje
        {
            get { return _kcje; }
            set { _kcje = value; }
        }

        public string sl
        {
            get { return _sl; }
            set { _sl = value; }
        }

        public string se
        {
            get { return _se; }
            set { _se = value; }
        }

        public int hsbz
        {
            get { return _hsbz; }
            set { _hsbz = value; }
        }

        public string spbm
        {
            get { return _spbm; }
            set { _spbm = value; }
        }

        public string zxbm
        {
            get { return _zxbm; }
            set { _zxbm = value; }
        }

        public string yhzcbs
        {
            get { return _yhzcbs; }
            set { _yhzcbs = value; }
        }

        public string slbs
        {
            get { return _slbs; }
            set { _slbs = value; }
        }

        public string zzstsgl
        {
            get { return _zzstsgl; }
            set { _zzstsgl = value; }
        }

        /// <summary>
        /// Per-line sync flag, separate from the header's sftb. Both start false, and setting one
        /// does not change the other.
        /// </summary>
        public bool sftb
        {
            get { return _sftb; }
            set { _sftb = value; }
        }

        public DateTime tbsj
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }

        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        /// <summary>
        /// The list flag is kept on each line as well as on the header. Nothing here keeps the two
        /// in step.
        /// </summary>
        public string qdbz
        {
            get { return _qdbz; }
            set { _qdbz = value; }
        }

        /// <summary>
        /// Every line gets a fresh GUID Id, so two lines built from identical data never share a
        /// key. Deserialization then replaces Id with the stored one.
        /// </summary>
        public T_Fp026_mx()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }

        /// <summary>
        /// Same field mapping as T_Fp025_mx.GetJcspml. fp must not be null, and
        /// spsm is left null.
        /// </summary>
        public T_Jcspml GetJcspml(Ifp fp)
        {
            // Builds a new catalog record on each call from this line's goods fields.
            T_Jcspml pm = new T_Jcspml();
            pm.spmc = this.spmc;
            pm.sl = this.sl;
            pm.hsbz = this.hsbz;
            pm.spbm = this.spbm;
            pm.zxbm = this.zxbm;
            pm.yhzcbs = this.yhzcbs;
            pm.slbs = this.slbs;
            pm.zzstsgl = this.zzstsgl;
            pm.ggxh = this.ggxh;
            pm.dw = this.dw;
            // The type and issue time come from the header. The same line converted under two
            // different headers gives two records that differ only in these two fields.
            pm.fplxdm = fp.fplxdm;
            pm.kprqsj = fp.kprqsj;
            return pm;
        }
    }

    /// <summary>
    /// An extra tax item attached to a header through fp_Id. It holds only a rate, amount and tax
    /// as strings, plus sync fields and a version stamp, and has no goods fields or conversion
    /// method.
    /// </summary>
    [Serializable]
    public class T_Fp026_Qtxm
    {
        private string _id;

        private string _fp_id;

        private string _sl;

        private string _je;

        private string _se;

        private bool _sftb;

        private DateTime _tbsj;

        private DateTime _versioncode;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Not set by the constructor. The creator must copy the header's Id here.
        /// </summary>
        public string fp_Id
        {
            get { return _fp_id; }
            set { _fp_id = value; }
        }

        public string sl
        {
            get { return _sl; }
            set { _sl = value; }
        }

        public string je
        {
            get { return _je; }
            set { _je = value; }
        }

        public string se
        {
            get { return _se; }
            set { _se = value; }
        }

        public bool sftb
        {
            get { return _sftb; }
            set { _sftb = value; }
        }

        public DateTime tbsj
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }

        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        public T_Fp026_Qtxm()
        {
            // Like a goods line, each item gets its own GUID Id and a local-time VersionCode at
            // construction.
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }
    }
}
