/*
 * Turns an XML reply string into a tree of nested objects through the static DecodeReply, and
 * keeps the raw string on the inherited ReplyXml. The nested classes hold only string properties
 * and lists, all null until DecodeReply fills them, and no value is parsed into a number or date.
 * DecodeReply walks business, body, output, fpxx and group elements, then the fyxm, qdxm and qtxm
 * elements inside each group and the group elements inside those. It creates one object per
 * element and appends it to its parent's list in document order. Scalars come either from
 * attributes (comment, id, yylxdm, count, xh) or from direct child elements matched by exact name.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
	/// <summary>
	/// Root of the decoded tree; the parameterless constructor leaves every property null, so an
	/// instance only carries data when it comes from DecodeReply.
	/// </summary>
	public class FPCXReply : NiseBaseReply
	{
		/// <summary>
		/// comment, id and valueText come from the business element, but DecodeReply overwrites
		/// them for each business element it visits, so with two business elements the second one's
		/// values remain.
		/// </summary>
		private string _comment = null;
		public string comment
		{
			get{ return _comment; }
			set{ _comment = value; }
		}
		private string _id = null;
		public string id
		{
			get{ return _id; }
			set{ _id = value; }
		}
		private string _valueText = null;
		public string valueText
		{
			get{ return _valueText; }
			set{ _valueText = value; }
		}
		/// <summary>
		/// Collects the body objects of every business element into this one list; it stays null
		/// when the reply contains no business element at all, so callers must check for null
		/// before iterating.
		/// </summary>
		private List<body> _bodyCollection = null;
		public List<body> bodyCollection {
			get { return _bodyCollection; }
			set { _bodyCollection = value; }
		}
		
		public FPCXReply()
		{
		}
		
		/// <summary>
		/// One object per body element that is a direct child of a business element; yylxdm is read
		/// from an attribute of that element.
		/// </summary>
		public class body
		{
			private string _yylxdm = null;
			public string yylxdm
			{
				get{ return _yylxdm; }
				set{ _yylxdm = value; }
			}
			private string _valueText = null;
			public string valueText
			{
				get{ return _valueText; }
				set{ _valueText = value; }
			}
			/// <summary>
			/// Always non-null on a decoded body, and empty when the body element has no output
			/// children.
			/// </summary>
			private List<output> _outputCollection = null;
			public List<output> outputCollection {
				get { return _outputCollection; }
				set { _outputCollection = value; }
			}
			public body(){
			}
		}
		
		/// <summary>
		/// Unlike the other nested classes, output reads no attributes: fplxdm, returncode and
		/// returnmsg all come from direct child elements of the output element.
		/// </summary>
		public class output
		{
			private string _fplxdm = null;
			public string fplxdm
			{
				get{ return _fplxdm; }
				set{ _fplxdm = value; }
			}
			private string _returncode = null;
			public string returncode
			{
				get{ return _returncode; }
				set{ _returncode = value; }
			}
			private string _returnmsg = null;
			public string returnmsg
			{
				get{ return _returnmsg; }
				set{ _returnmsg = value; }
			}
			/// <summary>
			/// Always non-null on a decoded output, even when the output element has no fpxx
			/// children.
			/// </summary>
			private List<fpxx> _fpxxCollection = null;
			public List<fpxx> fpxxCollection {
				get { return _fpxxCollection; }
				set { _fpxxCollection = value; }
			}
			public output(){
			}
		}
		
		/// <summary>
		/// count is copied from the attribute as raw text and is never compared with the number of
		/// group entries actually parsed, so the two can disagree.
		/// </summary>
		public class fpxx
		{
			private string _count = null;
			public string count
			{
				get{ return _count; }
				set{ _count = value; }
			}
			private string _valueText = null;
			public string valueText
			{
				get{ return _valueText; }
				set{ _valueText = value; }
			}
			/// <summary>
			/// Filled from group elements that are direct children of the fpxx element.
			/// </summary>
			private List<group1> _group1Collection = null;
			public List<group1> group1Collection {
				get { return _group1Collection; }
				set { _group1Collection = value; }
			}
			public fpxx(){
			}
		}
		
		/// <summary>
		/// One object per group element directly under an fpxx element; its string properties come
		/// from same-named direct child elements, and its three lists hold the fyxm, qdxm and qtxm
		/// children of that group.
		/// </summary>
		public class group1
		{
			private string _xh = null;
			public string xh
			{
				get{ return _xh; }
				set{ _xh = value; }
			}
			private string _valueText = null;
			public string valueText
			{
				get{ return _valueText; }
				set{ _valueText = value; }
			}
			private string _fpdm = null;
			public string fpdm
			{
				get{ return _fpdm; }
				set{ _fpdm = value; }
			}
			private string _fphm = null;
			public string fphm
			{
				get{ return _fphm; }
				set{ _fphm = value; }
			}
			private string _fpzt = null;
			public string fpzt
			{
				get{ return _fpzt; }
				set{ _fpzt = value; }
			}
			private string _scbz = null;
			public string scbz
			{
				get{ return _scbz; }
				set{ _scbz = value; }
			}
			private string _kprq = null;
			public string kprq
			{
				get{ return _kprq; }
				set{ _kprq = value; }
			}
			private string _kpsj = null;
			public string kpsj
			{
				get{ return _kpsj; }
				set{ _kpsj = value; }
			}
			private string _tspz = null;
			public string tspz
			{
				get{ return _tspz; }
				set{ _tspz = value; }
			}
			private string _skpbh = null;
			public string skpbh
			{
				get{ return _skpbh; }
				set{ _skpbh = value; }
			}
			private string _skm = null;
			public string skm
			{
				get{ return _skm; }
				set{ _skm = value; }
			}
			private string _jym = null;
			public string jym
			{
				get{ return _jym; }
				set{ _jym = value; }
			}
			private string _xhdwsbh = null;
			public string xhdwsbh
			{
				get{ return _xhdwsbh; }
				set{ _xhdwsbh = value; }
			}
			private string _xhdwmc = null;
			public string xhdwmc
			{
				get{ return _xhdwmc; }
				set{ _xhdwmc = value; }
			}
			private string _xhdwdzdh = null;
			public string xhdwdzdh
			{
				get{ return _xhdwdzdh; }
				set{ _xhdwdzdh = value; }
			}
			private string _xhdwyhzh = null;
			public string xhdwyhzh
			{
				get{ return _xhdwyhzh; }
				set{ _xhdwyhzh = value; }
			}
			private string _ghdwsbh = null;
			public string ghdwsbh
			{
				get{ return _ghdwsbh; }
				set{ _ghdwsbh = value; }
			}
			private string _ghdwmc = null;
			public string ghdwmc
			{
				get{ return _ghdwmc; }
				set{ _ghdwmc = value; }
			}
			private string _ghdwdzdh = null;
			public string ghdwdzdh
			{
				get{ return _ghdwdzdh; }
				set{ _ghdwdzdh = value; }
			}
			private string _ghdwyhzh = null;
			public string ghdwyhzh
			{
				get{ return _ghdwyhzh; }
				set{ _ghdwyhzh = value; }
			}
			/// <summary>
			/// Each of the three lists below is always created on a decoded group1, empty when the
			/// group has no element of that name.
			/// </summary>
			private List<fyxm> _fyxmCollection = null;
			public List<fyxm> fyxmCollection {
				get { return _fyxmCollection; }
				set { _fyxmCollection = value; }
			}
			private List<qdxm> _qdxmCollection = null;
			public List<qdxm> qdxmCollection {
				get { return _qdxmCollection; }
				set { _qdxmCollection = value; }
			}
			private List<qtxm> _qtxmCollection = null;
			public List<qtxm> qtxmCollection {
				get { return _qtxmCollection; }
				set { _qtxmCollection = value; }
			}
			private string _zhsl = null;
			public string zhsl
			{
				get{ return _zhsl; }
				set{ _zhsl = value; }
			}
			private string _hjje = null;
			public string hjje
			{
				get{ return _hjje; }
				set{ _hjje = value; }
			}
			private string _hjse = null;
			public string hjse
			{
				get{ return _hjse; }
				set{ _hjse = value; }
			}
			private string _jshj = null;
			public string jshj
			{
				get{ return _jshj; }
				set{ _jshj = value; }
			}
			private string _bz = null;
			public string bz
			{
				get{ return _bz; }
				set{ _bz = value; }
			}
			private string _skr = null;
			public string skr
			{
				get{ return _skr; }
				set{ _skr = value; }
			}
			private string _fhr = null;
			public string fhr
			{
				get{ return _fhr; }
				set{ _fhr = value; }
			}
			private string _kpr = null;
			public string kpr
			{
				get{ return _kpr; }
				set{ _kpr = value; }
			}
			private string _jmbbh = null;
			public string jmbbh
			{
				get{ return _jmbbh; }
				set{ _jmbbh = value; }
			}
			private string _zyspmc = null;
			public string zyspmc
			{
				get{ return _zyspmc; }
				set{ _zyspmc = value; }
			}
			private string _spsm = null;
			public string spsm
			{
				get{ return _spsm; }
				set{ _spsm = value; }
			}
			private string _qdbz = null;
			public string qdbz
			{
				get{ return _qdbz; }
				set{ _qdbz = value; }
			}
			private string _ssyf = null;
			public string ssyf
			{
				get{ return _ssyf; }
				set{ _ssyf = value; }
			}
			private string _kpjh = null;
			public string kpjh
			{
				get{ return _kpjh; }
				set{ _kpjh = value; }
			}
			private string _tzdbh = null;
			public string tzdbh
			{
				get{ return _tzdbh; }
				set{ _tzdbh = value; }
			}
			private string _yfpdm = null;
			public string yfpdm
			{
				get{ return _yfpdm; }
				set{ _yfpdm = value; }
			}
			private string _yfphm = null;
			public string yfphm
			{
				get{ return _yfphm; }
				set{ _yfphm = value; }
			}
			private string _zfrq = null;
			public string zfrq
			{
				get{ return _zfrq; }
				set{ _zfrq = value; }
			}
			private string _zfr = null;
			public string zfr
			{
				get{ return _zfr; }
				set{ _zfr = value; }
			}
			private string _qmcs = null;
			public string qmcs
			{
				get{ return _qmcs; }
				set{ _qmcs = value; }
			}
			private string _qmz = null;
			public string qmz
			{
				get{ return _qmz; }
				set{ _qmz = value; }
			}
			private string _ykfsje = null;
			public string ykfsje
			{
				get{ return _ykfsje; }
				set{ _ykfsje = value; }
			}
			public group1(){
			}
		}
		
		/// <summary>
		/// One object per fyxm element directly under a group element; count is read from its
		/// attribute as text.
		/// </summary>
		public class fyxm
		{
			private string _count = null;
			public string count
			{
				get{ return _count; }
				set{ _count = value; }
			}
			private string _valueText = null;
			public string valueText
			{
				get{ return _valueText; }
				set{ _valueText = value; }
			}
			private List<group2> _group2Collection = null;
			public List<group2> group2Collection {
				get { return _group2Collection; }
				set { _group2Collection = value; }
			}
			public fyxm(){
			}
		}
		
		/// <summary>
		/// Built from a group element nested inside fyxm; the same element name under fpxx yields
		/// group1 instead, so the parent decides the type.
		/// </summary>
		public class group2
		{
			private string _xh = null;
			public string xh
			{
				get{ return _xh; }
				set{ _xh = value; }
			}
			private string _valueText = null;
			public string valueText
			{
				get{ return _valueText; }
				set{ _valueText = value; }
			}
			private string _fphxz = null;
			public string fphxz
			{
				get{ return _fphxz; }
				set{ _fphxz = value; }
			}
			private string _spmc = null;
			public string spmc
			{
				get{ return _spmc; }
				set{ _spmc = value; }
			}
			private string _spsm = null;
			public string spsm
			{
				get{ return _spsm; }
				set{ _spsm = value; }
			}
			private string _ggxh = null;
			public string ggxh
			{
				get{ return _ggxh; }
				set{ _ggxh = value; }
			}
			private string _dw = null;
			public string dw
			{
				get{ return _dw; }
				set{ _dw = value; }
			}
			private string _spsl = null;
			public string spsl
			{
				get{ return _spsl; }
				set{ _spsl = value; }
			}
			private string _dj = null;
			public string dj
			{
				get{ return _dj; }
				set{ _dj = value; }
			}
			private string _je = null;
			public string je
			{
				get{ return _je; }
				set{ _je = value; }
			}
			private string _sl = null;
			public string sl
			{
				get{ return _sl; }
				set{ _sl = value; }
			}
			private string _se = null;
			public string se
			{
				get{ return _se; }
				set{ _se = value; }
			}
			private string _hsbz = null;
			public string hsbz
			{
				get{ return _hsbz; }
				set{ _hsbz = value; }
			}
			public group2(){
			}
		}
		
		/// <summary>
		/// One object per qdxm element directly under a group element, with the same shape as fyxm.
		/// </summary>
		public class qdxm
		{
			private string _count = null;
			public string count
			{
				get{ return _count; }
				set{ _count = value; }
			}
			private string _valueText = null;
			public string valueText
			{
				get{ return _valueText; }
				set{ _valueText = value; }
			}
			private List<group3> _group3Collection = null;
			public List<group3> group3Collection {
				get { return _group3Collection; }
				set { _group3Collection = value; }
			}
			public qdxm(){
			}
		}
		
		/// <summary>
		/// Built from a group element nested inside qdxm; it has the same properties as group2 and
		/// is filled the same way.
		/// </summary>
		public class group3
		{
			private string _xh = null;
			public string xh
			{
				get{ return _xh; }
				set{ _xh = value; }
			}
			private string _valueText = null;
			public string valueText
			{
				get{ return _valueText; }
				set{ _valueText = value; }
			}
			private string _fphxz = null;
			public string fphxz
			{
				get{ return _fphxz; }
				set{ _fphxz = value; }
			}
			private string _spmc = null;
			public string spmc
			{
				get{ return _spmc; }
				set{ _spmc = value; }
			}
			private string _spsm = null;
			public string spsm
			{
				get{ return _spsm; }
				set{ _spsm = value; }
			}
			private string _ggxh = null;
			public string ggxh
			{
				get{ return _ggxh; }
				set{ _ggxh = value; }
			}
			private string _dw = null;
			public string dw
			{
				get{ return _dw; }
				set{ _dw = value; }
			}
			private string _spsl = null;
			public string spsl
			{
				get{ return _spsl; }
				set{ _spsl = value; }
			}
			private string _dj = null;
			public string dj
			{
				get{ return _dj; }
				set{ _dj = value; }
			}
			private string _je = null;
			public string je
			{
				get{ return _je; }
				set{ _je = value; }
			}
			private string _sl = null;
			public string sl
			{
				get{ return _sl; }
				set{ _sl = value; }
			}
			private string _se = null;
			public string se
			{
				get{ return _se; }
				set{ _se = value; }
			}
			private string _hsbz = null;
			public string hsbz
			{
				get{ return _hsbz; }
				set{ _hsbz = value; }
			}
			public group3(){
			}
		}
		
		/// <summary>
		/// One object per qtxm element directly under a group element, with the same shape as fyxm
		/// and qdxm.
		/// </summary>
		public class qtxm
		{
			private string _count = null;
			public string count
			{
				get{ return _count; }
				set{ _count = value; }
			}
			private string _valueText = null;
			public string valueText
			{
				get{ return _valueText; }
				set{ _valueText = value; }
			}
			private List<group4> _group4Collection = null;
			public List<group4> group4Collection {
				get { return _group4Collection; }
				set { _group4Collection = value; }
			}
			public qtxm(){
			}
		}
		
		/// <summary>
		/// Built from a group element nested inside qtxm; only sl, je and se are read from its
		/// children, and any other child element is ignored.
		/// </summary>
		public class group4
		{
			private string _xh = null;
			public string xh
			{
				get{ return _xh; }
				set{ _xh = value; }
			}
			private string _valueText = null;
			public string valueText
			{
				get{ return _valueText; }
				set{ _valueText = value; }
			}
			private string _sl = null;
			public string sl
			{
				get{ return _sl; }
				set{ _sl = value; }
			}
			private string _je = null;
			public string je
			{
				get{ return _je; }
				set{ _je = value; }
			}
			private string _se = null;
			public string se
			{
				get{ return _se; }
				set{ _se = value; }
			}
			public group4(){
			}
		}

		/// <summary>
		/// Parses the whole string before building anything; malformed XML makes LoadXml throw an
		/// XmlException, which is not caught here, so the caller gets the exception and no partly
		/// filled reply.
		/// </summary>
		public static FPCXReply DecodeReply(string replyXml)
		{
			FPCXReply res = new FPCXReply();
			// The raw input is stored first, before parsing, on the inherited member.
			res.ReplyXml = replyXml;
			XmlDocument xmlDocRegister = new XmlDocument();
			xmlDocRegister.LoadXml(replyXml);
			// The leading // matches business elements at any depth, not only the root, so nested
			// business elements are each decoded as well.
			XmlNodeList xmlNodeListbusiness = xmlDocRegister.SelectNodes("//business");
			foreach (XmlNode xmlNodebusiness in xmlNodeListbusiness) {
				// Missing attributes are skipped, leaving the property at its previous value,
				// which is null unless an earlier business element set it.
				if (xmlNodebusiness.Attributes["comment"] != null) { res.comment = xmlNodebusiness.Attributes["comment"].InnerText; }
				if (xmlNodebusiness.Attributes["id"] != null) { res.id = xmlNodebusiness.Attributes["id"].InnerText; }
				// InnerText concatenates all descendant text, so this holds the text of the entire
				// business subtree run together; for example
				// <body><output><fplxdm>A</fplxdm><returncode>B</returncode></output></body> gives
				// "AB".
				res.valueText = xmlNodebusiness.InnerText;
				
				body _rbody = new body();
				// Created only once, on the first business element, so bodies from later business
				// elements are appended to the same list instead of replacing it.
				if (res.bodyCollection == null) { res.bodyCollection = new List<body>(); }
				// A relative path without // selects only direct children named body; body
				// elements nested deeper are not picked up.
				XmlNodeList xmlNodeListbody = xmlNodebusiness.SelectNodes("body");
				foreach (XmlNode xmlNodebody in xmlNodeListbody) {
					_rbody = new body();
					if (xmlNodebody.Attributes["yylxdm"] != null) { _rbody.yylxdm = xmlNodebody.Attributes["yylxdm"].InnerText; }
					_rbody.valueText = xmlNodebody.InnerText;
					
					output _routput = new output();
					// The body is new here, so this test always passes and every decoded body gets
					// its own empty list before its outputs are added.
					if (_rbody.outputCollection == null) { _rbody.outputCollection = new List<output>(); }
					XmlNodeList xmlNodeListoutput = xmlNodebody.SelectNodes("output");
					foreach (XmlNode xmlNodeoutput in xmlNodeListoutput) {
						_routput = new output();
						fpxx _rfpxx = new fpxx();
						// Each output gets a fresh fpxx list, built from its direct fpxx children
						// before its own scalar children are read.
						if (_routput.fpxxCollection == null) { _routput.fpxxCollection = new List<fpxx>(); }
						XmlNodeList xmlNodeListfpxx = xmlNodeoutput.SelectNodes("fpxx");
						foreach (XmlNode xmlNodefpxx in xmlNodeListfpxx) {
							_rfpxx = new fpxx();
							// The attribute value is kept verbatim, for example count="2" is
							// stored as the string "2".
							if (xmlNodefpxx.Attributes["count"] != null) { _rfpxx.count = xmlNodefpxx.Attributes["count"].InnerText; }
							_rfpxx.valueText = xmlNodefpxx.InnerText;
							
							group1 _rgroup1 = new group1();
							if (_rfpxx.group1Collection == null) { _rfpxx.group1Collection = new List<group1>(); }
							// Under fpxx, group elements become group1 objects; the same element
							// name is read again further down, under fyxm, qdxm and qtxm, for the
							// other group types.
							XmlNodeList xmlNodeListgroup = xmlNodefpxx.SelectNodes("group");
							foreach (XmlNode xmlNodegroup in xmlNodeListgroup) {
								_rgroup1 = new group1();
								if (xmlNodegroup.Attributes["xh"] != null) { _rgroup1.xh = xmlNodegroup.Attributes["xh"].InnerText; }
								// Like the other valueText properties, this is the group's whole
								// text content including every nested fyxm, qdxm and qtxm, not
								// just its own fields.
								_rgroup1.valueText = xmlNodegroup.InnerText;
								
								fyxm _rfyxm = new fyxm();
								if (_rgroup1.fyxmCollection == null) { _rgroup1.fyxmCollection = new List<fyxm>(); }
								// Only fyxm elements that are direct children of this group are
								// read, so each group1 sees only its own lines.
								XmlNodeList xmlNodeListfyxm = xmlNodegroup.SelectNodes("fyxm");
								foreach (XmlNode xmlNodefyxm in xmlNodeListfyxm) {
									_rfyxm = new fyxm();
									if (xmlNodefyxm.Attributes["count"] != null) { _rfyxm.count = xmlNodefyxm.Attributes["count"].InnerText; }
									_rfyxm.valueText = xmlNodefyxm.InnerText;
									
									group2 _rgroup2 = new group2();
									if (_rfyxm.group2Collection == null) { _rfyxm.group2Collection = new List<group2>(); }
									// Selects group children of this fyxm only, which keeps them
									// separate from the enclosing group1 element of the same name.
									XmlNodeList xmlNodeListgroup2 = xmlNodefyxm.SelectNodes("group");
									foreach (XmlNode xmlNodegroup2 in xmlNodeListgroup2) {
										_rgroup2 = new group2();
										if (xmlNodegroup2.Attributes["xh"] != null) { _rgroup2.xh = xmlNodegroup2.Attributes["xh"].InnerText; }
										_rgroup2.valueText = xmlNodegroup2.InnerText;
										// ChildNodes includes text and comment nodes too; they
										// match none of the names and are ignored. Names are
										// compared exactly and case-sensitively, and if a child
										// name repeats the last occurrence wins.
										foreach (XmlNode xmlNodeChild2 in xmlNodegroup2.ChildNodes) {
											if (xmlNodeChild2.Name.Equals("fphxz")) { _rgroup2.fphxz = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("spmc")) { _rgroup2.spmc = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("spsm")) { _rgroup2.spsm = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("ggxh")) { _rgroup2.ggxh = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("dw")) { _rgroup2.dw = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("spsl")) { _rgroup2.spsl = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("dj")) { _rgroup2.dj = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("je")) { _rgroup2.je = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("sl")) { _rgroup2.sl = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("se")) { _rgroup2.se = xmlNodeChild2.InnerText; }
											if (xmlNodeChild2.Name.Equals("hsbz")) { _rgroup2.hsbz = xmlNodeChild2.InnerText; }
											
										}
										// Appending keeps document order, so the list index
										// follows the order of the group elements, not the xh
										// attribute.
										_rfyxm.group2Collection.Add(_rgroup2);
									}
									_rgroup1.fyxmCollection.Add(_rfyxm);
								}
								
								qdxm _rqdxm = new qdxm();
								if (_rgroup1.qdxmCollection == null) { _rgroup1.qdxmCollection = new List<qdxm>(); }
								// The qdxm loop repeats the fyxm pattern exactly, producing group3
								// objects in place of group2.
								XmlNodeList xmlNodeListqdxm = xmlNodegroup.SelectNodes("qdxm");
								foreach (XmlNode xmlNodeqdxm in xmlNodeListqdxm) {
									_rqdxm = new qdxm();
									if (xmlNodeqdxm.Attributes["count"] != null) { _rqdxm.count = xmlNodeqdxm.Attributes["count"].InnerText; }
									_rqdxm.valueText = xmlNodeqdxm.InnerText;
									
									group3 _rgroup3 = new group3();
									if (_rqdxm.group3Collection == null) { _rqdxm.group3Collection = new List<group3>(); }
									// Direct group children of this qdxm only.
									XmlNodeList xmlNodeListgroup3 = xmlNodeqdxm.SelectNodes("group");
									foreach (XmlNode xmlNodegroup3 in xmlNodeListgroup3) {
										_rgroup3 = new group3();
										if (xmlNodegroup3.Attributes["xh"] != null) { _rgroup3.xh = xmlNodegroup3.Attributes["xh"].InnerText; }
										_rgroup3.valueText = xmlNodegroup3.InnerText;
										// Same exact-name matching as for group2; a missing child
										// leaves its property null, and an empty element gives an
										// empty string.
										foreach (XmlNode xmlNodeChild3 in xmlNodegroup3.ChildNodes) {
											if (xmlNodeChild3.Name.Equals("fphxz")) { _rgroup3.fphxz = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("spmc")) { _rgroup3.spmc = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("spsm")) { _rgroup3.spsm = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("ggxh")) { _rgroup3.ggxh = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("dw")) { _rgroup3.dw = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("spsl")) { _rgroup3.spsl = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("dj")) { _rgroup3.dj = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("je")) { _rgroup3.je = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("sl")) { _rgroup3.sl = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("se")) { _rgroup3.se = xmlNodeChild3.InnerText; }
											if (xmlNodeChild3.Name.Equals("hsbz")) { _rgroup3.hsbz = xmlNodeChild3.InnerText; }
											
										}
										_rqdxm.group3Collection.Add(_rgroup3);
									}
									_rgroup1.qdxmCollection.Add(_rqdxm);
								}
								
								qtxm _rqtxm = new qtxm();
								if (_rgroup1.qtxmCollection == null) { _rgroup1.qtxmCollection = new List<qtxm>(); }
								// The qtxm loop follows the same pattern but fills group4, which
								// keeps only three values.
								XmlNodeList xmlNodeListqtxm = xmlNodegroup.SelectNodes("qtxm");
								foreach (XmlNode xmlNodeqtxm in xmlNodeListqtxm) {
									_rqtxm = new qtxm();
									if (xmlNodeqtxm.Attributes["count"] != null) { _rqtxm.count = xmlNodeqtxm.Attributes["count"].InnerText; }
									_rqtxm.valueText = xmlNodeqtxm.InnerText;
									
									group4 _rgroup4 = new group4();
									if (_rqtxm.group4Collection == null) { _rqtxm.group4Collection = new List<group4>(); }
									// Direct group children of this qtxm only.
									XmlNodeList xmlNodeListgroup4 = xmlNodeqtxm.SelectNodes("group");
									foreach (XmlNode xmlNodegroup4 in xmlNodeListgroup4) {
										_rgroup4 = new group4();
										if (xmlNodegroup4.Attributes["xh"] != null) { _rgroup4.xh = xmlNodegroup4.Attributes["xh"].InnerText; }
										_rgroup4.valueText = xmlNodegroup4.InnerText;
										// Only sl, je and se are captured; other children of this
										// group element are dropped.
										foreach (XmlNode xmlNodeChild4 in xmlNodegroup4.ChildNodes) {
											if (xmlNodeChild4.Name.Equals("sl")) { _rgroup4.sl = xmlNodeChild4.InnerText; }
											if (xmlNodeChild4.Name.Equals("je")) { _rgroup4.je = xmlNodeChild4.InnerText; }
											if (xmlNodeChild4.Name.Equals("se")) { _rgroup4.se = xmlNodeChild4.InnerText; }
											
										}
										_rqtxm.group4Collection.Add(_rgroup4);
									}
									_rgroup1.qtxmCollection.Add(_rqtxm);
								}
								
								// Only direct children are scanned, so a field such as spsm inside
								// a nested fyxm or qdxm group never overwrites the group1 spsm
								// taken from the group's own spsm child.
								foreach (XmlNode xmlNodeChild1 in xmlNodegroup.ChildNodes) {
									if (xmlNodeChild1.Name.Equals("fpdm")) { _rgroup1.fpdm = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("fphm")) { _rgroup1.fphm = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("fpzt")) { _rgroup1.fpzt = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("scbz")) { _rgroup1.scbz = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("kprq")) { _rgroup1.kprq = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("kpsj")) { _rgroup1.kpsj = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("tspz")) { _rgroup1.tspz = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("skpbh")) { _rgroup1.skpbh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("skm")) { _rgroup1.skm = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("jym")) { _rgroup1.jym = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("xhdwsbh")) { _rgroup1.xhdwsbh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("xhdwmc")) { _rgroup1.xhdwmc = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("xhdwdzdh")) { _rgroup1.xhdwdzdh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("xhdwyhzh")) { _rgroup1.xhdwyhzh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("ghdwsbh")) { _rgroup1.ghdwsbh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("ghdwmc")) { _rgroup1.ghdwmc = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("ghdwdzdh")) { _rgroup1.ghdwdzdh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("ghdwyhzh")) { _rgroup1.ghdwyhzh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("zhsl")) { _rgroup1.zhsl = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("hjje")) { _rgroup1.hjje = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("hjse")) { _rgroup1.hjse = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("jshj")) { _rgroup1.jshj = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("bz")) { _rgroup1.bz = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("skr")) { _rgroup1.skr = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("fhr")) { _rgroup1.fhr = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("kpr")) { _rgroup1.kpr = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("jmbbh")) { _rgroup1.jmbbh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("zyspmc")) { _rgroup1.zyspmc = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("spsm")) { _rgroup1.spsm = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("qdbz")) { _rgroup1.qdbz = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("ssyf")) { _rgroup1.ssyf = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("kpjh")) { _rgroup1.kpjh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("tzdbh")) { _rgroup1.tzdbh = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("yfpdm")) { _rgroup1.yfpdm = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("yfphm")) { _rgroup1.yfphm = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("zfrq")) { _rgroup1.zfrq = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("zfr")) { _rgroup1.zfr = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("qmcs")) { _rgroup1.qmcs = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("qmz")) { _rgroup1.qmz = xmlNodeChild1.InnerText; }
									if (xmlNodeChild1.Name.Equals("ykfsje")) { _rgroup1.ykfsje = xmlNodeChild1.InnerText; }
									
								}
								// The group1 is added only after its lists and scalars are all
								// filled, so the finished object appears in the list in document
								// order.
								_rfpxx.group1Collection.Add(_rgroup1);
							}
							_routput.fpxxCollection.Add(_rfpxx);
						}
						// Output scalars are read after its fpxx list is built; the two steps
						// touch different properties, so their order does not change the result.
						foreach (XmlNode xmlNodeChildoutput in xmlNodeoutput.ChildNodes) {
							if (xmlNodeChildoutput.Name.Equals("fplxdm")) { _routput.fplxdm = xmlNodeChildoutput.InnerText; }
							if (xmlNodeChildoutput.Name.Equals("returncode")) { _routput.returncode = xmlNodeChildoutput.InnerText; }
							if (xmlNodeChildoutput.Name.Equals("returnmsg")) { _routput.returnmsg = xmlNodeChildoutput.InnerText; }
							
						}
						// Each output is appended to the body it was found under, preserving
						// document order.
						_rbody.outputCollection.Add(_routput);
					}
					// Bodies from all business elements go into the one shared res.bodyCollection.
					res.bodyCollection.Add(_rbody);
				}
			}
			// With no business element the result has only ReplyXml set, and every other property
			// including bodyCollection is null.
			return res;
		}
	}
}
