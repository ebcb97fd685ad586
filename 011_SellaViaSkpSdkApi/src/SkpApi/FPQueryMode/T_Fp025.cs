using Newtonsoft.Json;
using System;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// One goods line of an invoice, linked to its header through InvoiceId. Quantity, prices,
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

        public string InvoiceId
        {
            get { return _fp_id; }
            set { _fp_id = value; }
        }

        public int LineNature
        {
            get { return _fphxz; }
            set { _fphxz = value; }
        }

        public string GoodsName
        {
            get { return _spmc; }
            set { _spmc = value; }
        }

        public string TaxItemName
        {
            get { return _spsm; }
            set { _spsm = value; }
        }

        public string Specification
        {
            get { return _ggxh; }
            set { _ggxh = value; }
        }

        public string Unit
        {
            get { return _dw; }
            set { _dw = value; }
        }

        public string Quantity
        {
            get { return _spsl; }
            set { _spsl = value; }
        }

        public string UnitPrice
        {
            get { return _dj; }
            set { _dj = value; }
        }

        public string Amount
        {
            get { return _je; }
            set { _je = value; }
        }

        public string DeductionAmount
        {
            get { return _kcje; }
            set { _kcje = value; }
        }

        public string TaxRate
        {
            get { return _sl; }
            set { _sl = value; }
        }

        public string TaxAmount
        {
            get { return _se; }
            set { _se = value; }
        }

        public int TaxIncludedFlag
        {
            get { return _hsbz; }
            set { _hsbz = value; }
        }

        public string TaxIncludedUnitPrice
        {
            get { return _hsdj; }
            set { _hsdj = value; }
        }

        public string TaxIncludedAmount
        {
            get { return _hsje; }
            set { _hsje = value; }
        }

        public string GoodsCode
        {
            get { return _spbm; }
            set { _spbm = value; }
        }

        public string SelfCode
        {
            get { return _zxbm; }
            set { _zxbm = value; }
        }

        public string PreferentialFlag
        {
            get { return _yhzcbs; }
            set { _yhzcbs = value; }
        }

        public string TaxRateFlag
        {
            get { return _slbs; }
            set { _slbs = value; }
        }

        public string VatManagementCode
        {
            get { return _zzstsgl; }
            set { _zzstsgl = value; }
        }

        public bool IsSynced
        {
            get { return _sftb; }
            set { _sftb = value; }
        }

        public DateTime SyncTime
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }

        /// <summary>
        /// VersionCode goes through ChinaTimeStampDateTimeConverter instead of the default DateTime
        /// format, so any reader of this JSON needs the same converter. SyncTime and IssueDateTime
        /// use the default format.
        /// </summary>
        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        public string ListFlag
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
        /// Copies only the catalog-relevant fields. Quantity, prices, amounts and TaxItemName are
        /// not carried over, and TaxItemName stays null on the result. The invoice type and issue
        /// time come from fp, which must not be null. The new entry gets its own Id and VersionCode
        /// from the T_Jcspml constructor.
        /// </summary>
        public T_Jcspml ToGoodsCatalogItem(Ifp fp)
        {
            T_Jcspml pm = new T_Jcspml();
            pm.GoodsName = this.GoodsName;
            pm.TaxRate = this.TaxRate;
            pm.TaxIncludedFlag = this.TaxIncludedFlag;
            pm.GoodsCode = this.GoodsCode;
            pm.SelfCode = this.SelfCode;
            pm.PreferentialFlag = this.PreferentialFlag;
            pm.TaxRateFlag = this.TaxRateFlag;
            pm.VatManagementCode = this.VatManagementCode;
            pm.Specification = this.Specification;
            pm.Unit = this.Unit;
            pm.InvoiceTypeCode = fp.InvoiceTypeCode;
            pm.IssueDateTime = fp.IssueDateTime;
            return pm;
        }
    }

    /// <summary>
    /// An extra tax line of an invoice, holding only a rate, an amount and a tax amount, linked to
    /// the header by InvoiceId.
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

        public string InvoiceId
        {
            get { return _fp_id; }
            set { _fp_id = value; }
        }

        public string TaxRate
        {
            get { return _sl; }
            set { _sl = value; }
        }

        public string Amount
        {
            get { return _je; }
            set { _je = value; }
        }

        public string TaxAmount
        {
            get { return _se; }
            set { _se = value; }
        }

        public bool IsSynced
        {
            get { return _sftb; }
            set { _sftb = value; }
        }

        public DateTime SyncTime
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
