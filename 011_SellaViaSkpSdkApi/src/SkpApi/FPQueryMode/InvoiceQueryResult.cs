using Newtonsoft.Json;
using System;
using System.Globalization;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// Invoice header. Through Ifp, the line items' ToGoodsCatalogItem read InvoiceTypeCode and
    /// IssueDateTime from it, so both should be filled before any lines are converted.
    /// </summary>
    [Serializable]
    public class InvoiceQueryResult : Ifp
    {
        private string _id;

        private int _yylxdm;

        private string _fplxdm;

        private string _fpdm;

        private string _fphm;

        private string _fpzt;

        private int _scbz;

        private string _kprq;

        private string _kpsj;

        private DateTime _kprqsj;

        private string _tspz;

        private string _skpbh;

        private string _skm;

        private string _ewm;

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

        private DateTime _zfrq;

        private string _zfr;

        private string _qmcs;

        private string _qmz;

        private string _ykfsje;

        private bool _sftb;

        private DateTime _tbsj;

        private DateTime _versioncode;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int BusinessTypeCode
        {
            get { return _yylxdm; }
            set { _yylxdm = value; }
        }

        public string InvoiceTypeCode
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        public string InvoiceCode
        {
            get { return _fpdm; }
            set { _fpdm = value; }
        }

        public string InvoiceNumber
        {
            get { return _fphm; }
            set { _fphm = value; }
        }

        public string InvoiceStatus
        {
            get { return _fpzt; }
            set { _fpzt = value; }
        }

        public int DeletedFlag
        {
            get { return _scbz; }
            set { _scbz = value; }
        }

        public string IssueDate
        {
            get { return _kprq; }
            set { _kprq = value; }
        }

        public string IssueTime
        {
            get { return _kpsj; }
            set { _kpsj = value; }
        }

        public DateTime IssueDateTime
        {
            get { return _kprqsj; }
            set { _kprqsj = value; }
        }

        public string SpecialType
        {
            get { return _tspz; }
            set { _tspz = value; }
        }

        public string TaxDeviceNumber
        {
            get { return _skpbh; }
            set { _skpbh = value; }
        }

        public string TaxControlCode
        {
            get { return _skm; }
            set { _skm = value; }
        }

        public string QrCode
        {
            get { return _ewm; }
            set { _ewm = value; }
        }

        public int ewmLen
        {
            get { return _ewmlen; }
            set { _ewmlen = value; }
        }

        public string CheckCode
        {
            get { return _jym; }
            set { _jym = value; }
        }

        public string SellerTaxId
        {
            get { return _xhdwsbh; }
            set { _xhdwsbh = value; }
        }

        public string SellerName
        {
            get { return _xhdwmc; }
            set { _xhdwmc = value; }
        }

        public string SellerAddressPhone
        {
            get { return _xhdwdzdh; }
            set { _xhdwdzdh = value; }
        }

        public string SellerBankAccount
        {
            get { return _xhdwyhzh; }
            set { _xhdwyhzh = value; }
        }

        public string BuyerTaxId
        {
            get { return _ghdwsbh; }
            set { _ghdwsbh = value; }
        }

        public string BuyerName
        {
            get { return _ghdwmc; }
            set { _ghdwmc = value; }
        }

        public string BuyerAddressPhone
        {
            get { return _ghdwdzdh; }
            set { _ghdwdzdh = value; }
        }

        public string BuyerBankAccount
        {
            get { return _ghdwyhzh; }
            set { _ghdwyhzh = value; }
        }

        public string TaxCodeVersion
        {
            get { return _bmbbbh; }
            set { _bmbbbh = value; }
        }

        public string TaxIncludedRateFlag
        {
            get { return _hsslbs; }
            set { _hsslbs = value; }
        }

        public string ComprehensiveRate
        {
            get { return _zhsl; }
            set { _zhsl = value; }
        }

        public string TotalAmount
        {
            get { return _hjje; }
            set { _hjje = value; }
        }

        public string TotalTax
        {
            get { return _hjse; }
            set { _hjse = value; }
        }

        public string TotalWithTax
        {
            get { return _jshj; }
            set { _jshj = value; }
        }

        public string Remarks
        {
            get { return _bz; }
            set { _bz = value; }
        }

        public string Payee
        {
            get { return _skr; }
            set { _skr = value; }
        }

        public string Reviewer
        {
            get { return _fhr; }
            set { _fhr = value; }
        }

        public string Issuer
        {
            get { return _kpr; }
            set { _kpr = value; }
        }

        public string ReliefFilingNo
        {
            get { return _jmbbh; }
            set { _jmbbh = value; }
        }

        public string MainGoodsName
        {
            get { return _zyspmc; }
            set { _zyspmc = value; }
        }

        public string TaxItemName
        {
            get { return _spsm; }
            set { _spsm = value; }
        }

        public string ListFlag
        {
            get { return _qdbz; }
            set { _qdbz = value; }
        }

        public string BelongingPeriod
        {
            get { return _ssyf; }
            set { _ssyf = value; }
        }

        public string IssuingMachineNo
        {
            get { return _kpjh; }
            set { _kpjh = value; }
        }

        public string RedNoticeNo
        {
            get { return _tzdbh; }
            set { _tzdbh = value; }
        }

        public string OriginalInvoiceCode
        {
            get { return _yfpdm; }
            set { _yfpdm = value; }
        }

        public string OriginalInvoiceNumber
        {
            get { return _yfphm; }
            set { _yfphm = value; }
        }

        /// <summary>
        /// A non-nullable DateTime, so an invoice that was never voided holds DateTime.MinValue
        /// here unless something sets it.
        /// </summary>
        public DateTime VoidDate
        {
            get { return _zfrq; }
            set { _zfrq = value; }
        }

        public string VoidedBy
        {
            get { return _zfr; }
            set { _zfr = value; }
        }

        public string SignCount
        {
            get { return _qmcs; }
            set { _qmcs = value; }
        }

        public string Signature
        {
            get { return _qmz; }
            set { _qmz = value; }
        }

        public string AdvancePaymentAmount
        {
            get { return _ykfsje; }
            set { _ykfsje = value; }
        }

        /// <summary>
        /// IsSynced and SyncTime are not set by the constructor. They start as false and
        /// DateTime.MinValue until a sync step fills them.
        /// </summary>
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
        /// Serialized through ChinaTimeStampDateTimeConverter, like the VersionCode of every record
        /// in this namespace.
        /// </summary>
        [JsonConverter(typeof(SellaVia.Common.Util.Helpers.ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        /// <summary>
        /// Unlike the other records, Id is not generated here. It stays null until SetIssueDateTime
        /// builds it from the invoice code and number.
        /// </summary>
        public InvoiceQueryResult()
        {
            this.VersionCode = DateTime.Now;
        }

        /// <summary>
        /// Copies buyer details plus the invoice type and issue time into a new buyer record, which
        /// gets its own GUID Id. IssueDateTime is copied as it stands, so call SetIssueDateTime
        /// first or the buyer record gets DateTime.MinValue.
        /// </summary>
        public T_Jckhxx ToBuyerInfo(string fpdm)
        {
            T_Jckhxx model = new T_Jckhxx();
            model.InvoiceTypeCode = this.InvoiceTypeCode;
            model.BuyerTaxId = this.BuyerTaxId;
            model.BuyerName = this.BuyerName;
            model.BuyerAddressPhone = this.BuyerAddressPhone;
            model.BuyerBankAccount = this.BuyerBankAccount;
            model.IssueDateTime = IssueDateTime;
            return model;
        }
        /// <summary>
        /// Must run after InvoiceCode, InvoiceNumber, IssueDate and IssueTime are set, and before
        /// ToBuyerInfo or line conversion. Until then IssueDateTime holds DateTime.MinValue.
        /// </summary>
        public void SetIssueDateTime()
        {
            // The same code and number always give the same Id, so reading the same invoice twice
            // yields the same key. Example: code "1234567890" with number "00012345" gives
            // "1234567890_00012345". A null part concatenates as empty, so a missing code gives
            // "_00012345". Id is assigned before the parse below, so if parsing throws, Id is
            // already updated while IssueDateTime keeps its old value.
            this.Id = InvoiceCode + "_" + InvoiceNumber;
            // IssueDate must be exactly 8 digits (yyyyMMdd) and IssueTime exactly 6 (HHmmss),
            // making one 14-character string. Any other length, a non-digit, or an out-of-range
            // part throws FormatException. Both null concatenate to "" and also throw. The current
            // culture supplies the calendar used to read the digits.
            this.IssueDateTime = DateTime.ParseExact(this.IssueDate + this.IssueTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Goods line with the same shape and conversion as T_Fp025_mx, minus the tax-included unit
    /// price and amount fields.
    /// </summary>
    [Serializable]
    public class T_Fp026_mx : Ifp_mx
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
        /// New GUID Id and local-time VersionCode per instance. JSON values overwrite them when
        /// present.
        /// </summary>
        public T_Fp026_mx()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }

        /// <summary>
        /// Same field mapping as T_Fp025_mx.ToGoodsCatalogItem. fp must not be null, and
        /// TaxItemName is left null.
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
    /// Extra tax line paired with T_Fp026_mx, holding only rate, amount and tax amount.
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

        public T_Fp026_Qtxm()
        {
            this.Id = Guid.NewGuid().ToString();
            this.VersionCode = DateTime.Now;
        }
    }
}
