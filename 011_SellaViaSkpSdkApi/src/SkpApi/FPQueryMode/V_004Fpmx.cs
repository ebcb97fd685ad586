using System;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// One line item of an invoice. The invoice header fields (buyer, totals, status, void date)
    /// are repeated on every item alongside the goods fields. Amounts, quantities and rates are
    /// kept as the strings read, and nothing here parses them.
    /// </summary>
    public class V_004Fpmx : IBaseVFpMx
    { 
        private string _id;
        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get { return _id; } set { _id = value; } }

        /// <summary> 
        /// 发票类型代码 
        /// </summary> 
        private string _invoiceTypeCode;
        public string fplxdm { get { return _invoiceTypeCode; } set { _invoiceTypeCode = value; } }

        /// <summary> 
        /// "发票代码 
        /// </summary> 
        private string _invoiceCode;
        public string fpdm { get { return _invoiceCode; } set { _invoiceCode = value; } }

        /// <summary> 
        /// "发票号码 
        /// </summary> 
        private string _invoiceNumber="";
        /// <summary>
        /// Starts as an empty string, so it reads as "" rather than null until assigned. The other
        /// string fields here start as null.
        /// </summary>
        public string fphm { get { return _invoiceNumber; } set { _invoiceNumber = value; } }

        /// <summary> 
        /// "开票机号 
        /// </summary> 
        private string _billingMachineNumber;
        public string kpjh { get { return _billingMachineNumber; } set { _billingMachineNumber = value; } }

        /// <summary> "购方单位 
        /// </summary> 
        private string _buyerName;
        public string ghdwmc { get { return _buyerName; } set { _buyerName = value; } }

        /// <summary> "购票方税号 
        /// </summary> 
        private string _buyerTaxId;
        public string ghdwsbh { get { return _buyerTaxId; } set { _buyerTaxId = value; } }

        /// <summary> "购方电话 
        /// </summary> 
        private string _buyerAddressPhone;
        public string ghdwdzdh { get { return _buyerAddressPhone; } set { _buyerAddressPhone = value; } }

        /// <summary> "购方银行 
        /// </summary> 
        private string _buyerBankAccount;
        public string ghdwyhzh { get { return _buyerBankAccount; } set { _buyerBankAccount = value; } }

        /// <summary> "开具日期 
        /// </summary> 
        private DateTime _issueDateTime;
        public DateTime kprqsj { get { return _issueDateTime; } set { _issueDateTime = value; } }

        /// <summary> "所属月份 
        /// </summary> 
        private string _taxPeriod;
        public string ssyf { get { return _taxPeriod; } set { _taxPeriod = value; } }

        /// <summary> "合计金额 
        /// </summary> 
        private string _totalAmount;
        public string hjje { get { return _totalAmount; } set { _totalAmount = value; } }

        /// <summary> "税额 
        /// </summary> 
        private string _totalTax;
        public string hjse { get { return _totalTax; } set { _totalTax = value; } }

        /// <summary> "主要商品名称 
        /// </summary> 
        private string _mainGoodsName;
        public string zyspmc { get { return _mainGoodsName; } set { _mainGoodsName = value; } }

        /// <summary> "商品税目 
        /// </summary> 
        private string _goodsDescription;
        public string spsm { get { return _goodsDescription; } set { _goodsDescription = value; } }

        /// <summary> "开票员 
        /// </summary> 
        private string _issuer;
        public string kpr { get { return _issuer; } set { _issuer = value; } }

        /// <summary> "收款人 
        /// </summary> 
        private string _payee;
        public string skr { get { return _payee; } set { _payee = value; } }

        /// <summary> "复核人 
        /// </summary> 
        private string _reviewer;
        public string fhr { get { return _reviewer; } set { _reviewer = value; } }

        /// <summary> "发票状态 
        /// </summary> 
        private string _invoiceStatus;
        public string fpzt { get { return _invoiceStatus; } set { _invoiceStatus = value; } }

        /// <summary> "清单标志 
        /// </summary> 
        private string _detailListFlag;
        public string qdbz { get { return _detailListFlag; } set { _detailListFlag = value; } }

        /// <summary> "作废时间 
        /// </summary> 
        private DateTime _voidDate;
        /// <summary>
        /// Stays DateTime.MinValue until assigned. zfrq_dis treats that value as not voided.
        /// </summary>
        public DateTime zfrq { get { return _voidDate; } set { _voidDate = value; } }

        /// <summary> "商品名称 
        /// </summary> 
        private string _goodsName;
        public string spmc { get { return _goodsName; } set { _goodsName = value; } }

        /// <summary> "规格型号 
        /// </summary> 
        private string _specification;
        public string ggxh { get { return _specification; } set { _specification = value; } }

        /// <summary> "单位 
        /// </summary> 
        private string _unit;
        public string dw { get { return _unit; } set { _unit = value; } }

        ///<summary> "数量 
        ///</summary> 
        private string _quantity;
        public string spsl { get { return _quantity; } set { _quantity = value; } }

        ///<summary> "单价 
        ///</summary> 
        private string _unitPrice;
        public string dj { get { return _unitPrice; } set { _unitPrice = value; } }

        ///<summary> "金额 
        ///</summary> 
        private string _amount;
        public string je { get { return _amount; } set { _amount = value; } }

        ///<summary> "扣除金额 
        ///</summary> 
        private string _deductionAmount;
        public string kcje { get { return _deductionAmount; } set { _deductionAmount = value; } }

        ///<summary> "税率 
        ///</summary> 
        private string _taxRate;
        public string sl { get { return _taxRate; } set { _taxRate = value; } }

        ///<summary> "税额 
        ///</summary> 
        private string _tax;
        public string se { get { return _tax; } set { _tax = value; } }

        ///<summary> "含税/不含税标志字段 
        ///</summary> 
        private int _taxInclusiveFlag;
        /// <summary>
        /// An int, not a string like the other flags, so it reads 0 when the source gave nothing.
        /// </summary>
        public int hsbz { get { return _taxInclusiveFlag; } set { _taxInclusiveFlag = value; } }

        /// <summary> "商品编码 
        /// </summary> 
        private string _goodsCode;
        public string spbm { get { return _goodsCode; } set { _goodsCode = value; } }

        /// <summary> "自行编码 
        /// </summary> 
        private string _simplifiedCode;
        public string zxbm { get { return _simplifiedCode; } set { _simplifiedCode = value; } }


        /// <summary> "优惠政策标识 
        /// </summary> 
        private string _preferentialPolicyFlag;
        public string yhzcbs { get { return _preferentialPolicyFlag; } set { _preferentialPolicyFlag = value; } }

        /// <summary> "零税率标识 
        /// </summary> 
        private string _taxExemptionFlag;
        public string slbs { get { return _taxExemptionFlag; } set { _taxExemptionFlag = value; } }

        /// <summary> "增值税特殊管理 
        /// </summary> 
        private string _vatSpecialManagement;
        public string zzstsgl { get { return _vatSpecialManagement; } set { _vatSpecialManagement = value; } }

     

        /// <summary>
        ///发票类型名称
        /// </summary>
        private string _invoiceTypeName;
        /// <summary>
        /// The returned name depends only on fplxdm.
        /// </summary>
        public string fplxdmmc {
            get
            {
                // Codes are compared as exact strings, so leading zeros matter. For example, "004"
                // matches, but "4" or " 004" falls through to 未知, as does null.
                if (fplxdm == "004")
                {
                    return  "专用发票";
                }
                else if (fplxdm == "005")
                {
                    return "机动车发票";
                }
                else if (fplxdm == "007")
                {
                    return "普通发票";
                }
                else if (fplxdm == "025")
                {
                    return "卷式发票";
                }
                else if (fplxdm == "026")
                {
                    return "电子发票";
                }else 
                    return "未知";
            }
            set { _invoiceTypeName = value; }
        }

        /// <summary>
        /// Maps the status code to text. "0" and "1" are issued positive and negative invoices, "2"
        /// is a voided blank, and "3" and "4" are voided after a positive or negative invoice was
        /// issued. Any other value, including null, gives 未知. V_005Fp uses the same mapping,
        /// so change both together.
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
        /// <summary>
        /// Only "0" (no list) and "1" (has list) are recognised. Null or any other value shows 未知.
        /// </summary>
        public string qdbz_dis
        {
            get
            {
                if (qdbz == "0")
                {
                    return "无清单";
                }
                else if (qdbz == "1")
                {
                    return "有清单";
                }
                else
                {
                    return "未知";
                }
            }
        }

        public string zfrq_dis
        {
            get
            {
                // MinValue is the default of an unassigned DateTime, so an item that was never
                // voided shows an empty string instead of a placeholder date.
                if (zfrq== DateTime.MinValue)
                {
                    return "";
                }
                else
                {
                    // HH is the 24-hour clock, so 3 p.m. prints as 15. The ':' in a custom format
                    // string is replaced by the current culture's time separator.
                    return zfrq.ToString("yyyy-MM-dd HH:mm:ss");
                }
               
            }
        }


    }
}
