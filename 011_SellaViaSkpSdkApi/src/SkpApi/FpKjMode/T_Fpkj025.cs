using System;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    /// <summary>
    /// 开票并发送发票数据交互
    /// </summary>
    [Serializable]
    public class T_Fpkj025 : Ifpkj
    {
        /// <summary>
        /// 请求业务ID
        /// </summary>
        public string RequestId { get; set; }
        /// <summary>
        /// 请求返回消息
        /// </summary>
        public string returnmsg { get; set; }
        /// <summary>
        /// 请求返回代码
        /// </summary>
        public string returncode { get; set; }
        /// <summary>
        /// 发票号
        /// </summary>
        private string _fphm="";
        /// <summary>
        /// 开票类型
        /// </summary>
        public string kplx { get; set; }
        /// <summary>
        /// 征税方式
        /// </summary>
        public string zsfs { get; set; }
        /// <summary>
        /// 机器编号
        /// </summary>
        public string jqbh { get; set; }
        /// <summary>
        /// 开票终端标识
        /// </summary>
        public string kpzdbs { get; set; }
        /// <summary>
        /// 开票点税号
        /// </summary>
        public string nsrsbh { get; set; }
        /// <summary>
        /// 扣除额
        /// </summary>
        public string kce { get; set; }
        /// <summary>
        /// 返回字段1
        /// </summary>
        public string kzzz1 { get; set; }
        /// <summary>
        /// 返回字段2
        /// </summary>
        public string kzzz2 { get; set; }
        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime RequestTime { get; set; }
        /// <summary>
        /// Both timestamps come from separate DateTime.Now calls, so they can differ by a few
        /// ticks. Both are local time with Kind Local.
        /// </summary>
        public T_Fpkj025()
        {
            this.RequestTime = DateTime.Now;
            // This is the default version stamp. Over JSON it goes through
            // ChinaTimeStampDateTimeConverter rather than the default date handling.
            this.VersionCode = DateTime.Now;
            // At this point fpdm is still null and fphm is still "", so Id is only the "_"
            // separator. SetKprqsj rebuilds it once both numbers are known.
            this.Id = fpdm + "_" + fphm;
            // The header defaults qdbz to "0" until the caller assigns it. Goods lines get no such
            // default.
            this.qdbz = "0";
            
        }
        /// <summary>
        /// 编号
        /// </summary>
        private string _id;
        /// <summary>
        /// 预支类型代码
        /// </summary>
        private int _yylxdm;
        /// <summary>
        /// 发票类型代码
        /// </summary>
        private string _fplxdm;
        /// <summary>
        /// 发票代码
        /// </summary>
        private string _fpdm;
        /// <summary>
        /// 发票号码
        /// </summary>
        /// <remarks>Column:fphm</remarks>
        public string fphm
        {
            // The backing field starts as "", so this returns "" rather than null until the field
            // is set. Most other string fields start as null.
            get { return _fphm; }
            // Changing the number here does not refresh Id. Call SetKprqsj afterwards if Id must
            // match.
            set { _fphm = value; }
        }
        /// <summary>
        /// 发票状态
        /// </summary>
        private string _fpzt;
        /// <summary>
        /// 删除标志
        /// </summary>
        private int _scbz;
        /// <summary>
        /// 开票日期
        /// </summary>
        private string _kprq;
        /// <summary>
        /// 开票时间
        /// </summary>
        private string _kpsj;
        /// <summary>
        /// kprqsj
        /// </summary>
        private DateTime _kprqsj;
        /// <summary>
        /// 特殊票种
        /// </summary>
        private string _tspz;
        /// <summary>
        /// 授权开票身份证号码
        /// </summary>
        private string _skpbh;
        /// <summary>
        /// 税控盘号
        /// </summary>
        private string _skm;
        /// <summary>
        /// 销货单位税号
        /// </summary>
        private string _xhdwsbh;
        /// <summary>
        /// 销货单位
        /// </summary>
        private string _xhdwmc;
        /// <summary>
        /// 销货单位地址电话
        /// </summary>
        private string _xhdwdzdh;
        /// <summary>
        /// 销货单位银行名称及帐号
        /// </summary>
        private string _xhdwyhzh;
        /// <summary>
        /// 购货单位税号
        /// </summary>
        private string _ghdwsbh;
        /// <summary>
        /// 购货单位
        /// </summary>
        private string _ghdwmc;
        /// <summary>
        /// 购货单位地址电话
        /// </summary>
        private string _ghdwdzdh;
        /// <summary>
        /// 购货单位银行名称及账号
        /// </summary>
        private string _ghdwyhzh;
        /// <summary>
        /// 编码表版本号
        /// </summary>
        private string _bmbbbh;
        /// <summary>
        /// 合计税率
        /// </summary>
        private string _zhsl;
        /// <summary>
        /// 合计金额
        /// </summary>
        private string _hjje;
        /// <summary>
        /// 合计税额
        /// </summary>
        private string _hjse;
        /// <summary>
        /// 价税合计
        /// </summary>
        private string _jshj;
        /// <summary>
        /// 备注
        /// </summary>
        private string _bz;
        /// <summary>
        /// 收款人
        /// </summary>
        private string _skr;
        /// <summary>
        /// 复核人
        /// </summary>
        private string _fhr;
        /// <summary>
        /// 开票人
        /// </summary>
        private string _kpr;
        /// <summary>
        /// 密码版本号
        /// </summary>
        private string _jmbbh;
        /// <summary>
        /// 主要商品名称
        /// </summary>
        private string _zyspmc;
        /// <summary>
        /// 税收分类编码
        /// </summary>
        private string _spsm;
        /// <summary>
        /// 清单标志
        /// </summary>
        private string _qdbz;
        /// <summary>
        /// 税收月份
        /// </summary>
        private string _ssyf;
        /// <summary>
        /// 开票机号
        /// </summary>
        private string _kpjh;
        /// <summary>
        /// 原发票代码
        /// </summary>
        private string _yfpdm;
        /// <summary>
        /// 原发票号码
        /// </summary>
        private string _yfphm;
        /// <summary>
        /// 作废日期
        /// </summary>
        private DateTime _zfrq;
        /// <summary>
        /// 作废人
        /// </summary>
        private string _zfr;
        /// <summary>
        /// 签名次数
        /// </summary>
        private string _qmcs;
        /// <summary>
        /// 签名值
        /// </summary>
        private string _qmz;
        /// <summary>
        /// 已付金额
        /// </summary>
        private string _ykfsje;
        /// <summary>
        /// sftb
        /// </summary>
        private bool _sftb;
        /// <summary>
        /// tbsj
        /// </summary>
        private DateTime _tbsj;
        private DateTime _versioncode;
        


        /// <summary>
        /// 编号
        /// </summary>
        /// <remarks>Column:id</remarks>
        public String Id
        {
            // Id stays "_" from the constructor until SetKprqsj runs or the caller assigns it
            // directly.
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 预支类型代码
        /// </summary>
        /// <remarks>Column:yylxdm</remarks>
        public int yylxdm
        {
            // This is a value-type field, so it reads 0 when never assigned.
            get { return _yylxdm; }
            set { _yylxdm = value; }
        }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        /// <remarks>Column:fplxdm</remarks>
        public string fplxdm
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }
        /// <summary>
        /// 发票代码
        /// </summary>
        /// <remarks>Column:fpdm</remarks>
        public string fpdm
        {
            get { return _fpdm; }
            set { _fpdm = value; }
        }
        /// <summary>
        /// 发票状态
        /// </summary>
        /// <remarks>Column:fpzt</remarks>
        public string fpzt
        {
            get { return _fpzt; }
            set { _fpzt = value; }
        }
        /// <summary>
        /// 删除标志
        /// </summary>
        /// <remarks>Column:scbz</remarks>
        public int scbz
        {
            // This reads 0 when never assigned.
            get { return _scbz; }
            set { _scbz = value; }
        }
        /// <summary>
        /// 开票日期
        /// </summary>
        /// <remarks>Column:kprq</remarks>
        public string kprq
        {
            // The date part read by SetKprqsj. It has to be exactly yyyyMMdd for that parse to
            // succeed.
            get { return _kprq; }
            set { _kprq = value; }
        }
        /// <summary>
        /// 开票时间
        /// </summary>
        /// <remarks>Column:kpsj</remarks>
        public string kpsj
        {
            // The time part read by SetKprqsj. It has to be exactly HHmmss for that parse to
            // succeed.
            get { return _kpsj; }
            set { _kpsj = value; }
        }
        /// <summary>
        /// kprqsj
        /// </summary>
        /// <remarks>Column:kprqsj</remarks>
        public DateTime kprqsj
        {
            // This holds DateTime.MinValue until SetKprqsj fills it. Setting kprq or kpsj later
            // does not update it.
            get { return _kprqsj; }
            set { _kprqsj = value; }
        }
        /// <summary>
        /// 特殊票种
        /// </summary>
        /// <remarks>Column:tspz</remarks>
        public string tspz
        {
            get { return _tspz; }
            set { _tspz = value; }
        }
        /// <summary>
        /// 授权开票身份证号码
        /// </summary>
        /// <remarks>Column:skpbh</remarks>
        public string skpbh
        {
            get { return _skpbh; }
            set { _skpbh = value; }
        }
        /// <summary>
        /// 税控盘号
        /// </summary>
        /// <remarks>Column:skm</remarks>
        public string skm
        {
            get { return _skm; }
            set { _skm = value; }
        }
        /// <summary>
        /// 销货单位税号
        /// </summary>
        /// <remarks>Column:xhdwsbh</remarks>
        public string xhdwsbh
        {
            get { return _xhdwsbh; }
            set { _xhdwsbh = value; }
        }
        /// <summary>
        /// 销货单位
        /// </summary>
        /// <remarks>Column:xhdwmc</remarks>
        public string xhdwmc
        {
            get { return _xhdwmc; }
            set { _xhdwmc = value; }
        }
        /// <summary>
        /// 销货单位地址电话
        /// </summary>
        /// <remarks>Column:xhdwdzdh</remarks>
        public string xhdwdzdh
        {
            get { return _xhdwdzdh; }
            set { _xhdwdzdh = value; }
        }
        /// <summary>
        /// 销货单位银行名称及帐号
        /// </summary>
        /// <remarks>Column:xhdwyhzh</remarks>
        public string xhdwyhzh
        {
            get { return _xhdwyhzh; }
            set { _xhdwyhzh = value; }
        }
        /// <summary>
        /// 购货单位税号
        /// </summary>
        /// <remarks>Column:ghdwsbh</remarks>
        public string ghdwsbh
        {
            get { return _ghdwsbh; }
            set { _ghdwsbh = value; }
        }
        /// <summary>
        /// 购货单位
        /// </summary>
        /// <remarks>Column:ghdwmc</remarks>
        public string ghdwmc
        {
            get { return _ghdwmc; }
            set { _ghdwmc = value; }
        }
        /// <summary>
        /// 购货单位地址电话
        /// </summary>
        /// <remarks>Column:ghdwdzdh</remarks>
        public string ghdwdzdh
        {
            get { return _ghdwdzdh; }
            set { _ghdwdzdh = value; }
        }
        /// <summary>
        /// 购货单位银行名称及账号
        /// </summary>
        /// <remarks>Column:ghdwyhzh</remarks>
        public string ghdwyhzh
        {
            get { return _ghdwyhzh; }
            set { _ghdwyhzh = value; }
        }
        /// <summary>
        /// 编码表版本号
        /// </summary>
        /// <remarks>Column:bmbbbh</remarks>
        public string bmbbbh
        {
            get { return _bmbbbh; }
            set { _bmbbbh = value; }
        }
        /// <summary>
        /// 合计税率
        /// </summary>
        /// <remarks>Column:zhsl</remarks>
        public string zhsl
        {
            get { return _zhsl; }
            set { _zhsl = value; }
        }
        /// <summary>
        /// 合计金额
        /// </summary>
        /// <remarks>Column:hjje</remarks>
        public string hjje
        {
            get { return _hjje; }
            set { _hjje = value; }
        }
        /// <summary>
        /// 合计税额
        /// </summary>
        /// <remarks>Column:hjse</remarks>
        public string hjse
        {
            get { return _hjse; }
            set { _hjse = value; }
        }
        /// <summary>
        /// 价税合计
        /// </summary>
        /// <remarks>Column:jshj</remarks>
        public string jshj
        {
            get { return _jshj; }
            set { _jshj = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        /// <remarks>Column:bz</remarks>
        public string bz
        {
            get { return _bz; }
            set { _bz = value; }
        }
        /// <summary>
        /// 收款人
        /// </summary>
        /// <remarks>Column:skr</remarks>
        public string skr
        {
            get { return _skr; }
            set { _skr = value; }
        }
        /// <summary>
        /// 复核人
        /// </summary>
        /// <remarks>Column:fhr</remarks>
        public string fhr
        {
            get { return _fhr; }
            set { _fhr = value; }
        }
        /// <summary>
        /// 开票人
        /// </summary>
        /// <remarks>Column:kpr</remarks>
        public string kpr
        {
            get { return _kpr; }
            set { _kpr = value; }
        }
        /// <summary>
        /// 密码版本号
        /// </summary>
        /// <remarks>Column:jmbbh</remarks>
        public string jmbbh
        {
            get { return _jmbbh; }
            set { _jmbbh = value; }
        }
        /// <summary>
        /// 主要商品名称
        /// </summary>
        /// <remarks>Column:zyspmc</remarks>
        public string zyspmc
        {
            get { return _zyspmc; }
            set { _zyspmc = value; }
        }
        /// <summary>
        /// 税收分类编码
        /// </summary>
        /// <remarks>Column:spsm</remarks>
        public string spsm
        {
            get { return _spsm; }
            set { _spsm = value; }
        }
        /// <summary>
        /// 清单标志
        /// </summary>
        /// <remarks>Column:qdbz</remarks>
        public string qdbz
        {
            get { return _qdbz; }
            set { _qdbz = value; }
        }
        /// <summary>
        /// 税收月份
        /// </summary>
        /// <remarks>Column:ssyf</remarks>
        public string ssyf
        {
            get { return _ssyf; }
            set { _ssyf = value; }
        }
        /// <summary>
        /// 开票机号
        /// </summary>
        /// <remarks>Column:kpjh</remarks>
        public string kpjh
        {
            get { return _kpjh; }
            set { _kpjh = value; }
        }
        /// <summary>
        /// 原发票代码
        /// </summary>
        /// <remarks>Column:yfpdm</remarks>
        public string yfpdm
        {
            get { return _yfpdm; }
            set { _yfpdm = value; }
        }
        /// <summary>
        /// 原发票号码
        /// </summary>
        /// <remarks>Column:yfphm</remarks>
        public string yfphm
        {
            get { return _yfphm; }
            set { _yfphm = value; }
        }
        /// <summary>
        /// 作废日期
        /// </summary>
        /// <remarks>Column:zfrq</remarks>
        public DateTime zfrq
        {
            // DateTime cannot be null, so an invoice that was never voided carries
            // DateTime.MinValue here.
            get { return _zfrq; }
            set { _zfrq = value; }
        }
        /// <summary>
        /// 作废人
        /// </summary>
        /// <remarks>Column:zfr</remarks>
        public string zfr
        {
            get { return _zfr; }
            set { _zfr = value; }
        }
        /// <summary>
        /// 签名次数
        /// </summary>
        /// <remarks>Column:qmcs</remarks>
        public string qmcs
        {
            get { return _qmcs; }
            set { _qmcs = value; }
        }
        /// <summary>
        /// 签名值
        /// </summary>
        /// <remarks>Column:qmz</remarks>
        public string qmz
        {
            get { return _qmz; }
            set { _qmz = value; }
        }
        /// <summary>
        /// 已付金额
        /// </summary>
        /// <remarks>Column:ykfsje</remarks>
        public string ykfsje
        {
            get { return _ykfsje; }
            set { _ykfsje = value; }
        }
        /// <summary>
        /// sftb
        /// </summary>
        /// <remarks>Column:sftb</remarks>
        public bool sftb
        {
            // This reads false when never assigned.
            get { return _sftb; }
            set { _sftb = value; }
        }
        /// <summary>
        /// tbsj
        /// </summary>
        /// <remarks>Column:tbsj</remarks>
        public DateTime tbsj
        {
            // Like zfrq, this reads DateTime.MinValue when never assigned.
            get { return _tbsj; }
            set { _tbsj = value; }
        }
        /// <remarks>Column:VersionCode</remarks>
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            // The converter governs how this value is written to and read from JSON. The plain
            // getter and setter do no conversion.
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        /// <summary>
        /// Call this only after fpdm, fphm, kprq and kpsj are all assigned. It derives Id and
        /// kprqsj from them, and nothing else keeps the two in step. Calling it again just
        /// recomputes the same values.
        /// </summary>
        public void SetKprqsj()
        {
            // This overwrites whatever Id was set before. For example, fpdm "1100" and fphm
            // "00012345" give "1100_00012345". A null part adds nothing to the concatenation, so a
            // missing fpdm yields "_00012345".
            this.Id = fpdm + "_" + fphm;
            // kprq must be 8 digits in yyyyMMdd form and kpsj must be 6 digits in HHmmss form, so
            // together they make 14 characters. Any other length, separator or non-digit throws
            // FormatException, and so does an empty result when both are null. The result has Kind
            // Unspecified. The digits-only pattern still parses under the current culture's
            // calendar.
            this.kprqsj = DateTime.ParseExact(kprq + kpsj, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture); ;
        }

    }
}
