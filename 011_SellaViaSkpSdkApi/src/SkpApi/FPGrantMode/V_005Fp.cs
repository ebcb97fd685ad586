using System;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;

namespace SellaVia.SkpSdkApi.SkpApi.FPGrantMode
{
    /// <summary>
    /// One motor-vehicle sales invoice. It holds the header, vehicle, seller and tax fields in a
    /// single object, with no separate line items. Amounts and counts are kept as the strings read.
    /// </summary>
    public class V_005Fp : IVBaseVFp
    {
        private string _id;
        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// The only auto-property here. This class has no display text for it, unlike
        /// V_004Fpmx.DetailListDisplay.
        /// </summary>
        public string qdbz { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fpdm { get { return _invoiceCode; } set { _invoiceCode = value; } }
        private string _invoiceCode;

        /// <summary>
        /// 发票号码
        /// </summary>
        public string fphm { get { return _invoiceNumber; } set { _invoiceNumber = value; } }
        private string _invoiceNumber;


        /// <summary> 
        /// 发票状态 
        /// </summary> 
        public string fpzt { get { return _invoiceStatus; } set { _invoiceStatus = value; } }
        private string _invoiceStatus;


        /// <summary>
        ///开票日期时间
        /// </summary>
        public DateTime kprqsj { get { return _issueDateTime; } set { _issueDateTime = value; } }
        /// <summary>
        /// Reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _issueDateTime;


        /// <summary>
        ///税控盘编号
        /// </summary>
        public string skpbh { get { return _deviceNumber; } set { _deviceNumber = value; } }
        private string _deviceNumber;


        /// <summary>
        ///购方单位名称
        /// </summary>
        public string ghdwmc { get { return _buyerName; } set { _buyerName = value; } }
        private string _buyerName;

        /// <summary>
        ///购方身份证号码客户代码
        /// </summary>
        public string sfzhm { get { return _idCardNumber; } set { _idCardNumber = value; } }
        private string _idCardNumber;

        /// <summary>
        ///购方税务登记号
        /// </summary>
        public string ghfsbh { get { return _buyerRegistrationNumber; } set { _buyerRegistrationNumber = value; } }
        private string _buyerRegistrationNumber;


        /// <summary>
        ///生产者名称
        /// </summary>
        public string scqymc { get { return _manufacturerName; } set { _manufacturerName = value; } }
        private string _manufacturerName;


        /// <summary>
        ///车辆类型
        /// </summary>
        public string cllx { get { return _vehicleType; } set { _vehicleType = value; } }
        private string _vehicleType;


        /// <summary>
        ///产品型号
        /// </summary>
        public string cpxh { get { return _vehicleModel; } set { _vehicleModel = value; } }
        private string _vehicleModel;


        /// <summary>
        ///产地
        /// </summary>
        public string cd { get { return _origin; } set { _origin = value; } }
        private string _origin;


        /// <summary>
        ///合格证号
        /// </summary>
        public string hgzh { get { return _certificateNumber; } set { _certificateNumber = value; } }
        private string _certificateNumber;


        /// <summary>
        ///进口证明书号
        /// </summary>
        public string jkzmsh { get { return _customsCertificateNumber; } set { _customsCertificateNumber = value; } }
        private string _customsCertificateNumber;


        /// <summary>
        ///商检单号
        /// </summary>
        public string sjdh { get { return _phoneNumber; } set { _phoneNumber = value; } }
        private string _phoneNumber;


        /// <summary>
        ///发动机号码
        /// </summary>
        public string fdjhm { get { return _engineNumber; } set { _engineNumber = value; } }
        private string _engineNumber;

        /// <summary>
        ///车辆识别码(车架号)
        /// </summary>
        public string cjhm { get { return _frameNumber; } set { _frameNumber = value; } }
        private string _frameNumber;



        /// <summary>
        ///价税合计
        /// </summary>
        public string jshj { get { return _totalPriceTax; } set { _totalPriceTax = value; } }
        private string _totalPriceTax;

        /// <summary>
        /// Joins code and number with an underscore; this value is separate from Id. For example,
        /// code "1234567890" and number "00000001" give "1234567890_00000001". A null part becomes
        /// empty, so a null code with number "7" gives "_7".
        /// </summary>
        public string GetRequestId()
        {
            return this.fpdm + "_" + this.fphm;
        }

        /// <summary>
        ///销货单位名称
        /// </summary>
        public string xhdwmc { get { return _sellerName; } set { _sellerName = value; } }
        private string _sellerName;



        /// <summary>
        ///电话
        /// </summary>
        public string dh { get { return _phone; } set { _phone = value; } }
        private string _phone;


        /// <summary>
        ///纳税人识别号
        /// </summary>
        public string nsrsbh { get { return _taxpayerId; } set { _taxpayerId = value; } }
        private string _taxpayerId;

        /// <summary>
        ///账号
        /// </summary>
        public string zh { get { return _account; } set { _account = value; } }
        private string _account;


        /// <summary>
        ///地址
        /// </summary>
        public string dz { get { return _address; } set { _address = value; } }
        private string _address;

        /// <summary>
        ///开户银行
        /// </summary>
        public string khyh { get { return _bankName; } set { _bankName = value; } }
        private string _bankName;

        /// <summary>
        ///增值税税率
        /// </summary>
        public string zzssl { get { return _vatRate; } set { _vatRate = value; } }
        private string _vatRate;


        /// <summary>
        ///增值税税额
        /// </summary>
        public string zzsse { get { return _vatAmount; } set { _vatAmount = value; } }
        private string _vatAmount;

        /// <summary>
        ///主管税务机关代码
        /// </summary>
        public string swjgdm { get { return _taxAuthorityCode; } set { _taxAuthorityCode = value; } }
        private string _taxAuthorityCode;


        /// <summary>
        ///主管税务机关名称
        /// </summary>
        public string swjgmc { get { return _taxAuthorityName; } set { _taxAuthorityName = value; } }
        private string _taxAuthorityName;


        /// <summary>
        ///不含税价
        /// </summary>
        public string bhsj { get { return _priceExcludingTax; } set { _priceExcludingTax = value; } }
        private string _priceExcludingTax;


        /// <summary>
        ///完税凭证号码
        /// </summary>
        public string wspzhm { get { return _approvalNumber; } set { _approvalNumber = value; } }
        private string _approvalNumber;


        /// <summary>
        ///单位
        /// </summary>
        public string dw { get { return _unit; } set { _unit = value; } }
        private string _unit;

        /// <summary>
        ///限乘人数
        /// </summary>
        public string xcrs { get { return _seatCount; } set { _seatCount = value; } }
        private string _seatCount;


        /// <summary>
        ///编码表版本号
        /// </summary>
        public string bmbbbh { get { return _taxCodeVersion; } set { _taxCodeVersion = value; } }
        private string _taxCodeVersion;

        /// <summary>
        ///优惠政策标识
        /// </summary>
        public string yhzcbs { get { return _preferentialPolicyFlag; } set { _preferentialPolicyFlag = value; } }
        private string _preferentialPolicyFlag;


        /// <summary>
        ///零税率标识
        /// </summary>
        public string slbs { get { return _taxExemptionFlag; } set { _taxExemptionFlag = value; } }
        private string _taxExemptionFlag;


        /// <summary>
        ///增值税特殊管理
        /// </summary>
        public string zzstsgl { get { return _vatSpecialManagement; } set { _vatSpecialManagement = value; } }
        private string _vatSpecialManagement;


        /// <summary>
        ///开票人
        /// </summary>
        public string kpr { get { return _issuer; } set { _issuer = value; } }
        private string _issuer;


        /// <summary>
        ///原始发票代码
        /// </summary>
        public string yfpdm { get { return _originalInvoiceCode; } set { _originalInvoiceCode = value; } }
        private string _originalInvoiceCode;


        /// <summary>
        ///原始发票号码
        /// </summary>
        public string yfphm { get { return _originalInvoiceNumber; } set { _originalInvoiceNumber = value; } }
        private string _originalInvoiceNumber;
        /// <summary>
        /// Always returns bhsj, and assigning has no effect. To change the total, set
        /// bhsj. This lets the vehicle invoice report the same total-amount field as
        /// other invoice records.
        /// </summary>
        public string hjje { get { return bhsj; } set { } }
        /// <summary>
        /// Always returns zzsse, and assigning has no effect. To change the tax total, set
        /// zzsse.
        /// </summary>
        public string hjse { get { return zzsse; } set { } }

        /// <summary>
        ///作废日期
        /// </summary>
        public DateTime zfrq { get { return _voidDate; } set { _voidDate = value; } }
        /// <summary>
        /// Stays DateTime.MinValue until assigned. This class gives no display text for the void
        /// date, so callers must handle MinValue themselves.
        /// </summary>
        private DateTime _voidDate;


        /// <summary>
        ///作废人
        /// </summary>
        public string zfr { get { return _voidedBy; } set { _voidedBy = value; } }
        private string _voidedBy;


        /// <summary>
        ///已开发票金额
        /// </summary>
        public string ykfsje { get { return _prepaidAmount; } set { _prepaidAmount = value; } }
        private string _prepaidAmount;


        /// <summary>
        ///备注
        /// </summary>
        public string bz { get { return _remark; } set { _remark = value; } }
        private string _remark;

        /// <summary>
        ///发票类型名称
        /// </summary>
        public string fplxdmmc{ get { return "机动车发票"; } set { _invoiceTypeName = value; } }
        private string _invoiceTypeName;
       
        /// <summary>
        /// The same code-to-text mapping as V_004Fpmx.fpzt_dis, with "0" to
        /// "4" recognised and anything else, including null, shown as 未知. Change both together.
        /// </summary>
        public string fpzt_dis
        {
            get
            {
                if (fpzt == "0")
                {
                    return "已开具的正数发票";
                }
                else if (fpzt == "1")
                {
                    return "已开具的负数发票";
                }
                else if (fpzt == "2")
                {
                    return "空白作废发票";
                }
                else if (fpzt == "3")
                {
                    return "已开正数票的作废发票";
                }
                else if (fpzt == "4")
                {
                    return "已开负数票的作废发票";
                }
                else
                {
                    return "未知";
                }
            }
        }



    }
}
