/*
 * Holds one invoice issue request and turns it, together with a list of line items, into two XML
 * forms. EncodeSkpKpXml builds an FPKJ business message and returns it as a string: device and
 * seller data come from a T_RegSkpxx, buyer and note data from this object, and each line item
 * becomes one group. While it walks the lines, it also computes the invoice totals and stores them
 * back on the object. EncodKprjXML builds a Kp version 2.0 import document with one Fp entry keyed
 * by RequestId and one Sph per line. SetKprqsj must run after fpdm, fphm, kprq and kpsj are set,
 * because it derives Id and kprqsj from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Newtonsoft.Json;

namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    /// <summary>
    /// T_Fpkj007
    /// </summary>
    [Serializable]
    public class T_Fpkj007 : Ifpkj
    {
        /// <summary>
        /// fpdm and fphm are still null here, so Id starts as "_". SetKprqsj
        /// rebuilds it once both are known.
        /// </summary>
        public T_Fpkj007()
        {
            Id = fpdm + "_" + fphm;
            // VersionCode and RequestTime each read DateTime.Now separately, so the two stamps can
            // differ slightly.
            VersionCode = DateTime.Now;
            RequestTime = DateTime.Now;
            // These defaults are sent as text unless the caller replaces them. EncodeSkpKpXml
            // writes hsslbs, tspz, kpjh and kplx, and EncodKprjXML also uses tspz, as Sgbz.
            hsslbs = "0";
            tspz = "00";
            kpjh = "0";
            kplx = "0";
            zsfs = "0";
            // EncodeSkpKpXml never reads this property; it writes its own qdbz derived from the
            // number of line items.
            qdbz = "0";
            kpr = "";
            // fplxdm is copied into the fplxdm element of the issue message; the import document
            // has no such element.
            fplxdm = "007";
            // The qmcs default is copied unchanged into the last element of the issue message;
            // EncodKprjXML does not send it.
            qmcs = "0000004282000000";
        }
        /// <summary>
        /// These are the backing fields for the wrapped properties. Both XML builders read many of
        /// them directly (for example _ghdwmc, _bz, _zhsl) rather than through the properties, and
        /// EncodeSkpKpXml writes _hjje, _hjse and _jshj.
        /// </summary>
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
        #region RequestId 相应请求ID
        /// <summary>
        /// 相应请求ID
        /// </summary>
        public string RequestId { get; set; }
        #endregion
        #region 返回消息
        public string returnmsg { get; set; }
        #endregion
        #region 返回代码
        public string returncode { get; set; }
        #endregion
        #region 征收方式
        public string zsfs { get; set; }
        #endregion
        #region 开票类型
        public string kplx { get; set; }
        #endregion
        #region 机器编号
        public string jqbh { get; set; }
        #endregion
        #region 开票终端标识
        public string kpzdbs { get; set; }
        #endregion
        #region 开票额
        public string IssueQuota { get; set; }
        #endregion
        #region 保留字段1
        public string kzzz1 { get; set; }
        #endregion
        #region 保留字段2
        public string kzzz2 { get; set; }
        #endregion
        #region 请求时间
        public DateTime RequestTime { get; set; }
        #endregion
        /// <summary>
        /// The issue message takes the seller tax number from regSkpxx.nsrsbh, not from this
        /// property.
        /// </summary>
        public string nsrsbh { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 业务类型代码
        /// </summary>
        public int yylxdm
        {
            set { _yylxdm = value; }
            get { return _yylxdm; }
        }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string fplxdm
        {
            set { _fplxdm = value; }
            get { return _fplxdm; }
        }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fpdm
        {
            // Setting fpdm or fphm does not update Id; only SetKprqsj rebuilds it from the two
            // values.
            set { _fpdm = value; }
            get { return _fpdm; }
        }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string fphm
        {
            set { _fphm = value; }
            get { return _fphm; }
        }
        /// <summary>
        /// 发票状态
        /// </summary>
        public string fpzt
        {
            set { _fpzt = value; }
            get { return _fpzt; }
        }
        /// <summary>
        /// 删除标志
        /// </summary>
        public int scbz
        {
            set { _scbz = value; }
            get { return _scbz; }
        }
        /// <summary>
        /// 开票日期
        /// </summary>
        public string kprq
        {
            // Stored as text; kprqsj is filled from this value and kpsj only when SetKprqsj is
            // called.
            set { _kprq = value; }
            get { return _kprq; }
        }
        /// <summary>
        /// 开票时间
        /// </summary>
        public string kpsj
        {
            set { _kpsj = value; }
            get { return _kpsj; }
        }
        /// <summary>
        /// 开票日期时间
        /// </summary>
        public DateTime kprqsj
        {
            // Stays at DateTime.MinValue until SetKprqsj runs or a caller assigns it.
            set { _kprqsj = value; }
            get { return _kprqsj; }
        }
        /// <summary>
        /// 特殊票种
        /// </summary>
        public string tspz
        {
            // Sent as tspz in the issue message and as Sgbz in the import document.
            set { _tspz = value; }
            get { return _tspz; }
        }
        /// <summary>
        /// 税控盘编号
        /// </summary>
        public string skpbh
        {
            // The issue message takes skpbh from regSkpxx.skpbh, so this property does not reach
            // either builder's output.
            set { _skpbh = value; }
            get { return _skpbh; }
        }
        /// <summary>
        /// 校验码
        /// </summary>
        public string jym
        {
            set { _jym = value; }
            get { return _jym; }
        }
        /// <summary>
        /// 销货单位税务标号
        /// </summary>
        public string xhdwsbh
        {
            set { _xhdwsbh = value; }
            get { return _xhdwsbh; }
        }
        /// <summary>
        /// 销货单位名称
        /// </summary>
        public string xhdwmc
        {
            set { _xhdwmc = value; }
            get { return _xhdwmc; }
        }
        /// <summary>
        /// 销货单位电地址
        /// </summary>
        public string xhdwdzdh
        {
            set { _xhdwdzdh = value; }
            get { return _xhdwdzdh; }
        }
        /// <summary>
        /// 销货单位银行账户
        /// </summary>
        public string xhdwyhzh
        {
            set { _xhdwyhzh = value; }
            get { return _xhdwyhzh; }
        }
        /// <summary>
        /// 购货单位税务登记号
        /// </summary>
        public string ghdwsbh
        {
            // In the import document the buyer fields map to Gfsh, Gfmc, Gfyhzh and Gfdzdh; in the
            // issue message they keep their own names.
            set { _ghdwsbh = value; }
            get { return _ghdwsbh; }
        }
        /// <summary>
        /// 购货单位名称
        /// </summary>
        public string ghdwmc
        {
            set { _ghdwmc = value; }
            get { return _ghdwmc; }
        }
        /// <summary>
        /// 购货单位地址
        /// </summary>
        public string ghdwdzdh
        {
            set { _ghdwdzdh = value; }
            get { return _ghdwdzdh; }
        }
        /// <summary>
        /// 购货单位银行账户
        /// </summary>
        public string ghdwyhzh
        {
            set { _ghdwyhzh = value; }
            get { return _ghdwyhzh; }
        }
        /// <summary>
        /// 编码表版本号
        /// </summary>
        public string bmbbbh
        {
            set { _bmbbbh = value; }
            get { return _bmbbbh; }
        }
        /// <summary>
        /// 含税发票标志  1 含税 ；0 不含税
        /// </summary>
        public string hsslbs
        {
            // Only written out as hsslbs. The per-line hsbz, not this value, decides
            // how EncodeSkpKpXml computes the totals.
            set { _hsslbs = value; }
            get { return _hsslbs; }
        }
        /// <summary>
        /// 折扣税率
        /// </summary>
        public string zhsl
        {
            // Written as text right after the line items in the issue message; it plays no part in
            // the totals.
            set { _zhsl = value; }
            get { return _zhsl; }
        }
        /// <summary>
        /// 合计金额
        /// </summary>
        public string hjje
        {
            // Example: after EncodeSkpKpXml with one line where hsbz is 0, je is "100" and se is
            // "13", hjje reads "100.00", hjse "13.00" and jshj "113.00".
            set { _hjje = value; }
            get { return _hjje; }
        }
        /// <summary>
        /// 合计税额
        /// </summary>
        public string hjse
        {
            set { _hjse = value; }
            get { return _hjse; }
        }
        /// <summary>
        /// 价税合计
        /// </summary>
        public string jshj
        {
            set { _jshj = value; }
            get { return _jshj; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string bz
        {
            set { _bz = value; }
            get { return _bz; }
        }
        /// <summary>
        /// 收款人
        /// </summary>
        public string skr
        {
            set { _skr = value; }
            get { return _skr; }
        }
        /// <summary>
        /// 复核人
        /// </summary>
        public string fhr
        {
            set { _fhr = value; }
            get { return _fhr; }
        }
        /// <summary>
        /// 开票人
        /// </summary>
        public string kpr
        {
            // Sent as kpr in the issue message only; the import document carries Fhr and Skr but
            // no element for this value.
            set { _kpr = value; }
            get { return _kpr; }
        }
        /// <summary>
        /// 降率版本号
        /// </summary>
        public string jmbbh
        {
            set { _jmbbh = value; }
            get { return _jmbbh; }
        }
        /// <summary>
        /// 主要商品名称
        /// </summary>
        public string zyspmc
        {
            set { _zyspmc = value; }
            get { return _zyspmc; }
        }
        /// <summary>
        /// 商品说明
        /// </summary>
        public string spsm
        {
            set { _spsm = value; }
            get { return _spsm; }
        }
        /// <summary>
        /// 清单标志
        /// </summary>
        public string qdbz
        {
            set { _qdbz = value; }
            get { return _qdbz; }
        }
        /// <summary>
        /// 所属月份
        /// </summary>
        public string ssyf
        {
            set { _ssyf = value; }
            get { return _ssyf; }
        }
        /// <summary>
        /// 开票机号
        /// </summary>
        public string kpjh
        {
            set { _kpjh = value; }
            get { return _kpjh; }
        }
        /// <summary>
        /// 原发票代码
        /// </summary>
        public string yfpdm
        {
            // yfpdm and yfphm are copied as given into the yfpdm and yfphm elements of the issue
            // message; the import document does not send them.
            set { _yfpdm = value; }
            get { return _yfpdm; }
        }
        /// <summary>
        /// 原发票号码
        /// </summary>
        public string yfphm
        {
            set { _yfphm = value; }
            get { return _yfphm; }
        }
        /// <summary>
        /// 作废日期
        /// </summary>
        public DateTime zfrq
        {
            set { _zfrq = value; }
            get { return _zfrq; }
        }
        /// <summary>
        /// 作废人员
        /// </summary>
        public string zfr
        {
            set { _zfr = value; }
            get { return _zfr; }
        }
        /// <summary>
        /// 签名参数
        /// </summary>
        public string qmcs
        {
            set { _qmcs = value; }
            get { return _qmcs; }
        }
        /// <summary>
        /// 签名字段
        /// </summary>
        public string qmz
        {
            set { _qmz = value; }
            get { return _qmz; }
        }
        /// <summary>
        /// 预开发票凭证上的开票金额
        /// </summary>
        public string ykfsje
        {
            set { _ykfsje = value; }
            get { return _ykfsje; }
        }
        /// <summary>
        /// 是否同步
        /// </summary>
        public bool sftb
        {
            set { _sftb = value; }
            get { return _sftb; }
        }
        /// <summary>
        /// 同步时间
        /// </summary>
        public DateTime tbsj
        {
            set { _tbsj = value; }
            get { return _tbsj; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        [JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
        public DateTime VersionCode
        {
            // JSON serialization passes this value through ChinaTimeStampDateTimeConverter; the
            // constructor stamps it with the local time.
            set { _versioncode = value; }
            get { return _versioncode; }
        }

        /// <summary>
        /// 开票日期时间设置
        /// </summary>
        public void SetKprqsj()
        {
            // Id is rebuilt before the parse, so it is updated even if the parse below throws. For
            // example, fpdm "1234" and fphm "5678" give "1234_5678".
            Id = fpdm + "_" + fphm;
            // kprq and kpsj are joined and must give exactly yyyyMMddHHmmss: eight date
            // digits, then six time digits. Anything else throws FormatException, and two nulls
            // join to an empty string, which also throws.
            this.kprqsj = DateTime.ParseExact(this.kprq + kpsj, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 生成开票信息XML发送
        /// </summary>
        /// <param name="regSkpxx"></param>
        /// <param name="mx"></param>
        /// <returns></returns>
        public string EncodeSkpKpXml(T_RegSkpxx regSkpxx, List<Ifpkj_mx> mx)
        {
            // Builds the FPKJ issue message. Seller fields come from regSkpxx, not from the
            // Seller* properties. Buyer fields come from this request. As a side effect
            // hjje, hjse and jshj are overwritten with the computed totals.
            double hje = 0;
            // Running sums of the tax-excluded amount and of the tax over all lines. They are held
            // as double and formatted to two decimals only when written.
            double hse = 0;


            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            // The declaration names gbk, but the method returns OuterXml as a .NET string, so the
            // actual byte encoding is left to whoever sends it.
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "gbk", null);
            xmlDoc.AppendChild(xmldecl);
            XmlElement business = xmlDoc.CreateElement("business");
            business.SetAttribute("comment", "发票开具");
            business.SetAttribute("id", "FPKJ");
            xmlDoc.AppendChild(business);
            XmlElement body = xmlDoc.CreateElement("body");
            // yylxdm on body is fixed at "1"; the yylxdm property is not read.
            body.SetAttribute("yylxdm", "1");
            business.AppendChild(body);
            XmlElement input = xmlDoc.CreateElement("input");
            body.AppendChild(input);
            // skpbh, skpkl and keypwd are read from regSkpxx, so a null regSkpxx throws
            // NullReferenceException here, before any line is processed.
            XmlElement skpbh = xmlDoc.CreateElement("skpbh");
            skpbh.InnerText = regSkpxx.skpbh;
            input.AppendChild(skpbh);
            XmlElement skpkl = xmlDoc.CreateElement("skpkl");
            skpkl.InnerText = regSkpxx.skpkl;
            input.AppendChild(skpkl);
            XmlElement keypwd = xmlDoc.CreateElement("keypwd");
            keypwd.InnerText = regSkpxx.keypwd;
            input.AppendChild(keypwd);
            XmlElement fplxdmElement = xmlDoc.CreateElement("fplxdm");
            fplxdmElement.InnerText = this.fplxdm;
            input.AppendChild(fplxdmElement);
            XmlElement kplxElement = xmlDoc.CreateElement("kplx");
            kplxElement.InnerText = this.kplx;
            input.AppendChild(kplxElement);
            XmlElement tspzElement = xmlDoc.CreateElement("tspz");
            tspzElement.InnerText = this.tspz;
            input.AppendChild(tspzElement);
            // The four seller elements take nsrsbh, nsrmc, qydzdh and qykhhzh from the
            // registration record, in that order.
            XmlElement xhdwsbhElement = xmlDoc.CreateElement("xhdwsbh");
            xhdwsbhElement.InnerText = regSkpxx.nsrsbh;
            input.AppendChild(xhdwsbhElement);
            XmlElement xhdwmcElement = xmlDoc.CreateElement("xhdwmc");
            xhdwmcElement.InnerText = regSkpxx.nsrmc;
            input.AppendChild(xhdwmcElement);
            XmlElement xhdwdzElement = xmlDoc.CreateElement("xhdwdzdh");
            xhdwdzElement.InnerText = regSkpxx.qydzdh;
            input.AppendChild(xhdwdzElement);
            XmlElement xhdwyhzhElement = xmlDoc.CreateElement("xhdwyhzh");
            xhdwyhzhElement.InnerText = regSkpxx.qykhhzh;
            input.AppendChild(xhdwyhzhElement);
            XmlElement ghdwsbhElement = xmlDoc.CreateElement("ghdwsbh");
            ghdwsbhElement.InnerText = this._ghdwsbh;
            input.AppendChild(ghdwsbhElement);
            XmlElement ghdwmcElement = xmlDoc.CreateElement("ghdwmc");
            ghdwmcElement.InnerText = this._ghdwmc;//此处得到发票抬头
            input.AppendChild(ghdwmcElement);
            XmlElement ghdwdzElement = xmlDoc.CreateElement("ghdwdzdh");
            ghdwdzElement.InnerText = this._ghdwdzdh;
            input.AppendChild(ghdwdzElement);
            XmlElement ghdwyhzhElement = xmlDoc.CreateElement("ghdwyhzh");
            ghdwyhzhElement.InnerText = this._ghdwyhzh;
            input.AppendChild(ghdwyhzhElement);
            XmlElement bmbbbhElement = xmlDoc.CreateElement("bmbbbh");
            // The code-table version always comes from FpKjConst.bmbbbh; bmbbbh is not
            // used here.
            bmbbbhElement.InnerText = FpKjConst.bmbbbh;
            input.AppendChild(bmbbbhElement);
            XmlElement hsslbsElement = xmlDoc.CreateElement("hsslbs");
            hsslbsElement.InnerText = this.hsslbs;
            input.AppendChild(hsslbsElement);
            // Eight or fewer lines go under fyxm and more than eight under qdxm; the same
            // threshold sets qdbz further down. With 9 lines the container is qdxm with count "9".
            // An empty list gives fyxm with count "0", no groups and totals of "0.00".
            XmlElement fyxmElement = xmlDoc.CreateElement(mx.Count <= 8? "fyxm": "qdxm");
            fyxmElement.SetAttribute("count", mx.Count.ToString());
            input.AppendChild(fyxmElement);
            // i numbers the groups from 1 through the xh attribute; it is incremented before each
            // group is built.
            int i = 0;
            // Every element must be an T_Fpkj007_mx, because the loop casts each one and
            // throws InvalidCastException otherwise.
            foreach (T_Fpkj007_mx mx_i in mx)
            {
                i++;
                XmlElement groupElement = xmlDoc.CreateElement("group");
                groupElement.SetAttribute("xh", i.ToString());
                fyxmElement.AppendChild(groupElement);
                XmlElement fphxzElement = xmlDoc.CreateElement("fphxz");
                fphxzElement.InnerText = mx_i.fphxz.ToString();
                groupElement.AppendChild(fphxzElement);
                XmlElement spmcElement = xmlDoc.CreateElement("spmc");
                spmcElement.InnerText = mx_i.spmc;
                groupElement.AppendChild(spmcElement);
                XmlElement spsmElement = xmlDoc.CreateElement("spsm");
                spsmElement.InnerText = mx_i.spsm;
                groupElement.AppendChild(spsmElement);
                XmlElement ggxhElement = xmlDoc.CreateElement("ggxh");

                ggxhElement.InnerText = mx_i.ggxh;
                groupElement.AppendChild(ggxhElement);
                XmlElement dwElement = xmlDoc.CreateElement("dw");
                dwElement.InnerText = mx_i.dw;
                groupElement.AppendChild(dwElement);
                XmlElement spslElement = xmlDoc.CreateElement("spsl");
                spslElement.InnerText = mx_i.spsl;
                groupElement.AppendChild(spslElement);
                XmlElement djElement = xmlDoc.CreateElement("dj");
                djElement.InnerText = mx_i.dj;
                groupElement.AppendChild(djElement);
                XmlElement jeElement = xmlDoc.CreateElement("je");
                jeElement.InnerText = mx_i.je;
                groupElement.AppendChild(jeElement);
                XmlElement kcjeElement = xmlDoc.CreateElement("kcje");
                kcjeElement.InnerText = mx_i.kcje;
                groupElement.AppendChild(kcjeElement);
                XmlElement slElement = xmlDoc.CreateElement("sl");
                slElement.InnerText = mx_i.sl;
                groupElement.AppendChild(slElement);
                XmlElement seElement = xmlDoc.CreateElement("se");
                seElement.InnerText = mx_i.se;
                groupElement.AppendChild(seElement);
                XmlElement hsbzElement = xmlDoc.CreateElement("hsbz");
                // The same hsbz value also picks the branch used for the totals below.
                hsbzElement.InnerText = mx_i.hsbz.ToString();
                groupElement.AppendChild(hsbzElement);
                XmlElement spbmElement = xmlDoc.CreateElement("spbm");
                spbmElement.InnerText = mx_i.spbm;
                groupElement.AppendChild(spbmElement);
                XmlElement zxbmElement = xmlDoc.CreateElement("zxbm");
                zxbmElement.InnerText = mx_i.zxbm;
                groupElement.AppendChild(zxbmElement);
                XmlElement yhzcbsElement = xmlDoc.CreateElement("yhzcbs");
                yhzcbsElement.InnerText = mx_i.yhzcbs;
                groupElement.AppendChild(yhzcbsElement);
                XmlElement slbsElement = xmlDoc.CreateElement("slbs");
                slbsElement.InnerText = mx_i.slbs;
                groupElement.AppendChild(slbsElement);
                XmlElement zzstsglElement = xmlDoc.CreateElement("zzstsgl");
                zzstsglElement.InnerText = mx_i.zzstsgl;
                groupElement.AppendChild(zzstsglElement);


                // hsbz 0 means je already excludes tax, so it is added unchanged; for example, je
                // "100" adds 100. Any other hsbz value, not only 1, takes the else branch.
                if (mx_i.hsbz == 0) //不含税
                {
                    hje += Convert.ToDouble(mx_i.je);
                    hse += Convert.ToDouble(mx_i.se);
                }
                else
                {
                    // For a tax-included line, the amount is divided by 1 + rate and rounded to
                    // two decimals per line before summing. For example, "113" at "0.13" adds
                    // 100.00, and a rate of "0" adds the amount unchanged. se is still
                    // taken as given, never recomputed from the rate.
                    hje += Convert.ToDouble((Convert.ToDouble(mx_i.je) / (1 + Convert.ToDouble(mx_i.sl))).ToString("f2"));
                    hse += Convert.ToDouble(mx_i.se);
                }

            }
            // Elements are appended in message order, so zhsl lands after the line container and
            // before the totals.
            XmlElement zhslElement = xmlDoc.CreateElement("zhsl");
            zhslElement.InnerText = this._zhsl;
            input.AppendChild(zhslElement);


            XmlElement hjjeElement = xmlDoc.CreateElement("hjje");
            hjjeElement.InnerText = Convert.ToDouble(hje).ToString("f2");
            input.AppendChild(hjjeElement);
            XmlElement hjseElement = xmlDoc.CreateElement("hjse");
            hjseElement.InnerText = Convert.ToDouble(hse).ToString("f2");
            input.AppendChild(hjseElement);
            // The same strings are stored back, so the object holds the totals that were sent.
            _hjje = Convert.ToDouble(hje).ToString("f2");
            _hjse = (Convert.ToDouble(hse)).ToString("f2");
            // jshj rounds the unrounded sum, so it can differ by 0.01 from hjje plus hjse as
            // written. For example, hje 100.004 and hse 13.004 give "100.00" and "13.00", but jshj
            // "113.01".
            _jshj = (hje + hse).ToString("f2");

            XmlElement jshjElement = xmlDoc.CreateElement("jshj");
            jshjElement.InnerText = Convert.ToDouble(hse + hje).ToString("f2");
            input.AppendChild(jshjElement);
            XmlElement bzElement = xmlDoc.CreateElement("bz");
            bzElement.InnerText = this._bz;
            input.AppendChild(bzElement);
            XmlElement skrElement = xmlDoc.CreateElement("skr");
            skrElement.InnerText = this._skr;
            input.AppendChild(skrElement);
            XmlElement fhrElement = xmlDoc.CreateElement("fhr");
            fhrElement.InnerText = this._fhr;
            input.AppendChild(fhrElement);
            XmlElement kprElement = xmlDoc.CreateElement("kpr");
            kprElement.InnerText = this._kpr;
            input.AppendChild(kprElement);
            XmlElement jmbbhElement = xmlDoc.CreateElement("jmbbh");
            jmbbhElement.InnerText = _jmbbh;
            input.AppendChild(jmbbhElement);
            XmlElement zyspmcElement = xmlDoc.CreateElement("zyspmc");
            zyspmcElement.InnerText = this._zyspmc;
            input.AppendChild(zyspmcElement);
            XmlElement spsmElement2 = xmlDoc.CreateElement("spsm");
            spsmElement2.InnerText = this._spsm;
            input.AppendChild(spsmElement2);
            XmlElement qdbzElement = xmlDoc.CreateElement("qdbz");
            // This ignores the qdbz property and follows the same count test that chose fyxm or
            // qdxm: 8 lines give "0", 9 give "1".
            qdbzElement.InnerText = mx.Count <= 8 ? "0" : "1";
            input.AppendChild(qdbzElement);
            XmlElement ssyfElement = xmlDoc.CreateElement("ssyf");
            ssyfElement.InnerText = this._ssyf;
            input.AppendChild(ssyfElement);
            XmlElement kpjhElement = xmlDoc.CreateElement("kpjh");
            kpjhElement.InnerText = this.kpjh;
            input.AppendChild(kpjhElement);
            // tzdbh is always sent as an empty element.
            XmlElement tzdbhElement = xmlDoc.CreateElement("tzdbh");
            tzdbhElement.InnerText = "";
            input.AppendChild(tzdbhElement);
            XmlElement yfpdmElement = xmlDoc.CreateElement("yfpdm");
            yfpdmElement.InnerText = this._yfpdm;
            input.AppendChild(yfpdmElement);
            XmlElement yfphmElement = xmlDoc.CreateElement("yfphm");
            yfphmElement.InnerText = this._yfphm;
            input.AppendChild(yfphmElement);
            XmlElement qmcsElement = xmlDoc.CreateElement("qmcs");
            qmcsElement.InnerText = this.qmcs;
            input.AppendChild(qmcsElement);
            // The returned text includes the XML declaration as its first part.
            return xmlDoc.OuterXml;
        }

        /// <summary>
        /// 生成开票软件导入XML
        /// </summary>
        /// <param name="mx"></param>
        /// <returns></returns>
        public XmlDocument EncodKprjXML(List<Ifpkj_mx> mx)
        {
            // Builds the import document for the invoicing client, holding one invoice (Zsl is
            // "1"). Unlike EncodeSkpKpXml, it computes no totals, sends no per-line tax amount and
            // leaves the Total* properties untouched. Amount, sl and kcje are
            // copied as text.
            XmlDocument xmlDoc = new XmlDocument();
            // The method returns the XmlDocument itself, so the caller decides how to save it and
            // in which encoding.
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "GBK", null);
            xmlDoc.AppendChild(xmldecl);
            XmlElement kpElement = xmlDoc.CreateElement("Kp");
            xmlDoc.AppendChild(kpElement);
            // The version text is fixed at "2.0", whatever the object holds.
            XmlElement versionElement = xmlDoc.CreateElement("Version");
            versionElement.InnerText = "2.0";
            kpElement.AppendChild(versionElement);
            XmlElement fpxxElement = xmlDoc.CreateElement("Fpxx");
            kpElement.AppendChild(fpxxElement);
            XmlElement zslElement = xmlDoc.CreateElement("Zsl");
            zslElement.InnerText = "1";
            fpxxElement.AppendChild(zslElement);
            XmlElement fpsjElement = xmlDoc.CreateElement("Fpsj");
            fpxxElement.AppendChild(fpsjElement);
            XmlElement fpElement = xmlDoc.CreateElement("Fp");
            fpsjElement.AppendChild(fpElement);
            // Djh takes RequestId, which the constructor does not set, so it stays null unless the
            // caller assigns it.
            XmlElement djhElement = xmlDoc.CreateElement("Djh");
            djhElement.InnerText = RequestId;
            fpElement.AppendChild(djhElement);
            XmlElement gfmcElement = xmlDoc.CreateElement("Gfmc");
            gfmcElement.InnerText = this._ghdwmc;
            fpElement.AppendChild(gfmcElement);
            XmlElement gfshElement = xmlDoc.CreateElement("Gfsh");
            gfshElement.InnerText = this._ghdwsbh;
            fpElement.AppendChild(gfshElement);
            XmlElement gfyhzhElement = xmlDoc.CreateElement("Gfyhzh");
            gfyhzhElement.InnerText = this._ghdwyhzh;
            fpElement.AppendChild(gfyhzhElement);
            // Gfdzdh reads the property and the other buyer elements read backing fields; the
            // values are the same.
            XmlElement gfdzdhElement = xmlDoc.CreateElement("Gfdzdh");
            gfdzdhElement.InnerText = this.ghdwdzdh;
            fpElement.AppendChild(gfdzdhElement);
            XmlElement bzElement = xmlDoc.CreateElement("Bz");
            bzElement.InnerText = this._bz;
            fpElement.AppendChild(bzElement);
            XmlElement fhrElement = xmlDoc.CreateElement("Fhr");
            fhrElement.InnerText = this._fhr;
            fpElement.AppendChild(fhrElement);
            XmlElement skrElement = xmlDoc.CreateElement("Skr");
            skrElement.InnerText = this._skr;
            fpElement.AppendChild(skrElement);
            XmlElement spbmbbhElement = xmlDoc.CreateElement("Spbmbbh");
            // The code-table version comes from FpKjConst.bmbbbh here as well; the bmbbbh property
            // is not read.
            spbmbbhElement.InnerText = FpKjConst.bmbbbh;
            fpElement.AppendChild(spbmbbhElement);
            XmlElement hsbzElement = xmlDoc.CreateElement("Hsbz");
            // Always "0" here, whatever hsslbs or the per-line flags hold.
            hsbzElement.InnerText = "0";
            fpElement.AppendChild(hsbzElement);
            XmlElement sgbzElement = xmlDoc.CreateElement("Sgbz");
            // Takes tspz, which defaults to "00" in the constructor.
            sgbzElement.InnerText = this._tspz;
            fpElement.AppendChild(sgbzElement);
            XmlElement spxxElement = xmlDoc.CreateElement("Spxx");
            fpElement.AppendChild(spxxElement);
            // xh numbers the Sph entries from 1 and is incremented after each number is written.
            int xh = 1;
            // Same precondition as EncodeSkpKpXml: every element must be an T_Fpkj007_mx, or
            // the cast throws InvalidCastException.
            foreach (T_Fpkj007_mx mx_i in mx)
            {
                XmlElement sphElement = xmlDoc.CreateElement("Sph");
                spxxElement.AppendChild(sphElement);
                XmlElement xhElement = xmlDoc.CreateElement("Xh");
                xhElement.InnerText = xh.ToString();
                sphElement.AppendChild(xhElement);
                xh++;
                XmlElement spmcElement = xmlDoc.CreateElement("Spmc");
                spmcElement.InnerText = mx_i.spmc;
                sphElement.AppendChild(spmcElement);
                XmlElement ggxhElement = xmlDoc.CreateElement("Ggxh");
                ggxhElement.InnerText = mx_i.ggxh;
                sphElement.AppendChild(ggxhElement);
                XmlElement jldwElement = xmlDoc.CreateElement("Jldw");
                jldwElement.InnerText = mx_i.dw;
                sphElement.AppendChild(jldwElement);
                XmlElement spbmElement = xmlDoc.CreateElement("Spbm");
                spbmElement.InnerText = mx_i.spbm;
                sphElement.AppendChild(spbmElement);
                // Several names change on the way: zxbm goes to Qyspbm, yhzcbs to Syyhzcbz, slbs
                // to Lslbz, zzstsgl to Yhzcsm and dw to Jldw above.
                XmlElement qyspbmElement = xmlDoc.CreateElement("Qyspbm");
                qyspbmElement.InnerText = mx_i.zxbm;
                sphElement.AppendChild(qyspbmElement);
                XmlElement syyhzcbzElement = xmlDoc.CreateElement("Syyhzcbz");
                syyhzcbzElement.InnerText = mx_i.yhzcbs;
                sphElement.AppendChild(syyhzcbzElement);
                XmlElement lslbzElement = xmlDoc.CreateElement("Lslbz");
                lslbzElement.InnerText = mx_i.slbs;
                sphElement.AppendChild(lslbzElement);
                XmlElement yhzcsmElement = xmlDoc.CreateElement("Yhzcsm");
                yhzcsmElement.InnerText = mx_i.zzstsgl;
                sphElement.AppendChild(yhzcsmElement);
                // Sl here takes the quantity spsl, while the rate sl goes to Slv below; swapping
                // them would send the rate as the quantity.
                XmlElement slElement = xmlDoc.CreateElement("Sl");
                slElement.InnerText = mx_i.spsl;
                sphElement.AppendChild(slElement);
                XmlElement djElement = xmlDoc.CreateElement("Dj");
                djElement.InnerText = mx_i.dj;
                sphElement.AppendChild(djElement);
                XmlElement jeElement = xmlDoc.CreateElement("Je");
                jeElement.InnerText = mx_i.je;
                sphElement.AppendChild(jeElement);
                XmlElement slvElement = xmlDoc.CreateElement("Slv");
                slvElement.InnerText = mx_i.sl;
                sphElement.AppendChild(slvElement);
                // kcje goes into Kce unchanged; this builder does no arithmetic on any line value.
                XmlElement kceElement = xmlDoc.CreateElement("Kce");
                kceElement.InnerText = mx_i.kcje;
                sphElement.AppendChild(kceElement);
            }
            return xmlDoc;
        }
    }
}
