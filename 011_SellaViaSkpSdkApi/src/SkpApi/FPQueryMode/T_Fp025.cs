using Newtonsoft.Json;
using System;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// One goods line of an invoice, linked to its header through fp_Id. spsl, prices,
    /// amounts and the tax rate are kept as the strings read back and are never parsed here, so
    /// their format is whatever the source supplied.
    /// </summary>
    [Serializable]
    public class T_Fp025_mx : Ifp_mx
    {
        private string _id;

        private string _fp_id;

        private int _fphxz;

        private string _spmc;

        private string _spsm;

        private string _ggxh;

        private string _dw;

        private string _spsl;

        private string _dj;

        private string _je;

        private string _kcje;

        private string _sl;

        private string _se;

        private int _hsbz;

        private string _hsdj;

        private string _hsje;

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

        public string hsdj
        {
            get { return _hsdj; }
            set { _hsdj = value; }
        }

        public string hsje
        {
            get { return _hsje; }
            set { _hsje = value; }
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
        /// VersionCode goes through ChinaTimeStampDateTimeConverter instead of the default DateTime
        /// format, so any reader of this JSON needs the same converter. tbsj and IssueDateTime
        /// use the default format.
        /// </summary>
        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        public string qdbz
        {
            get { return _qdbz; }
            set { _qdbz = value; }
        }

        /// <summary>
        /// Every new line gets a fresh GUID Id and a local-time VersionCode. Newtonsoft calls this
        /// constructor before filling properties, so a JSON record without Id or VersionCode keeps
        /// these generated values.
        /// </summary>
        public T_Fp025_mx()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }

        /// <summary>
        /// Copies only the catalog-relevant fields. spsl, prices, amounts and spsm are
        /// not carried over, and spsm stays null on the result. The invoice type and issue
        /// time come from fp, which must not be null. The new entry gets its own Id and VersionCode
        /// from the T_Jcspml constructor.
        /// </summary>
        public T_Jcspml GetJcspml(Ifp fp)
        {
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
            pm.fplxdm = fp.fplxdm;
            pm.kprqsj = fp.kprqsj;
            return pm;
        }
    }

    /// <summary>
    /// An extra tax line of an invoice, holding only a rate, an amount and a tax amount, linked to
    /// the header by fp_Id.
    /// </summary>
    [Serializable]
    public class T_Fp025_Qtxm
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

        /// <summary>
        /// As with the goods lines, each instance gets a new GUID Id and a local-time VersionCode.
        /// </summary>
        public T_Fp025_Qtxm()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }
    }
}
