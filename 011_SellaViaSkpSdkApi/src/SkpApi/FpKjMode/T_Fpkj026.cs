using System;
using System.Collections.Generic;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System.Xml;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;

namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    /// <summary>
    /// 发票开具
    /// </summary>
    [Serializable]
    public class T_Fpkj026 : Ifpkj
    {
        /// <summary>
        /// Defaults: tax-exclusive header flag, special ticket type "00", invoice type code "026",
        /// and "0" for invoice type, collection mode, list flag and issuer device number. A request
        /// built without further setup still fills every element NewXML writes from these
        /// properties.
        /// </summary>
        public T_Fpkj026()
        {
            // Both stamps use local time and come from two separate calls, so they can differ by a
            // few ticks.
            this.VersionCode = DateTime.Now;
            this.RequestTime = DateTime.Now;
            this.hsslbs = "0";
            this.tspz = "00";
            this.kpjh = "0";
            this.kplx = "0";
            this.zsfs = "0";
            this.qdbz = "0";
            this.kpr = "";
            this.fplxdm = "026";
            // NewXML sends this fixed default as qmcs unless qmcs is set afterwards.
            // EncodKprjXML never sends it.
            this.qmcs = "0000004282000000";
        }

        #region 服务接口属性

        /// <summary>
        /// 开票类型:0 蓝字发票开具，1 红字发票开具
        /// </summary>
        public string kplx
        {
            get;
            set;
        }
        /// <summary>
        /// 请求流水号 用于发票开具记录存储
        /// </summary>
        public string RequestId
        {
            get;
            set;
        }

        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime RequestTime
        {
            get;
            set;
        }

        /// <summary>
        /// 返回信息
        /// </summary>
        public string returnmsg {
            get;
            set;
        }

        /// <summary>
        /// 返回代码
        /// </summary>
        public string returncode {
            get;
            set;
        }

        /// <summary>
        /// 征收方式： 0 普通征收 1 差额征收
        /// </summary>
        public string zsfs
        {
            get;
            set;
        }
        /// <summary>
        /// 机器编号
        /// </summary>
        public string jqbh
        {
            get;
            set;
        }
        /// <summary>
        /// 开票终端编号
        /// </summary>
        public string kpzdbs
        {
            get;
            set;
        }
        /// <summary>
        /// 扣除额
        /// </summary>
        public string kce
        {
            get;
            set;
        }

        /// <summary>
        /// 手机号
        /// </summary>
        public string tel
        {
            get;
            set;
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string email
        {
            get;
            set;
        }
        /// <summary>
        /// 推送结果
        /// </summary>
        public bool tsjg
        {
            get;
            set;
        }

        /// <summary>
        /// 推送结果信息
        /// </summary>
        public string tsjgxx
        {
            get;
            set;
        }

        /// <summary>
        /// 购买方纳税人唯一标识
        /// </summary>
        public string BuyerServiceCode
        {
            get; set;
        }


        /// <summary>
        ///  根据该节点返回的值通过公式： base64 decode + md5的签名算法，得出校验码，将 原始申请单 组成： Base64_Str + 公钥 +校验码 由上三部分组成(Base64_Str是根据发票代数字和发票号码字段通过base64加密后的字符串)，组成后通过 HTTPS 请求发往服务端，服务端下载指定的PDF发票
        /// </summary>
        public string pdfKey
        {
            get; set;
        }

        /// <summary>
        /// 纸票打印的时候使用一项一项的循环进行打印
        /// </summary>
        public string pdf_item_key
        {
            get; set;
        }

        /// <summary>
        /// 开票版是开往返回的专用字段
        /// </summary>
        public string kzzz1
        {
            get; set;
        }
        /// <summary>
        /// 开票版是开往返回的专用字段
        /// </summary>
        public string kzzz2
        {
            get; set;
        }
        public string nsrsbh
        {
            get; set;
        }
        #endregion
        #region 税通系统属性
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 业务类型代码02发票开具
        /// </summary>
        private int _yylxdm;
        public int yylxdm
        {
            get { return _yylxdm; }
            set { _yylxdm = value; }
        }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        private string _fplxdm;
        public string fplxdm
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }
        /// <summary>
        /// 发票代码
        /// </summary>
        private string _fpdm;
        public string fpdm
        {
            get { return _fpdm; }
            set { _fpdm = value; }
        }
        /// <summary>
        /// 发票号码
        /// </summary>
        private string _fphm;
        public string fphm
        {
            get { return _fphm; }
            set { _fphm = value; }
        }
        /// <summary>
        /// 发票状态代码
        /// </summary>
        private string _fpzt;
        public string fpzt
        {
            get { return _fpzt; }
            set { _fpzt = value; }
        }
        /// <summary>
        /// 上传标志(0成功 1失败)
        /// </summary>
        private int _scbz;
        public int scbz
        {
            get { return _scbz; }
            set { _scbz = value; }
        }
        /// <summary>
        /// 开票日期yyyy-MM-dd
        /// </summary>
        private string _kprq;
        public string kprq
        {
            get { return _kprq; }
            set { _kprq = value; }
        }
        /// <summary>
        /// 开票时间hh:mm:ss
        /// </summary>
        private string _kpsj;
        public string kpsj
        {
            get { return _kpsj; }
            set { _kpsj = value; }
        }
        /// <summary>
        /// 开票日期时间
        /// </summary>
        private DateTime _kprqsj;
        /// <summary>
        /// Stays default(DateTime) until SetKprqsj parses kprq and kpsj, or until
        /// a caller sets it directly.
        /// </summary>
        public DateTime kprqsj
        {
            set { _kprqsj = value; }
            get { return _kprqsj; }
        }
        /// <summary>
        /// 特殊票种标识
        /// </summary>
        private string _tspz;
        public string tspz
        {
            get { return _tspz; }
            set { _tspz = value; }
        }
        /// <summary>
        /// 税控设备编号
        /// </summary>
        private string _skpbh;
        public string skpbh
        {
            get { return _skpbh; }
            set { _skpbh = value; }
        }
        /// <summary>
        /// 税控码
        /// </summary>
        private string _skm;
        public string skm
        {
            get { return _skm; }
            set { _skm = value; }
        }
        /// <summary>
        /// 发票二维码的内容
        /// </summary>
        private string _ewm;
        public string ewm
        {
            get { return _ewm; }
            set { _ewm = value; }
        }
        /// <summary>
        /// 二维码的内容的长度
        /// </summary>
        private int _ewmlen;
        /// <summary>
        /// Set independently of ewm. Nothing here recomputes it when ewm changes.
        /// </summary>
        public int ewmLen
        {
            get { return _ewmlen; }
            set { _ewmlen = value; }
        }
        /// <summary>
        /// 校验码
        /// </summary>
        private string _jym;
        public string jym
        {
            get { return _jym; }
            set { _jym = value; }
        }
        /// <summary>
        /// 销货单位识别号
        /// </summary>
        private string _xhdwsbh;
        public string xhdwsbh
        {
            get { return _xhdwsbh; }
            set { _xhdwsbh = value; }
        }
        /// <summary>
        /// 销货单位名称
        /// </summary>
        private string _xhdwmc;
        public string xhdwmc
        {
            get { return _xhdwmc; }
            set { _xhdwmc = value; }
        }
        /// <summary>
        /// 销货单位地址电话
        /// </summary>
        private string _xhdwdzdh;
        public string xhdwdzdh
        {
            get { return _xhdwdzdh; }
            set { _xhdwdzdh = value; }
        }
        /// <summary>
        /// 销货单位银行账号
        /// </summary>
        private string _xhdwyhzh;
        public string xhdwyhzh
        {
            get { return _xhdwyhzh; }
            set { _xhdwyhzh = value; }
        }
        /// <summary>
        /// 购货单位识别号
        /// </summary>
        private string _ghdwsbh;
        public string ghdwsbh
        {
            get { return _ghdwsbh; }
            set { _ghdwsbh = value; }
        }
        /// <summary>
        /// 购货单位名称
        /// </summary>
        private string _ghdwmc;
        public string ghdwmc
        {
            get { return _ghdwmc; }
            set { _ghdwmc = value; }
        }
        /// <summary>
        /// 购货单位地址电话
        /// </summary>
        private string _ghdwdzdh;
        public string ghdwdzdh
        {
            get { return _ghdwdzdh; }
            set { _ghdwdzdh = value; }
        }
        /// <summary>
        /// 购货单位银行账号
        /// </summary>
        private string _ghdwyhzh;
        public string ghdwyhzh
        {
            get { return _ghdwyhzh; }
            set { _ghdwyhzh = value; }
        }
        /// <summary>
        /// 编码表版本号
        /// </summary>
        private string _bmbbbh;
        public string bmbbbh
        {
            get { return _bmbbbh; }
            set { _bmbbbh = value; }
        }
        /// <summary>
        /// 含税税率标识(0:不含税)
        /// </summary>
        private string _hsslbs;
        /// <summary>
        /// Header flag sent as hsslbs. NewXML's totals do not read it and follow each item's
        /// hsbz instead.
        /// </summary>
        public string hsslbs
        {
            get { return _hsslbs; }
            set { _hsslbs = value; }
        }
        /// <summary>
        /// 综合税率
        /// </summary>
        private string _zhsl;
        /// <summary>
        /// Sent as zhsl exactly as set. NewXML does not derive it from the item rates.
        /// </summary>
        public string zhsl
        {
            get { return _zhsl; }
            set { _zhsl = value; }
        }
        /// <summary>
        /// 合计金额
        /// </summary>
        private string _hjje;
        public string hjje
        {
            get { return _hjje; }
            set { _hjje = value; }
        }
        /// <summary>
        /// 合计税额
        /// </summary>
        private string _hjse;
        public string hjse
        {
            get { return _hjse; }
            set { _hjse = value; }
        }
        /// <summary>
        /// 价税合计
        /// </summary>
        private string _jshj;
        public string jshj
        {
            get { return _jshj; }
            set { _jshj = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _bz;
        public string bz
        {
            get { return _bz; }
            set { _bz = value; }
        }
        /// <summary>
        /// 收款人
        /// </summary>
        private string _skr;
        public string skr
        {
            get { return _skr; }
            set { _skr = value; }
        }
        /// <summary>
        /// 复合人
        /// </summary>
        private string _fhr;
        public string fhr
        {
            get { return _fhr; }
            set { _fhr = value; }
        }
        /// <summary>
        /// 开票人
        /// </summary>
        private string _kpr;
        public string kpr
        {
            get { return _kpr; }
            set { _kpr = value; }
        }
        /// <summary>
        /// 减免税备案编号
        /// </summary>
        private string _jmbbh;
        public string jmbbh
        {
            get { return _jmbbh; }
            set { _jmbbh = value; }
        }
        /// <summary>
        /// 主要商品名称
        /// </summary>
        private string _zyspmc;
        public string zyspmc
        {
            get { return _zyspmc; }
            set { _zyspmc = value; }
        }
        /// <summary>
        /// 商品税目
        /// （SPSM：根据PDF417二维码生成规则，该字段是否可为空，电子发票部分逻辑有问题， 如果为空则无法展示商品名称属性）
        /// </summary>
        private string _spsm;
        public string spsm
        {
            get { return _spsm; }
            set { _spsm = value; }
        }
        /// <summary>
        /// 清单标志
        /// </summary>
        private string _qdbz;
        public string qdbz
        {
            get { return _qdbz; }
            set { _qdbz = value; }
        }
        /// <summary>
        /// 所属月份
        /// </summary>
        private string _ssyf;
        public string ssyf
        {
            get { return _ssyf; }
            set { _ssyf = value; }
        }
        /// <summary>
        /// 开票机号
        /// </summary>
        private string _kpjh;
        public string kpjh
        {
            get { return _kpjh; }
            set { _kpjh = value; }
        }
        /// <summary>
        /// 通知单编号
        /// </summary>
        private string _tzdbh;
        public string tzdbh
        {
            get { return _tzdbh; }
            set { _tzdbh = value; }
        }
        /// <summary>
        /// 已开具(蓝票)发票代码
        /// </summary>
        private string _yfpdm;
        public string yfpdm
        {
            get { return _yfpdm; }
            set { _yfpdm = value; }
        }
        /// <summary>
        /// 已开具(蓝票)发票号码
        /// </summary>
        private string _yfphm;
        public string yfphm
        {
            get { return _yfphm; }
            set { _yfphm = value; }
        }
        /// <summary>
        /// 作废日期
        /// </summary>
        private DateTime _zfrq;
        public DateTime zfrq
        {
            get { return _zfrq; }
            set { _zfrq = value; }
        }
        /// <summary>
        /// 作废人
        /// </summary>
        private string _zfr;
        public string zfr
        {
            get { return _zfr; }
            set { _zfr = value; }
        }
        /// <summary>
        /// 签名参数(12位编码65533，8位授权码99999999)
        /// </summary>
        private string _qmcs;
        public string qmcs
        {
            get { return _qmcs; }
            set { _qmcs = value; }
        }
        /// <summary>
        /// 签名串
        /// </summary>
        private string _qmz;
        public string qmz
        {
            get { return _qmz; }
            set { _qmz = value; }
        }
        /// <summary>
        /// 已开发发行的金额
        /// </summary>
        private string _ykfsje;
        public string ykfsje
        {
            get { return _ykfsje; }
            set { _ykfsje = value; }
        }
        /// <summary>
        /// 是否推送 true 推送 false未推送
        /// </summary>
        private bool _sftb;
        public bool sftb
        {
            get { return _sftb; }
            set { _sftb = value; }
        }
        /// <summary>
        /// 推送时间
        /// </summary>
        private DateTime _tbsj;
        public DateTime tbsj
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }
        /// <summary>
        /// 时间戳
        /// </summary>
        private DateTime _versioncode;
        /// <summary>
        /// Only VersionCode goes through this converter. The other DateTime members here use the
        /// serializer's default handling.
        /// </summary>
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        #endregion
        #region 自定义方法
        /// <summary>
        /// 开票日期时间转换
        /// </summary>
        public void SetKprqsj()
        {
            // Id is rebuilt only when both parts are present, e.g. code "A" and number "B" give
            // "A_B". Otherwise the previous Id is kept.
            if (!string.IsNullOrEmpty(this.fpdm) && !string.IsNullOrEmpty(this.fphm))
                this.Id = this.fpdm + "_" + this.fphm;

            // The concatenation must match yyyyMMddHHmmss exactly: 8 date digits followed by 6
            // time digits, with no separators. Any other text makes ParseExact throw
            // FormatException. If either part is empty, kprqsj is left unchanged.
            if (!string.IsNullOrEmpty(kprq) && !string.IsNullOrEmpty(kpsj))
                this.kprqsj = DateTime.ParseExact(kprq + kpsj, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture);
        }


        /// <summary>
        /// 新的开票写法
        /// </summary>
        public string NewXML(SkpMode.T_RegSkpxx regSkpxx, List<Ifpkj_mx> mx)
        {
            //封装参数
            double hjje = 0;//合计金额
            double hjse = 0;//合计税额
            // Builds the FPKJ request from the device registration record and the item list. As a
            // side effect it overwrites hjje, hjse and jshj on this object.
            XmlDocument xd = new XmlDocument();
            // The declaration only labels the text as gbk. OuterXml returns a .NET string, so
            // whoever turns it into bytes must use that encoding for the label to hold.
            XmlDeclaration vXmlDeclaration = xd.CreateXmlDeclaration("1.0", "gbk", null);
            xd.AppendChild(vXmlDeclaration);
            //创建节点business
            XmlElement business = xd.CreateElement("business");
            business.SetAttribute("comment", "发票开具");
            business.SetAttribute("id", "FPKJ");
            xd.AppendChild(business);
            XmlElement body = xd.CreateElement("body");
            // yylxdm is always "1" here. The yylxdm property is not consulted.
            body.SetAttribute("yylxdm", "1");
            business.AppendChild(body);
            XmlElement input = xd.CreateElement("input");
            body.AppendChild(input);
            // Device number, password and key come from the registration record, not from this
            // object.
            XmlElement skpbh = xd.CreateElement("skpbh");
            skpbh.InnerText = regSkpxx.skpbh;
            input.AppendChild(skpbh);
            XmlElement skpkl = xd.CreateElement("skpkl");
            skpkl.InnerText = regSkpxx.skpkl;
            input.AppendChild(skpkl);
            XmlElement keypwd = xd.CreateElement("keypwd");
            keypwd.InnerText = regSkpxx.keypwd;
            input.AppendChild(keypwd);
            XmlElement fplxdm = xd.CreateElement("fplxdm");
            fplxdm.InnerText = this.fplxdm;
            input.AppendChild(fplxdm);
            XmlElement kplx = xd.CreateElement("kplx");
            kplx.InnerText = this.kplx;
            input.AppendChild(kplx);
            XmlElement tspz = xd.CreateElement("tspz");
            tspz.InnerText = this.tspz;
            input.AppendChild(tspz);
            //销货单位
            XmlElement xhdwsbh = xd.CreateElement("xhdwsbh");
            // Seller elements are filled from regSkpxx. xhdwsbh, xhdwmc,
            // xhdwdzdh and xhdwyhzh on this object are not read.
            xhdwsbh.InnerText = regSkpxx.nsrsbh;
            input.AppendChild(xhdwsbh);
            XmlElement xhdwmc = xd.CreateElement("xhdwmc");
            xhdwmc.InnerText = regSkpxx.nsrmc;
            input.AppendChild(xhdwmc);
            XmlElement xhdwdzdh = xd.CreateElement("xhdwdzdh");
            xhdwdzdh.InnerText = regSkpxx.qydzdh;
            input.AppendChild(xhdwdzdh);
            XmlElement xhdwyhzh = xd.CreateElement("xhdwyhzh");
            xhdwyhzh.InnerText = regSkpxx.qykhhzh;
            input.AppendChild(xhdwyhzh);
            //购货单位
            XmlElement ghdwsbh = xd.CreateElement("ghdwsbh");
            ghdwsbh.InnerText = this._ghdwsbh;
            input.AppendChild(ghdwsbh);
            XmlElement ghdwmc = xd.CreateElement("ghdwmc");
            ghdwmc.InnerText = this._ghdwmc;
            input.AppendChild(ghdwmc);
            XmlElement ghdwdzdh = xd.CreateElement("ghdwdzdh");
            ghdwdzdh.InnerText = this._ghdwdzdh;
            input.AppendChild(ghdwdzdh);
            XmlElement ghdwyhzh = xd.CreateElement("ghdwyhzh");
            ghdwyhzh.InnerText = this._ghdwyhzh;
            input.AppendChild(ghdwyhzh);
            XmlElement bmbbbh = xd.CreateElement("bmbbbh");
            // The code table version comes from FpKjConst.bmbbbh. bmbbbh is not read.
            bmbbbh.InnerText = FpKjConst.bmbbbh;
            input.AppendChild(bmbbbh);
            XmlElement hsslbs = xd.CreateElement("hsslbs");
            hsslbs.InnerText = this.hsslbs;
            input.AppendChild(hsslbs);
            //发票明细
            XmlElement fyxm = xd.CreateElement("fyxm");
            // count is mx.Count, which equals the number of group elements because each item adds
            // exactly one.
            fyxm.SetAttribute("count", mx.Count.ToString());
            input.AppendChild(fyxm);
            int index = 0;
            // Every element of mx must be an T_Fpkj026_mx; any other Ifpkj_mx makes the
            // foreach cast throw InvalidCastException. An empty list gives count "0" and zero
            // totals.
            foreach (T_Fpkj026_mx model in mx)
            {
                // Incremented before use, so xh starts at 1.
                index++;//序号
                XmlElement group = xd.CreateElement("group");
                group.SetAttribute("xh", index.ToString());
                fyxm.AppendChild(group);
                XmlElement fphxz = xd.CreateElement("fphxz");
                fphxz.InnerText = model.fphxz.ToString();
                group.AppendChild(fphxz);
                XmlElement spmc = xd.CreateElement("spmc");
                spmc.InnerText = model.spmc;
                group.AppendChild(spmc);
                XmlElement spsm = xd.CreateElement("spsm");
                spsm.InnerText = model.spsm;
                group.AppendChild(spsm);
                XmlElement ggxh = xd.CreateElement("ggxh");
                ggxh.InnerText = model.ggxh;
                group.AppendChild(ggxh);
                XmlElement dw = xd.CreateElement("dw");
                dw.InnerText = model.dw;
                group.AppendChild(dw);
                XmlElement spsl = xd.CreateElement("spsl");
                spsl.InnerText = model.spsl;
                group.AppendChild(spsl);
                XmlElement dj = xd.CreateElement("dj");
                dj.InnerText = model.dj;
                group.AppendChild(dj);
                XmlElement je = xd.CreateElement("je");
                je.InnerText = model.je;
                group.AppendChild(je);
                XmlElement kcje = xd.CreateElement("kcje");
                kcje.InnerText = model.kcje;
                group.AppendChild(kcje);
                XmlElement sl = xd.CreateElement("sl");
                sl.InnerText = model.sl;
                group.AppendChild(sl);
                XmlElement se = xd.CreateElement("se");
                se.InnerText = model.se;
                group.AppendChild(se);
                XmlElement hsbz = xd.CreateElement("hsbz");
                hsbz.InnerText = model.hsbz.ToString();
                group.AppendChild(hsbz);
                XmlElement spbm = xd.CreateElement("spbm");
                spbm.InnerText = model.spbm;
                group.AppendChild(spbm);
                XmlElement zxbm = xd.CreateElement("zxbm");
                zxbm.InnerText = model.zxbm;
                group.AppendChild(zxbm);
                XmlElement yhzcbs = xd.CreateElement("yhzcbs");
                yhzcbs.InnerText = model.yhzcbs;
                group.AppendChild(yhzcbs);
                XmlElement slbs = xd.CreateElement("slbs");
                slbs.InnerText = model.slbs;
                group.AppendChild(slbs);
                XmlElement zzstsgl = xd.CreateElement("zzstsgl");
                zzstsgl.InnerText = model.zzstsgl;
                group.AppendChild(zzstsgl);
                //计算金额
                if (model.hsbz == 0)
                {
                    hjje += Convert.ToDouble(model.je);
                    hjse += Convert.ToDouble(model.se);
                }
                else
                {
                    // Any nonzero hsbz lands here. The net amount is Amount / (1 +
                    // sl), rounded to two decimals per line before summing, so sl is
                    // taken as a fraction. Amount "113" with sl "0.13" gives 113 / 1.13 =
                    // 100.00. The je element above still carries the gross Amount.
                    hjje += Convert.ToDouble((Convert.ToDouble(model.je) / (1 + Convert.ToDouble(model.sl))).ToString("f2"));
                    // Tax is summed as given in both branches and is not recomputed from the rate.
                    hjse += Convert.ToDouble(model.se);
                }
            }
            // Written after the loop, so zhsl and the totals follow fyxm in the output. Children
            // appear in the order they are appended.
            XmlElement zhsl = xd.CreateElement("zhsl");
            zhsl.InnerText = this._zhsl;
            input.AppendChild(zhsl);
            XmlElement hjje1 = xd.CreateElement("hjje");
            hjje1.InnerText = hjje.ToString("f2");
            input.AppendChild(hjje1);
            XmlElement hjse1 = xd.CreateElement("hjse");
            hjse1.InnerText = hjse.ToString("f2");
            input.AppendChild(hjse1);
            //计算金额
            this._hjje = hjje.ToString("f2");
            this._hjse = hjse.ToString("f2");
            // jshj is formatted from the unrounded sum. For example, 100.004 + 13.004 gives
            // "113.01", while the two totals format as "100.00" and "13.00".
            this._jshj = (hjje + hjse).ToString("f2");


            XmlElement jshj = xd.CreateElement("jshj");
            jshj.InnerText = (hjje + hjse).ToString("f2");
            input.AppendChild(jshj);
            XmlElement bz = xd.CreateElement("bz");
            bz.InnerText = this._bz;
            input.AppendChild(bz);

            XmlElement skr = xd.CreateElement("skr");
            skr.InnerText = this._skr;
            input.AppendChild(skr);
            XmlElement fhr = xd.CreateElement("fhr");
            fhr.InnerText = this._fhr;
            input.AppendChild(fhr);
            XmlElement kpr = xd.CreateElement("kpr");
            // Issuer defaults to "" in the constructor.
            kpr.InnerText = this.kpr;
            input.AppendChild(kpr);
            XmlElement jmbbh = xd.CreateElement("jmbbh");
            jmbbh.InnerText = this._jmbbh;
            input.AppendChild(jmbbh);
            XmlElement zyspmc = xd.CreateElement("zyspmc");
            zyspmc.InnerText = this._zyspmc;
            input.AppendChild(zyspmc);
            // Same element name as the per-item spsm, but at header level and filled from this
            // object's spsm.
            XmlElement spsm1 = xd.CreateElement("spsm");
            spsm1.InnerText = this._spsm;
            input.AppendChild(spsm1);
            XmlElement qdbz = xd.CreateElement("qdbz");
            qdbz.InnerText = this.qdbz;
            input.AppendChild(qdbz);
            XmlElement ssyf = xd.CreateElement("ssyf");
            ssyf.InnerText = this._ssyf;
            input.AppendChild(ssyf);
            XmlElement kpjh = xd.CreateElement("kpjh");
            kpjh.InnerText = this.kpjh;
            input.AppendChild(kpjh);
            XmlElement tzdbh = xd.CreateElement("tzdbh");
            // Always empty. tzdbh is not read.
            tzdbh.InnerText = "";
            input.AppendChild(tzdbh);
            // Filled from yfpdm and yfphm, the blue invoice that a red invoice
            // (kplx "1") refers to. These are written for blue invoices too, with whatever those
            // properties hold.
            XmlElement fpdm = xd.CreateElement("yfpdm");
            fpdm.InnerText = this._yfpdm;
            input.AppendChild(fpdm);
            XmlElement fphm = xd.CreateElement("yfphm");
            fphm.InnerText = this._yfphm;
            input.AppendChild(fphm);
            XmlElement qmcs = xd.CreateElement("qmcs");
            // qmcs holds the constructor default unless reassigned.
            qmcs.InnerText = this.qmcs;
            input.AppendChild(qmcs);
            // OuterXml includes the declaration and has no indentation.
            return xd.OuterXml;
        }


        /// <summary>
        /// 发票开具参数转XML
        /// </summary>
        public string EncodKprjXML(SkpMode.T_RegSkpxx regSkpxx, List<Ifpkj_mx> mx)
        {
            // Builds the REQUEST_COMMON_FPKJ layout. Unlike NewXML, it writes no device
            // credentials, stores no totals on this object, and ignores kplx,
            // hsslbs, fplxdm and qmcs. Items must again all be
            // T_Fpkj026_mx, or the foreach cast throws.
            XmlDocument xd = new XmlDocument();
            XmlDeclaration vXmlDeclaration = xd.CreateXmlDeclaration("1.0", "gbk", null);
            xd.AppendChild(vXmlDeclaration);
            //创建节点business
            XmlElement business = xd.CreateElement("business");
            business.SetAttribute("comment", "发票开具");
            business.SetAttribute("id", "FPKJ");
            xd.AppendChild(business);

            // The class attribute repeats the element name, as it does on the header below.
            XmlElement input = xd.CreateElement("REQUEST_COMMON_FPKJ");
            input.SetAttribute("class", "REQUEST_COMMON_FPKJ");
            business.AppendChild(input);

            XmlElement body = xd.CreateElement("COMMON_FPKJ_FPT");
            body.SetAttribute("class", "COMMON_FPKJ_FPT");
            input.AppendChild(body);

            XmlElement fpqqlsh = xd.CreateElement("FPQQLSH");
            fpqqlsh.InnerText = this.RequestId;
            body.AppendChild(fpqqlsh);

            XmlElement kplx = xd.CreateElement("KPLX");
            // Always "0" regardless of kplx, and YFP_DM and YFP_HM below are always empty.
            // This layout therefore never carries a red-invoice reference.
            kplx.InnerText = "0";
            body.AppendChild(kplx);

            XmlElement bmbbbh = xd.CreateElement("BMB_BBH");
            // Fixed here, while NewXML takes the version from FpKjConst.bmbbbh.
            bmbbbh.InnerText = "13.0";
            body.AppendChild(bmbbbh);

            XmlElement hsslbs = xd.CreateElement("HSBZ");
            // Fixed "0". hsslbs is not read.
            hsslbs.InnerText = "0";
            body.AppendChild(hsslbs);

            // SGBZ carries tspz, which defaults to "00".
            XmlElement tspz = xd.CreateElement("SGBZ");
            tspz.InnerText = this._tspz;
            body.AppendChild(tspz);

            //销方信息
            XmlElement xsf_nsrsbh = xd.CreateElement("XSF_NSRSBH");
            xsf_nsrsbh.InnerText = regSkpxx.nsrsbh;
            body.AppendChild(xsf_nsrsbh);
            XmlElement xsf_mc = xd.CreateElement("XSF_MC");
            xsf_mc.InnerText = regSkpxx.nsrmc;
            body.AppendChild(xsf_mc);
            XmlElement xsf_dzdh = xd.CreateElement("XSF_DZDH");
            xsf_dzdh.InnerText = regSkpxx.qydzdh;
            body.AppendChild(xsf_dzdh);
            XmlElement xsf_yhzh = xd.CreateElement("XSF_YHZH");
            xsf_yhzh.InnerText = regSkpxx.qykhhzh;
            body.AppendChild(xsf_yhzh);
            //购方信息
            XmlElement gmf_nsrsbh = xd.CreateElement("GMF_NSRSBH");
            gmf_nsrsbh.InnerText = this._ghdwsbh;
            body.AppendChild(gmf_nsrsbh);
            XmlElement gmf_mc = xd.CreateElement("GMF_MC");
            gmf_mc.InnerText = this._ghdwmc;
            body.AppendChild(gmf_mc);
            XmlElement gmf_dzdh = xd.CreateElement("GMF_DZDH");
            gmf_dzdh.InnerText = this._ghdwdzdh;
            body.AppendChild(gmf_dzdh);
            XmlElement gmf_yhzh = xd.CreateElement("GMF_YHZH");
            gmf_yhzh.InnerText = this._ghdwyhzh;
            body.AppendChild(gmf_yhzh);

            //开票人、收款人、复核人
            XmlElement kpr = xd.CreateElement("KPR");
            kpr.InnerText = this._kpr;
            body.AppendChild(kpr);
            XmlElement skr = xd.CreateElement("SKR");
            skr.InnerText = this._skr;
            body.AppendChild(skr);
            XmlElement fhr = xd.CreateElement("FHR");
            fhr.InnerText = this._fhr;
            body.AppendChild(fhr);

            //红字发票专用
            XmlElement yfp_dm = xd.CreateElement("YFP_DM");
            yfp_dm.InnerText = "";
            body.AppendChild(yfp_dm);
            XmlElement yfp_hm = xd.CreateElement("YFP_HM");
            yfp_hm.InnerText = "";
            body.AppendChild(yfp_hm);

            //备注信息
            XmlElement bz = xd.CreateElement("BZ");
            bz.InnerText = this._bz;
            body.AppendChild(bz);

            //发票明细
            XmlElement fyxm = xd.CreateElement("COMMON_FPKJ_XMXXS");
            // The item list is appended to the request element beside the header, not inside it.
            // class names the per-item element, and size is mx.Count.
            fyxm.SetAttribute("class", "COMMON_FPKJ_XMXX");
            fyxm.SetAttribute("size", mx.Count.ToString());
            input.AppendChild(fyxm);
            // Totals here add every Amount as given. Unlike NewXML, hsbz is not
            // consulted, so a tax-inclusive item's gross amount enters HJJE. Null strings count as
            // 0, while empty strings throw FormatException.
            double hjje = 0;//合计金额
            double hjse = 0;//合计税额
            foreach (T_Fpkj026_mx model in mx)
            {
                XmlElement group = xd.CreateElement("COMMON_FPKJ_XMXX");
                fyxm.AppendChild(group);
                XmlElement fphxz = xd.CreateElement("FPHXZ");
                fphxz.InnerText = model.fphxz.ToString();
                group.AppendChild(fphxz);

                XmlElement spbm = xd.CreateElement("SPBM");
                spbm.InnerText = model.spbm;
                group.AppendChild(spbm);
                XmlElement zxbm = xd.CreateElement("ZXBM");
                zxbm.InnerText = model.zxbm;
                group.AppendChild(zxbm);
                XmlElement yhzcbs = xd.CreateElement("YHZCBS");
                yhzcbs.InnerText = model.yhzcbs;
                group.AppendChild(yhzcbs);
                // LSLBS carries slbs.
                XmlElement slbs = xd.CreateElement("LSLBS");
                slbs.InnerText = model.slbs;
                group.AppendChild(slbs);
                XmlElement zzstsgl = xd.CreateElement("ZZSTSGL");
                zzstsgl.InnerText = model.zzstsgl;
                group.AppendChild(zzstsgl);

                XmlElement spmc = xd.CreateElement("XMMC");
                spmc.InnerText = model.spmc;
                group.AppendChild(spmc);
                XmlElement ggxh = xd.CreateElement("GGXH");
                ggxh.InnerText = model.ggxh;
                group.AppendChild(ggxh);
                XmlElement dw = xd.CreateElement("DW");
                dw.InnerText = model.dw;
                group.AppendChild(dw);
                XmlElement spsl = xd.CreateElement("XMSL");
                spsl.InnerText = model.spsl;
                group.AppendChild(spsl);
                XmlElement dj = xd.CreateElement("XMDJ");
                dj.InnerText = model.dj;
                group.AppendChild(dj);
                XmlElement je = xd.CreateElement("XMJE");
                je.InnerText = model.je;
                group.AppendChild(je);
                XmlElement sl = xd.CreateElement("SL");
                sl.InnerText = model.sl;
                group.AppendChild(sl);
                XmlElement se = xd.CreateElement("SE");
                se.InnerText = model.se;
                group.AppendChild(se);
                hjje += Convert.ToDouble(model.je);
                hjse += Convert.ToDouble(model.se);
            }

            // The totals go into the header after BZ because they are appended only once the loop
            // has summed the items. JSHJ is formatted from the unrounded sum.
            XmlElement jshj = xd.CreateElement("JSHJ");
            jshj.InnerText = (hjje + hjse).ToString("f2");
            body.AppendChild(jshj);
            XmlElement hjje1 = xd.CreateElement("HJJE");//合计金额
            hjje1.InnerText = hjje.ToString("f2");
            body.AppendChild(hjje1);
            XmlElement hjse1 = xd.CreateElement("HJSE");//合计税额
            hjse1.InnerText = hjse.ToString("f2");
            body.AppendChild(hjse1);

            // Returned as one unindented string that carries the gbk declaration label, as in
            // NewXML.
            return xd.OuterXml;
        }
        #endregion
    }
    /// <summary>
    /// 发票开具-明细
    /// </summary>
    [Serializable]
    public class T_Fpkj026_mx : Ifpkj_mx
    {
        /// <summary>
        /// Each new instance gets a fresh Guid Id and line nature 0, a normal line. ggxh
        /// and Unit start as "".
        /// </summary>
        public T_Fpkj026_mx()
        {
            this.VersionCode = DateTime.Now;
            this.Id = Guid.NewGuid().ToString();
            this.fphxz = 0;
            this.ggxh = "";
            this.dw = "";
        }
        /// <summary>
        /// 请求流水号(请求时使用)
        /// </summary>
        public string RequestId
        {
            get;
            set;
        }
        /// <summary>
        /// 扣除金额
        /// </summary>
        public string kcje
        {
            get;
            set;
        }
        /// <summary>
        /// ID
        /// </summary>
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 发票ID
        /// </summary>
        private string _fp_id;
        public string fp_Id
        {
            get { return _fp_id; }
            set { _fp_id = value; }
        }
        /// <summary>
        /// 发票行性质(0正常行：1折扣行：2被折扣行)
        /// </summary>
        private int _fphxz;
        /// <summary>
        /// Written into the XML as its integer value, e.g. 1 becomes "1".
        /// </summary>
        public int fphxz
        {
            get { return _fphxz; }
            set { _fphxz = value; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        private string _spmc;
        public string spmc
        {
            get { return _spmc; }
            set { _spmc = value; }
        }
        /// <summary>
        /// 商品税目
        /// ：根据PDF417二维码生成规则，该字段是否可为空，电子发票部分逻辑有问题， 如果为空则无法展示商品名称属性）
        /// </summary>
        private string _spsm;
        public string spsm
        {
            get { return _spsm; }
            set { _spsm = value; }
        }
        /// <summary>
        /// 规格型号ggxh
        /// </summary>
        private string _ggxh;
        public string ggxh
        {
            get { return _ggxh; }
            set { _ggxh = value; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        private string _dw;
        public string dw
        {
            get { return _dw; }
            set { _dw = value; }
        }
        /// <summary>
        /// 商品数量
        /// </summary>
        private string _spsl;
        public string spsl
        {
            get { return _spsl; }
            set { _spsl = value; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        private string _dj;
        public string dj
        {
            get { return _dj; }
            set { _dj = value; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        private string _je;
        public string je
        {
            get { return _je; }
            set { _je = value; }
        }
        /// <summary>
        /// 税率
        /// </summary>
        private string _sl;
        /// <summary>
        /// Read as a fraction by NewXML's tax-inclusive branch, e.g. "0.13". It is also written to
        /// the XML unchanged.
        /// </summary>
        public string sl
        {
            get { return _sl; }
            set { _sl = value; }
        }
        /// <summary>
        /// 税额
        /// </summary>
        private string _se;
        public string se
        {
            get { return _se; }
            set { _se = value; }
        }
        /// <summary>
        /// 含税标志(0:不含税,1:含税)
        /// </summary>
        private int _hsbz;
        /// <summary>
        /// NewXML treats only 0 as tax-exclusive. Every other value, not just 1, takes the
        /// tax-inclusive path.
        /// </summary>
        public int hsbz
        {
            get { return _hsbz; }
            set { _hsbz = value; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        private string _spbm;
        public string spbm
        {
            get { return _spbm; }
            set { _spbm = value; }
        }
        /// <summary>
        /// 自行编码
        /// </summary>
        private string _zxbm;
        public string zxbm
        {
            get { return _zxbm; }
            set { _zxbm = value; }
        }
        /// <summary>
        /// 优惠政策标识(0:不使用;1:使用)
        /// </summary>
        private string _yhzcbs;
        public string yhzcbs
        {
            get { return _yhzcbs; }
            set { _yhzcbs = value; }
        }
        /// <summary>
        /// 零税率标识
        /// </summary>
        private string _slbs;
        public string slbs
        {
            get { return _slbs; }
            set { _slbs = value; }
        }
        /// <summary>
        /// 增值税特殊管理
        /// </summary>
        private string _zzstsgl;
        public string zzstsgl
        {
            get { return _zzstsgl; }
            set { _zzstsgl = value; }
        }
        /// <summary>
        /// 是否推送 true 推送 false未推送
        /// </summary>
        private bool _sftb;
        public bool sftb
        {
            get { return _sftb; }
            set { _sftb = value; }
        }
        /// <summary>
        /// 推送时间
        /// </summary>
        private DateTime _tbsj;
        public DateTime tbsj
        {
            get { return _tbsj; }
            set { _tbsj = value; }
        }
        /// <summary>
        /// 时间戳
        /// </summary>
        private DateTime _versioncode;
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            get { return _versioncode; }
            set { _versioncode = value; }
        }

        /// <summary>
        /// 清单标识
        /// </summary>
        private string _qdbz;
        /// <summary>
        /// 清单标识
        /// </summary>
        public string qdbz
        {
            get { return _qdbz; }
            set { _qdbz = value; }
        }
    }
}
