/*
 * Holds one fplxdm "004" invoice request and turns it, with a list of line items, into XML.
 * SetKprqsj fills Id and kprqsj from the invoice code, number, date and time strings.
 * EncodeSkpKpXml builds a message from credentials and seller data in a T_RegSkpxx, totals the
 * lines and writes those totals back onto the object. EncodeSkpServerKpXml builds a similar
 * message keyed by a terminal id, taking seller data from this object's own fields. EncodKprjXML
 * builds an import document without computing totals. Both encoders reset qdbz from the line count
 * and copy it onto every line, and all three methods cast each list element to T_Fpkj004_mx.
 */
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    /// <summary>
    /// 增值税电子普通发票
    /// 増値税電子普通發票
    /// </summary>
    [Serializable()]
    public class T_Fpkj004 : Ifpkj
    {
        /// <summary>
        /// 请求ID
        /// 请求ID
        /// </summary>
        public string RequestId { get; set; }

        /// <summary>
        /// 纳税人识别号
        /// 纳税人识别号
        /// </summary>
        public string nsrsbh { get; set; }

        /// <summary>
        /// 请求时间
        /// 请求时间
        /// </summary>
        public DateTime RequestTime { get; set; }

        /// <summary>
        /// 请求响应说明
        /// 请求响应説明
        /// </summary>
        public string returnmsg { get; set; }

        /// <summary>
        /// 请求返回码
        /// 请求返回码
        /// </summary>
        public string returncode { get; set; }

        /// <summary>
        /// 开票类型 0 蓝票 1红票
        /// </summary>
        public string kplx { get; set; }

        /// <summary>
        /// 机器编号
        /// </summary>
        public string jqbh { get; set; }

        /// <summary>
        /// 征税方式
        /// </summary>
        public string zsfs { get; set; }

        /// <summary>
        /// 扣除额
        /// </summary>
        public string kce { get; set; }

        /// <summary>
        /// 开票终端标识
        /// </summary>
        public string kpzdbs { get; set; }

        /// <summary>
        /// 返回特殊字段
        /// </summary>
        public string kzzz1 { get; set; }

        /// <summary>
        /// 返回特殊字段
        /// </summary>
        public string kzzz2 { get; set; }

        /// <summary>
        /// These defaults make a new request a blue invoice (kplx "0") that is not
        /// tax-included. Issuer starts as "" rather than null. The two timestamps come from
        /// separate DateTime.Now reads, so they can differ slightly.
        /// </summary>
        public T_Fpkj004()
		{
            VersionCode = DateTime.Now;
            RequestTime = DateTime.Now;
            hsslbs = "0";
            tspz = "00";
            kpjh = "0";
            kplx = "0";
            zsfs = "0";
            qdbz = "0";
            kpr = "";
            // fplxdm "004" is written as the fplxdm element by both encoders. tspz "00" is also
            // written by both. hsslbs and kpjh appear only in the device message, and zsfs appears
            // only in the server message.
            fplxdm = "004";
            // This default is written as the last element, qmcs, of the device message only. The
            // server message and the import file never read it.
            qmcs = "0000004282000000";
		}

		#region Model

        bool _sftb;
		public bool sftb
		{
			set{ _sftb=value;}
			get{return _sftb;}
		}

		DateTime _tbsj;
		public DateTime tbsj
		{
			set{ _tbsj=value;}
			get{return _tbsj;}
		}

		DateTime _versioncode;
		/// <summary>
		/// Newtonsoft.Json reads and writes VersionCode through ChinaTimeStampDateTimeConverter
		/// instead of its default date handling. The constructor sets it to the creation time.
		/// </summary>
		[JsonConverter(typeof(ChinaTimeStampDateTimeConverter))]
		public DateTime VersionCode
		{
			set{ _versioncode=value;}
			get{return _versioncode;}
		}

		string _id;
        /// <summary>
        /// SetKprqsj fills Id when both fpdm and fphm are non-empty. For example, fpdm "044001" and
        /// fphm "00012345" give "044001_00012345".
        /// </summary>
        public string Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		int _yylxdm;
		public int yylxdm
		{
			set{ _yylxdm=value;}
			get{return _yylxdm;}
		}

		/// <summary>
		/// The two encoders read the backing field _fplxdm directly. A value assigned through this
		/// property therefore reaches both messages.
		/// </summary>
		string _fplxdm;
		public string fplxdm
		{
			set{ _fplxdm=value;}
			get{return _fplxdm;}
		}

		string _fpdm;
		public string fpdm
		{
			set{ _fpdm=value;}
			get{return _fpdm;}
		}

		string _fphm;
		public string fphm
		{
			set{ _fphm=value;}
			get{return _fphm;}
		}

		string _fpzt;
		public string fpzt
		{
			set{ _fpzt=value;}
			get{return _fpzt;}
		}

		int _scbz;
        public int scbz
		{
			set{ _scbz=value;}
			get{return _scbz;}
		}

		string _kprq;
		public string kprq
		{
			set{ _kprq=value;}
			get{return _kprq;}
		}

		string _kpsj;
		public string kpsj
		{
			set{ _kpsj=value;}
			get{return _kpsj;}
		}

		DateTime _kprqsj;
		/// <summary>
		/// Stays default(DateTime) until SetKprqsj has parsed a non-empty kprq and kpsj. Setting
		/// kprq or kpsj later does not update it.
		/// </summary>
		public DateTime kprqsj
		{
			set{ _kprqsj=value;}
			get{return _kprqsj;}
		}

		string _tspz;
		public string tspz
		{
			set{ _tspz=value;}
			get{return _tspz;}
		}

		string _skpbh;
		public string skpbh
		{
			set{ _skpbh=value;}
			get{return _skpbh;}
		}

		string _skm;
		public string skm
		{
			set{ _skm=value;}
			get{return _skm;}
		}

		int _ewmlen;
        public int ewmLen
		{
			set{ _ewmlen=value;}
			get{return _ewmlen;}
		}

		string _jym;
		public string jym
		{
			set{ _jym=value;}
			get{return _jym;}
		}

		string _xhdwsbh;
		public string xhdwsbh
		{
			set{ _xhdwsbh=value;}
			get{return _xhdwsbh;}
		}

		string _xhdwmc;
		public string xhdwmc
		{
			set{ _xhdwmc=value;}
			get{return _xhdwmc;}
		}

		string _xhdwdzdh;
		public string xhdwdzdh
		{
			set{ _xhdwdzdh=value;}
			get{return _xhdwdzdh;}
		}

		string _xhdwyhzh;
		public string xhdwyhzh
		{
			set{ _xhdwyhzh=value;}
			get{return _xhdwyhzh;}
		}

		/// <summary>
		/// The buyer fields are copied verbatim into all three outputs. In the import file they
		/// become Gfsh, Gfmc, Gfdzdh and Gfyhzh.
		/// </summary>
		string _ghdwsbh;
		public string ghdwsbh
		{
            set { _ghdwsbh = value; }
			get{return _ghdwsbh;}
		}

		string _ghdwmc;
		public string ghdwmc
		{
            set { _ghdwmc = value; }
			get{return _ghdwmc;}
		}

		string _ghdwdzdh;
		public string ghdwdzdh
		{
            set { _ghdwdzdh = value; }
			get{return _ghdwdzdh;}
		}

		string _ghdwyhzh;
		public string ghdwyhzh
		{
            set { _ghdwyhzh = value; }
			get{return _ghdwyhzh;}
		}

		string _bmbbbh;
		public string bmbbbh
		{
			set{ _bmbbbh=value;}
			get{return _bmbbbh;}
		}

		/// <summary>
		/// Written only into the device message. EncodKprjXML always sends Hsbz "0" and does not
		/// read this field.
		/// </summary>
		string _hsslbs;
		public string hsslbs
		{
			set{ _hsslbs=value;}
			get{return _hsslbs;}
		}

		string _zhsl;
		public string zhsl
		{
			set{ _zhsl=value;}
			get{return _zhsl;}
		}

		string _hjje;
		/// <summary>
		/// EncodeSkpKpXml overwrites hjje, hjse and jshj with two-decimal strings.
		/// EncodeSkpServerKpXml computes its own totals but leaves these three unchanged.
		/// </summary>
		public string hjje
		{
			set{ _hjje=value;}
			get{return _hjje;}
		}

		string _hjse;
		public string hjse
		{
			set{ _hjse=value;}
			get{return _hjse;}
		}

		string _jshj;
		public string jshj
		{
			set{ _jshj=value;}
			get{return _jshj;}
		}

		string _bz;
		public string bz
		{
			set{ _bz=value;}
			get{return _bz;}
		}

		string _skr;
		public string skr
		{
			set{ _skr=value;}
			get{return _skr;}
		}

		string _fhr;
		public string fhr
		{
			set{ _fhr=value;}
			get{return _fhr;}
		}

		string _kpr;
		public string kpr
		{
			set{ _kpr=value;}
			get{return _kpr;}
		}

		string _jmbbh;
		public string jmbbh
		{
            set { _jmbbh = value; }
			get{return _jmbbh;}
		}

		string _zyspmc;
		public string zyspmc
		{
            set { _zyspmc = value; }
			get{return _zyspmc;}
		}

		string _spsm;
		public string spsm
		{
            set { _spsm = value; }
			get{return _spsm;}
		}

		string _qdbz;
		/// <summary>
		/// Both encoders replace this value from the line count before writing it, so anything a
		/// caller sets here beforehand is lost. For example, 8 lines give "0" and 9 lines give "1".
		/// </summary>
		public string qdbz
		{
			set{ _qdbz=value;}
			get{return _qdbz;}
		}

		string _ssyf;
		public string ssyf
		{
			set{ _ssyf=value;}
			get{return _ssyf;}
		}

        string _kpjh;
        /// <summary>
        /// The constructor default "0" is written only by the device message.
        /// </summary>
        public string kpjh
        {
			set{ _kpjh=value;}
			get{return _kpjh;}
		}

		string _tzdbh;
		/// <summary>
		/// tzdbh, yfpdm and yfphm are copied as they are into both the device and server messages.
		/// They do not appear in the import file.
		/// </summary>
		public string tzdbh
		{
			set{ _tzdbh=value;}
			get{return _tzdbh;}
		}

		string _yfpdm;
		public string yfpdm
		{
			set{ _yfpdm=value;}
			get{return _yfpdm;}
		}

		string _yfphm;
		public string yfphm
		{
			set{ _yfphm=value;}
			get{return _yfphm;}
		}

		DateTime _zfrq;
		public DateTime zfrq
		{
			set{ _zfrq=value;}
			get{return _zfrq;}
		}

		string _zfr;
		public string zfr
		{
			set{ _zfr=value;}
			get{return _zfr;}
		}

		string _qmcs;
		public string qmcs
		{
			set{ _qmcs=value;}
			get{return _qmcs;}
		}

		string _qmz;
		public string qmz
		{
			set{ _qmz=value;}
			get{return _qmz;}
		}

		string _ykfsje;
		public string ykfsje
		{
			set{ _ykfsje=value;}
			get{return _ykfsje;}
		}
		#endregion Model

        /// <summary>
        /// 设置开票日期
        /// </summary>
        public void SetKprqsj()
        {
            // Id is only assigned when both parts are present. Otherwise any earlier Id is kept.
            if (!string.IsNullOrEmpty(fpdm) && !string.IsNullOrEmpty(fphm)) Id = fpdm + "_" + fphm;
            // kprq must be yyyyMMdd and kpsj must be HHmmss, so together they match the
            // 14-digit pattern. Any other form throws FormatException. If either part is missing,
            // kprqsj is left unchanged.
            if (!string.IsNullOrEmpty(kprq) && !string.IsNullOrEmpty(kpsj))
                kprqsj = DateTime.ParseExact(kprq + kpsj, "yyyyMMddHHmmss", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 凭税控开票XML
        /// 憑稅控開票XML
        /// </summary>
        /// <returns></returns>
        public string EncodeSkpKpXml(T_RegSkpxx regSkpxx, List<Ifpkj_mx> mx)
        {
            // These sums collect the net amount and the tax of each line. They are printed as
            // totals after the loop and stored back on the object.
            double amountSum = 0;
            double taxSum = 0;

            // More than 8 lines switch the flag to "1". The same test below chooses the item
            // container's element name, so the two always agree.
            this.qdbz = (mx.Count <= 8 ? "0" : "1");

            //创立XML文档的根元素
            XmlDocument doc = new XmlDocument();
            // The declaration only names gbk. OuterXml returns a .NET string, so this method does
            // not produce any GBK-encoded bytes itself.
            XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "gbk", null);
            doc.AppendChild(declaration);


            XmlElement business = doc.CreateElement("business");
            business.SetAttribute("comment", "发票开具");
            // The root's id attribute is the fixed text "FPKJ". The server message uses "10008" in
            // the same place.
            business.SetAttribute("id", "FPKJ");
            doc.AppendChild(business);

            //Body
            XmlElement body = doc.CreateElement("body");
            // The yylxdm attribute is fixed at "1" and does not read the yylxdm property.
            body.SetAttribute("yylxdm", "1");//应用类型代码
            business.AppendChild(body);

            //input
            XmlElement input = doc.CreateElement("input");
            // In this message every invoice field sits under body/input. The server message
            // appends its fields directly to body.
            body.AppendChild(input);

            XmlElement skpbh = doc.CreateElement("skpbh");
            // The first three children come straight from regSkpxx. A null regSkpxx throws
            // NullReferenceException here, before any line is read.
            skpbh.InnerText = regSkpxx.skpbh;
            input.AppendChild(skpbh);

            XmlElement skpkl = doc.CreateElement("skpkl");
            skpkl.InnerText = regSkpxx.skpkl;
            input.AppendChild(skpkl);

            XmlElement keypwd = doc.CreateElement("keypwd");
            keypwd.InnerText = regSkpxx.keypwd;
            input.AppendChild(keypwd);

            XmlElement fplxdm = doc.CreateElement("fplxdm");
            fplxdm.InnerText = this._fplxdm;
            input.AppendChild(fplxdm);

            XmlElement kplx = doc.CreateElement("kplx");
            kplx.InnerText = this.kplx;
            input.AppendChild(kplx);

            XmlElement tspz = doc.CreateElement("tspz");
            tspz.InnerText = this._tspz;
            input.AppendChild(tspz);

            XmlElement xhdwsbh = doc.CreateElement("xhdwsbh");//销货单位税号
            // Seller tax number, name, address/phone and bank account come from regSkpxx as
            // nsrsbh, nsrmc, qydzdh and qykhhzh. The object's own xhdw properties are not read in
            // this message.
            xhdwsbh.InnerText = regSkpxx.nsrsbh;
            input.AppendChild(xhdwsbh);

            XmlElement xhdwmc = doc.CreateElement("xhdwmc");//销货单位名称
            xhdwmc.InnerText = regSkpxx.nsrmc;
            input.AppendChild(xhdwmc);

            XmlElement xhdwdzdh = doc.CreateElement("xhdwdzdh");
            xhdwdzdh.InnerText = regSkpxx.qydzdh;
            input.AppendChild(xhdwdzdh);

            XmlElement xhdwyhzh = doc.CreateElement("xhdwyhzh");
            xhdwyhzh.InnerText = regSkpxx.qykhhzh;
            input.AppendChild(xhdwyhzh);

            XmlElement ghdwsbh = doc.CreateElement("ghdwsbh");//购货单位税号
            ghdwsbh.InnerText = this._ghdwsbh;
            input.AppendChild(ghdwsbh);

            XmlElement ghdwmc = doc.CreateElement("ghdwmc");//购货单位名称
            ghdwmc.InnerText = this._ghdwmc;
            input.AppendChild(ghdwmc);

            XmlElement ghdwdzdh = doc.CreateElement("ghdwdzdh");
            ghdwdzdh.InnerText = this._ghdwdzdh;
            input.AppendChild(ghdwdzdh);

            XmlElement ghdwyhzh = doc.CreateElement("ghdwyhzh");
            ghdwyhzh.InnerText = this._ghdwyhzh;
            input.AppendChild(ghdwyhzh);

            XmlElement bmbbbh = doc.CreateElement("bmbbbh");
            // The code-table version comes from FpKjConst.bmbbbh, not from the bmbbbh
            // property.
            bmbbbh.InnerText = FpKjConst.bmbbbh;
            input.AppendChild(bmbbbh);

            XmlElement hsslbs = doc.CreateElement("hsslbs");
            hsslbs.InnerText = this._hsslbs;
            input.AppendChild(hsslbs);

            #region 商品

            // For example, 3 lines give <fyxm count="3"> and 12 lines give <qdxm count="12">. An
            // empty list gives <fyxm count="0">, qdbz "0" and totals of 0.00.
            XmlElement qd = doc.CreateElement((mx.Count <= 8 ? "fyxm" : "qdxm"));
            qd.SetAttribute("count", mx.Count.ToString());
            input.AppendChild(qd);

            // Group numbers run 1, 2, 3 and so on, in list order, and become each group's xh
            // attribute.
            int loi = 1;
            // Every element of mx must be an T_Fpkj004_mx. The foreach cast throws
            // InvalidCastException for any other Ifpkj_mx.
            foreach (T_Fpkj004_mx mr in mx)
            {
                // Each line record is changed in place so that its qdbz matches the invoice-level
                // flag.
                mr.qdbz = this.qdbz;

                XmlElement group = doc.CreateElement("group");
                group.SetAttribute("xh", loi.ToString());
                qd.AppendChild(group);
                loi++;

                XmlElement fphxz = doc.CreateElement("fphxz");
                fphxz.InnerText = mr.fphxz.ToString();
                group.AppendChild(fphxz);

                XmlElement spmc = doc.CreateElement("spmc");
                spmc.InnerText = mr.spmc;
                group.AppendChild(spmc);

                XmlElement spsm = doc.CreateElement("spsm");
                spsm.InnerText = mr.spsm;
                group.AppendChild(spsm);

                XmlElement ggxh = doc.CreateElement("ggxh");
                ggxh.InnerText = mr.ggxh;
                group.AppendChild(ggxh);

                XmlElement dw = doc.CreateElement("dw");
                dw.InnerText = mr.dw;
                group.AppendChild(dw);

                XmlElement spsl = doc.CreateElement("spsl");
                spsl.InnerText = mr.spsl;
                group.AppendChild(spsl);

                XmlElement dj = doc.CreateElement("dj");
                // dj, spsl and kcje go out exactly as stored. je, sl and se below are parsed and
                // printed again.
                dj.InnerText = mr.dj;
                group.AppendChild(dj);

                XmlElement je = doc.CreateElement("je");
                je.InnerText = Convert.ToDouble(mr.je).ToString();
                group.AppendChild(je);

                XmlElement kcje = doc.CreateElement("kcje");
                kcje.InnerText = mr.kcje;
                group.AppendChild(kcje);

                XmlElement sl = doc.CreateElement("sl");
                sl.InnerText = Convert.ToDouble(mr.sl).ToString();
                group.AppendChild(sl);

                XmlElement se = doc.CreateElement("se");
                se.InnerText = Convert.ToDouble(mr.se).ToString();
                group.AppendChild(se);

                XmlElement hsbz = doc.CreateElement("hsbz");
                hsbz.InnerText = mr.hsbz.ToString();
                group.AppendChild(hsbz);

                XmlElement spbm = doc.CreateElement("spbm");
                spbm.InnerText = mr.spbm;
                group.AppendChild(spbm);

                XmlElement zxbm = doc.CreateElement("zxbm");
                zxbm.InnerText = mr.zxbm;
                group.AppendChild(zxbm);

                XmlElement yhzcbs = doc.CreateElement("yhzcbs");
                yhzcbs.InnerText = mr.yhzcbs;
                group.AppendChild(yhzcbs);

                XmlElement slbs = doc.CreateElement("slbs");
                slbs.InnerText = mr.slbs;
                group.AppendChild(slbs);

                XmlElement zzstsgl = doc.CreateElement("zzstsgl");
                zzstsgl.InnerText = mr.zzstsgl;
                group.AppendChild(zzstsgl);

                //计算
                if (mr.hsbz == 0)
                {
                    amountSum += Convert.ToDouble(mr.je);
                    taxSum += Convert.ToDouble(mr.se);
                }

                else
                {
                    amountSum += Convert.ToDouble((Convert.ToDouble(mr.je) / (1 + Convert.ToDouble(mr.sl))).ToString("f2"));
                    taxSum += Convert.ToDouble(mr.se);
                }
            }

            #endregion 商品

            // The total quantity is taken from zhsl as set by the caller. It is not
            // computed from the lines.
            XmlElement zhsl = doc.CreateElement("zhsl");
            zhsl.InnerText = this._zhsl;
            input.AppendChild(zhsl);

            XmlElement hjje = doc.CreateElement("hjje");
            // The "f2" format always prints two decimals. For example, a sum of 188.5 is written
            // as "188.50".
            hjje.InnerText = amountSum.ToString("f2");
            input.AppendChild(hjje);

            XmlElement hjse = doc.CreateElement("hjse");
            hjse.InnerText = taxSum.ToString("f2");
            // The totals are stored back on this object, so hjje, hjse and jshj
            // hold the figures of the last device message built. For example, 100.00 and 13.00
            // give jshj "113.00".
            this._hjje = amountSum.ToString("f2");
            this._hjse = taxSum.ToString("f2");
            this._jshj = (amountSum + taxSum).ToString("f2");
            input.AppendChild(hjse);

            XmlElement jshj = doc.CreateElement("jshj");
            jshj.InnerText = (amountSum + taxSum).ToString("f2");
            input.AppendChild(jshj);

            XmlElement bz = doc.CreateElement("bz");
            // The remaining invoice-level fields are copied from their backing fields without
            // checks. The constructor leaves kpr as "" and the others as null unless a caller sets
            // them.
            bz.InnerText = this._bz;
            input.AppendChild(bz);

            XmlElement skr = doc.CreateElement("skr");
            skr.InnerText = this._skr;
            input.AppendChild(skr);

            XmlElement fhr = doc.CreateElement("fhr");
            fhr.InnerText = this._fhr;
            input.AppendChild(fhr);

            XmlElement kpr = doc.CreateElement("kpr");
            kpr.InnerText = this._kpr;
            input.AppendChild(kpr);

            XmlElement jmbbh = doc.CreateElement("jmbbh");
            // jmbbh and zyspmc appear only in the device message.
            jmbbh.InnerText = this._jmbbh;
            input.AppendChild(jmbbh);

            XmlElement zyspmc = doc.CreateElement("zyspmc");
            zyspmc.InnerText = this._zyspmc;
            input.AppendChild(zyspmc);

            // This invoice-level spsm is separate from the per-line spsm in each group and is
            // filled from the spsm property. It needs its own local name because the loop
            // above already declares spsm in a nested scope.
            XmlElement qxspsm = doc.CreateElement("spsm");
            qxspsm.InnerText = this._spsm;
            input.AppendChild(qxspsm);

            XmlElement qdbz = doc.CreateElement("qdbz");
            // The _qdbz field already holds the flag computed from the line count at the top of
            // this method.
            qdbz.InnerText = this._qdbz;
            input.AppendChild(qdbz);

            XmlElement ssyf = doc.CreateElement("ssyf");
            ssyf.InnerText = this._ssyf;
            input.AppendChild(ssyf);

            XmlElement kpjh = doc.CreateElement("kpjh");
            kpjh.InnerText = this._kpjh;
            input.AppendChild(kpjh);

            XmlElement tzdbh = doc.CreateElement("tzdbh");
            tzdbh.InnerText = this._tzdbh;
            input.AppendChild(tzdbh);

            XmlElement yfpdm = doc.CreateElement("yfpdm");
            yfpdm.InnerText = this._yfpdm;
            input.AppendChild(yfpdm);

            XmlElement yfphm = doc.CreateElement("yfphm");
            yfphm.InnerText = this._yfphm;
            input.AppendChild(yfphm);

            XmlElement qmcs = doc.CreateElement("qmcs");
            // Unless a caller changes it, this is the constructor's default qmcs text.
            qmcs.InnerText = this._qmcs;
            input.AppendChild(qmcs);

            // The result is the whole document as a string, starting with the gbk declaration.
            return doc.OuterXml;
        }

        /// <summary>
        /// 服务器端开票XML
        /// 服务器端开票XML
        /// </summary>
        /// <returns></returns>
        public string EncodeSkpServerKpXml(string kpzdbs, string jqbh, List<Ifpkj_mx> mx)
        {
            double amountSum = 0;
            double taxSum = 0;

            // This uses the same more-than-8-lines rule as the device message, with the same
            // effect on the container element name and on each line's qdbz.
            this.qdbz = (mx.Count <= 8 ? "0" : "1");

            //创立XML文档的根元素
            XmlDocument doc = new XmlDocument();
            XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "gbk", null);
            doc.AppendChild(declaration);

            XmlElement business = doc.CreateElement("business");
            business.SetAttribute("comment", "发票开具");
            // The root id here is the fixed text "10008", in place of the device message's "FPKJ".
            business.SetAttribute("id", "10008");
            doc.AppendChild(business);

            //Body
            XmlElement body = doc.CreateElement("body");
            body.SetAttribute("yylxdm", "1");//应用类型代码
            business.AppendChild(body);

            //input
            XmlElement input = body;

            // Inside this method, kpzdbs refers to the parameter, which hides the property of the
            // same name. So the value sent is the argument, and the kpzdbs property is not read.
            XmlElement xkpzdbs = doc.CreateElement("kpzdbs");
            xkpzdbs.InnerText = kpzdbs;
            input.AppendChild(xkpzdbs);

            XmlElement fplxdm = doc.CreateElement("fplxdm");
            fplxdm.InnerText = this._fplxdm;
            input.AppendChild(fplxdm);

            XmlElement fpqqlsh = doc.CreateElement("fpqqlsh");
            // The request serial number is RequestId, and the seller tax number below is
            // nsrsbh.
            fpqqlsh.InnerText = RequestId;
            input.AppendChild(fpqqlsh);

            XmlElement kplx = doc.CreateElement("kplx");
            kplx.InnerText = this.kplx;
            input.AppendChild(kplx);

            XmlElement tspz = doc.CreateElement("tspz");
            tspz.InnerText = this._tspz;
            input.AppendChild(tspz);

            XmlElement xhdwsbh = doc.CreateElement("xhdwsbh");//销货单位税号
            xhdwsbh.InnerText = nsrsbh;
            input.AppendChild(xhdwsbh);

            XmlElement xhdwmc = doc.CreateElement("xhdwmc");//销货单位名称
            // _xhdwmc, _xhdwdzdh and _xhdwyhzh are the fields behind the xhdwmc,
            // xhdwdzdh and xhdwyhzh properties. Here they fill the seller
            // elements that the device message fills from regSkpxx.
            xhdwmc.InnerText = this._xhdwmc;
            input.AppendChild(xhdwmc);

            XmlElement xhdwdzdh = doc.CreateElement("xhdwdzdh");
            xhdwdzdh.InnerText = this._xhdwdzdh;
            input.AppendChild(xhdwdzdh);
            XmlElement xhdwyhzh = doc.CreateElement("xhdwyhzh");
            xhdwyhzh.InnerText = this._xhdwyhzh;
            input.AppendChild(xhdwyhzh);

            XmlElement ghdwsbh = doc.CreateElement("ghdwsbh");//购货单位税号
            ghdwsbh.InnerText = this._ghdwsbh;
            input.AppendChild(ghdwsbh);

            XmlElement ghdwmc = doc.CreateElement("ghdwmc");//购货单位名称
            ghdwmc.InnerText = this._ghdwmc;
            input.AppendChild(ghdwmc);
            XmlElement ghdwdzdh = doc.CreateElement("ghdwdzdh");
            ghdwdzdh.InnerText = this._ghdwdzdh;
            input.AppendChild(ghdwdzdh);
            XmlElement ghdwyhzh = doc.CreateElement("ghdwyhzh");
            ghdwyhzh.InnerText = this._ghdwyhzh;
            input.AppendChild(ghdwyhzh);

            XmlElement qdbz = doc.CreateElement("qdbz");
            // qdbz was set from the line count at the top of this method.
            qdbz.InnerText = this.qdbz;
            input.AppendChild(qdbz);

            XmlElement zsfs = doc.CreateElement("zsfs");
            // zsfs is read only by this message. The constructor default is "0".
            zsfs.InnerText = this.zsfs;
            input.AppendChild(zsfs);

            #region 商品

            XmlElement qd = doc.CreateElement((mx.Count <= 8 ? "fyxm" : "qdxm"));
            qd.SetAttribute("count", mx.Count.ToString());
            input.AppendChild(qd);

            int loi = 1;
            // As in the device message, every element of mx must be a T_Fpkj004_mx, or the cast
            // throws InvalidCastException.
            foreach (T_Fpkj004_mx mr in mx)
            {
                // Each line record's qdbz is overwritten to match the invoice-level flag.
                mr.qdbz = this.qdbz;

                XmlElement group = doc.CreateElement("group");
                group.SetAttribute("xh", loi.ToString());
                qd.AppendChild(group);
                loi++;

                XmlElement fphxz = doc.CreateElement("fphxz");
                fphxz.InnerText = mr.fphxz.ToString();
                group.AppendChild(fphxz);

                XmlElement spmc = doc.CreateElement("spmc");
                spmc.InnerText = mr.spmc;
                group.AppendChild(spmc);

                XmlElement spsm = doc.CreateElement("spsm");
                spsm.InnerText = mr.spsm;
                group.AppendChild(spsm);

                XmlElement ggxh = doc.CreateElement("ggxh");
                ggxh.InnerText = mr.ggxh;
                group.AppendChild(ggxh);

                XmlElement dw = doc.CreateElement("dw");
                dw.InnerText = mr.dw;
                group.AppendChild(dw);

                XmlElement spsl = doc.CreateElement("spsl");
                spsl.InnerText = mr.spsl;
                group.AppendChild(spsl);

                XmlElement dj = doc.CreateElement("dj");
                // Unlike the device message, dj is parsed and printed again here, so "5.00"
                // becomes "5" and non-numeric text throws FormatException.
                dj.InnerText = Convert.ToDouble(mr.dj).ToString();
                group.AppendChild(dj);

                XmlElement je = doc.CreateElement("je");
                je.InnerText = Convert.ToDouble(mr.je).ToString();
                group.AppendChild(je);

                XmlElement sl = doc.CreateElement("sl");
                sl.InnerText = Convert.ToDouble(mr.sl).ToString();
                group.AppendChild(sl);

                XmlElement se = doc.CreateElement("se");
                se.InnerText = Convert.ToDouble(mr.se).ToString();
                group.AppendChild(se);

                XmlElement hsbz = doc.CreateElement("hsbz");
                hsbz.InnerText = mr.hsbz.ToString();
                group.AppendChild(hsbz);

                XmlElement spbm = doc.CreateElement("spbm");
                spbm.InnerText = mr.spbm;
                group.AppendChild(spbm);

                XmlElement zxbm = doc.CreateElement("zxbm");
                zxbm.InnerText = mr.zxbm;
                group.AppendChild(zxbm);

                XmlElement yhzcbs = doc.CreateElement("yhzcbs");
                yhzcbs.InnerText = mr.yhzcbs;
                group.AppendChild(yhzcbs);

                // In this message the line's slbs value is written under the element name lslbs.
                XmlElement slbs = doc.CreateElement("lslbs");
                slbs.InnerText = mr.slbs;
                group.AppendChild(slbs);

                XmlElement zzstsgl = doc.CreateElement("zzstsgl");
                zzstsgl.InnerText = mr.zzstsgl;
                group.AppendChild(zzstsgl);

                // As in the device message, a tax-included line's amount is turned back into a net
                // amount before summing.
                amountSum = Convert.ToDouble(mr.hsbz == 0 ? mr.je : (Convert.ToDouble(mr.je) / (1 + Convert.ToDouble(mr.sl))).ToString("f2")) + amountSum;
                // Tax is summed exactly as each line gives it, whether or not the line is
                // tax-included.
                taxSum = Convert.ToDouble(mr.se) + taxSum;
            }

            #endregion 商品

            XmlElement hjje = doc.CreateElement("hjje");
            // The totals are printed with the default double format, not "f2". A sum of 100 is
            // written as "100", and 88.5 plus 11.5 gives jshj "100".
            hjje.InnerText = amountSum.ToString();
            input.AppendChild(hjje);

            XmlElement hjse = doc.CreateElement("hjse");
            hjse.InnerText = taxSum.ToString();
            input.AppendChild(hjse);

            XmlElement jshj = doc.CreateElement("jshj");
            jshj.InnerText = (amountSum + taxSum).ToString();
            input.AppendChild(jshj);

            XmlElement kce = doc.CreateElement("kce");
            // The deduction is sent once for the whole invoice from kce. This message
            // has no per-line kcje.
            kce.InnerText = this.kce;
            input.AppendChild(kce);

            XmlElement bz = doc.CreateElement("bz");
            bz.InnerText = this._bz;
            input.AppendChild(bz);

            XmlElement skr = doc.CreateElement("skr");
            skr.InnerText = this._skr;
            input.AppendChild(skr);

            XmlElement fhr = doc.CreateElement("fhr");
            fhr.InnerText = this._fhr;
            input.AppendChild(fhr);

            XmlElement kpr = doc.CreateElement("kpr");
            kpr.InnerText = this._kpr;
            input.AppendChild(kpr);

            XmlElement tzdbh = doc.CreateElement("tzdbh");
            tzdbh.InnerText = this._tzdbh;
            input.AppendChild(tzdbh);

            XmlElement yfpdm = doc.CreateElement("yfpdm");
            yfpdm.InnerText = this._yfpdm;
            input.AppendChild(yfpdm);

            XmlElement yfphm = doc.CreateElement("yfphm");
            yfphm.InnerText = this._yfphm;
            input.AppendChild(yfphm);

            // As in the device message, the result is a string with a gbk declaration, and the
            // object's hjje, hjse and jshj are left as they were.
            return doc.OuterXml;
        }

        /// <summary>
        /// 开票数据下载
        /// 開票數據下載
        /// </summary>
        /// <returns></returns>
        public XmlDocument EncodKprjXML(List<Ifpkj_mx> mx)
        {
            // Builds the import file for invoicing software as an XmlDocument. It computes no
            // totals and leaves qdbz and the item records unchanged.
            XmlDocument doc = new XmlDocument();
            // This method returns the XmlDocument itself rather than its OuterXml. The caller
            // decides how to save or encode it.
            XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "GBK", null);
            doc.AppendChild(declaration);

            XmlElement Kp = doc.CreateElement("Kp");
            doc.AppendChild(Kp);

            XmlElement Version = doc.CreateElement("Version");
            // The Version text "2.0" and the later Zsl and Sgbz values are fixed in code.
            Version.InnerText = "2.0";
            Kp.AppendChild(Version);

            XmlElement Fpxx = doc.CreateElement("Fpxx");
            Kp.AppendChild(Fpxx);

            XmlElement Zsl = doc.CreateElement("Zsl");
            // Zsl is always "1", and exactly one Fp element is built below it.
            Zsl.InnerText = "1";
            Fpxx.AppendChild(Zsl);

            XmlElement Fpsj = doc.CreateElement("Fpsj");
            Fpxx.AppendChild(Fpsj);

            XmlElement Fp = doc.CreateElement("Fp");
            Fpsj.AppendChild(Fp);

            XmlElement Djh = doc.CreateElement("Djh");
            // The document number Djh is RequestId, the same value the server message sends as
            // fpqqlsh.
            Djh.InnerText = RequestId;
            Fp.AppendChild(Djh);

            XmlElement Gfmc = doc.CreateElement("Gfmc");
            Gfmc.InnerText = this._ghdwmc;
            Fp.AppendChild(Gfmc);

            XmlElement Gfsh = doc.CreateElement("Gfsh");
            Gfsh.InnerText = this._ghdwsbh;
            Fp.AppendChild(Gfsh);

            XmlElement Gfyhzh = doc.CreateElement("Gfyhzh");
            Gfyhzh.InnerText = this._ghdwyhzh;
            Fp.AppendChild(Gfyhzh);

            XmlElement Gfdzdh = doc.CreateElement("Gfdzdh");
            // This reads the property rather than the backing field. The property only returns
            // _ghdwdzdh, so the value is the same.
            Gfdzdh.InnerText = this.ghdwdzdh;
            Fp.AppendChild(Gfdzdh);

            XmlElement Bz = doc.CreateElement("Bz");
            Bz.InnerText = this._bz;
            Fp.AppendChild(Bz);

            XmlElement Fhr = doc.CreateElement("Fhr");
            Fhr.InnerText = this._fhr;
            Fp.AppendChild(Fhr);

            XmlElement Skr = doc.CreateElement("Skr");
            Skr.InnerText = this._skr;
            Fp.AppendChild(Skr);

            XmlElement Spbmbbh = doc.CreateElement("Spbmbbh");
            // Like the device message, this takes the code-table version from FpKjConst.bmbbbh and
            // not from the object's bmbbbh property.
            Spbmbbh.InnerText = FpKjConst.bmbbbh;
            Fp.AppendChild(Spbmbbh);

            XmlElement Hsbz = doc.CreateElement("Hsbz");
            // The tax-included flag is fixed at "0" for the whole invoice, whatever the lines'
            // hsbz values are.
            Hsbz.InnerText = "0";
            Fp.AppendChild(Hsbz);

            XmlElement Sgbz = doc.CreateElement("Sgbz");
            // Sgbz is fixed at "0" and does not depend on any field.
            Sgbz.InnerText = "0";
            Fp.AppendChild(Sgbz);

            #region 商品

            XmlElement Spxx = doc.CreateElement("Spxx");
            Fp.AppendChild(Spxx);

            int loi = 1;
            // Each element of mx is cast to T_Fpkj004_mx. Lines are numbered from 1 in the Xh
            // element instead of an attribute, and qdbz is neither computed nor copied onto them.
            foreach (T_Fpkj004_mx mr in mx)
            {
                XmlElement Sph = doc.CreateElement("Sph");
                Spxx.AppendChild(Sph);

                XmlElement Xh = doc.CreateElement("Xh");
                Xh.InnerText = loi.ToString();
                Sph.AppendChild(Xh);
                loi++;

                XmlElement Spmc = doc.CreateElement("Spmc");
                Spmc.InnerText = mr.spmc;
                Sph.AppendChild(Spmc);

                XmlElement Ggxh = doc.CreateElement("Ggxh");
                Ggxh.InnerText = mr.ggxh;
                Sph.AppendChild(Ggxh);

                XmlElement Jldw = doc.CreateElement("Jldw");
                Jldw.InnerText = mr.dw;
                Sph.AppendChild(Jldw);

                XmlElement Spbm = doc.CreateElement("Spbm");
                Spbm.InnerText = mr.spbm;
                Sph.AppendChild(Spbm);

                XmlElement Qyspbm = doc.CreateElement("Qyspbm");
                // Line fields are renamed for this format: zxbm goes to Qyspbm, yhzcbs to
                // Syyhzcbz, slbs to Lslbz and zzstsgl to Yhzcsm.
                Qyspbm.InnerText = mr.zxbm;
                Sph.AppendChild(Qyspbm);

                XmlElement Syyhzcbz = doc.CreateElement("Syyhzcbz");
                Syyhzcbz.InnerText = mr.yhzcbs;
                Sph.AppendChild(Syyhzcbz);

                XmlElement Lslbz = doc.CreateElement("Lslbz");
                Lslbz.InnerText = mr.slbs;
                Sph.AppendChild(Lslbz);

                XmlElement Yhzcsm = doc.CreateElement("Yhzcsm");
                Yhzcsm.InnerText = mr.zzstsgl;
                Sph.AppendChild(Yhzcsm);

                XmlElement Sl = doc.CreateElement("Sl");
                // Sl here carries the quantity spsl, while Slv below carries the tax rate sl.
                // Every value in this loop is copied as stored text, with no numeric reformatting.
                Sl.InnerText = mr.spsl;
                Sph.AppendChild(Sl);

                XmlElement Dj = doc.CreateElement("Dj");
                Dj.InnerText = mr.dj;
                Sph.AppendChild(Dj);

                XmlElement Je = doc.CreateElement("Je");
                Je.InnerText = mr.je;
                Sph.AppendChild(Je);

                XmlElement Slv = doc.CreateElement("Slv");
                Slv.InnerText = mr.sl;
                Sph.AppendChild(Slv);

                XmlElement Kce = doc.CreateElement("Kce");
                // The per-line deduction comes from kcje. The invoice-level kce property is not
                // used in this document.
                Kce.InnerText = mr.kcje;
                Sph.AppendChild(Kce);
            }

            #endregion 商品

            // Nothing on this object is changed, so the totals and qdbz from an earlier encoding
            // keep their values.
            return doc;
        }
    }
}
