using Newtonsoft.Json;
using System;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// Goods catalog entry built from an invoice line plus the invoice's type code and issue time.
    /// Each instance gets its own GUID Id, so converting the same line twice gives two entries with
    /// different Ids.
    /// </summary>
    [Serializable]
    public class T_Jcspml
    {
        private string _id;

        private string _spmc = null;

        private string _sl = null;

        private int _hsbz;

        private string _spbm = null;

        private string _zxbm = null;

        private string _yhzcbs = null;

        private string _slbs = null;

        private string _zzstsgl = null;

        private DateTime _versioncode;

        private string _fplxdm;

        private string _spsm = null;

        private string _dw = null;

        private bool _sftb;

        private DateTime _tbsj;

        private string _ggxh = null;

        public string InvoiceTypeCode
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        public string TaxItemName
        {
            get { return _spsm; }
            set { _spsm = value; }
        }

        public string Unit
        {
            get { return _dw; }
            set { _dw = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Specification
        {
            get { return _ggxh; }
            set { _ggxh = value; }
        }

        public string GoodsName
        {
            get { return _spmc; }
            set { _spmc = value; }
        }

        public string TaxRate
        {
            get { return _sl; }
            set { _sl = value; }
        }

        /// <summary>
        /// Read-only view of TaxRate with one trailing "%" removed. Examples: "13%" gives "13",
        /// "0.13" is returned unchanged, "13%%" gives "13%", and null or empty gives "". Having no
        /// setter, it is written out by Newtonsoft but ignored when reading back.
        /// </summary>
        public string DisplayTaxRate
        {
            get
            {
                string result = "";
                if (string.IsNullOrEmpty(TaxRate))
                {
                    return result;
                }
                if (TaxRate.EndsWith("%"))
                {
                    return TaxRate.Substring(0, TaxRate.Length - 1);
                }
                return TaxRate.ToString();
            }
        }

        public int TaxIncludedFlag
        {
            get { return _hsbz; }
            set { _hsbz = value; }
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

        /// <summary>
        /// Default DateTime format on output, and DateTime.MinValue unless the source invoice had
        /// its issue time set.
        /// </summary>
        public DateTime IssueDateTime
        {
            get;
            set;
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

        public T_Jcspml()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }
    }

    /// <summary>
    /// Vehicle catalog entry. It carries VehicleType and ProductModel where the goods catalog has
    /// name and specification, and it has no tax-included flag.
    /// </summary>
    [Serializable]
    public class T_JdcJcspml
    {
        private string _id;

        private string _cllx;

        private string _fplxdm;

        private string _sl;

        private string _spbm;

        private string _zxbm;

        private string _yhzcbs;

        private string _slbs;

        private string _spsm;

        private string _cpxh;

        private string _dw;

        private string _zzstsgl;

        private bool _sftb;

        private DateTime _tbsj;

        private DateTime _versioncode;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string VehicleType
        {
            get { return _cllx; }
            set { _cllx = value; }
        }

        public string InvoiceTypeCode
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        public string TaxRate
        {
            get { return _sl; }
            set { _sl = value; }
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

        public string TaxItemName
        {
            get { return _spsm; }
            set { _spsm = value; }
        }

        public string ProductModel
        {
            get { return _cpxh; }
            set { _cpxh = value; }
        }

        public string Unit
        {
            get { return _dw; }
            set { _dw = value; }
        }

        public string VatManagementCode
        {
            get { return _zzstsgl; }
            set { _zzstsgl = value; }
        }

        public DateTime IssueDateTime
        {
            get;
            set;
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
        /// New GUID Id and local-time VersionCode per instance, overwritten by JSON values when
        /// present.
        /// </summary>
        public T_JdcJcspml()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }
    }
}
