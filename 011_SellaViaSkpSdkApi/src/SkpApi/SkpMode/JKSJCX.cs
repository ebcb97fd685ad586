/*
 * Defines the JKSJCX monitoring-data query. JKSJCXRequest writes five input values into the same
 * business/body/input XML envelope as the purchase query, stores the text in RequestXml and
 * returns it. JKSJCXReply.DecodeReply turns a reply into a new JKSJCXReply by registering one
 * handler per output element path on a Document and then opening the text. String fields are set
 * by reflection from a fixed name list, while kpjzsj gets its own handler that parses an
 * eight-digit date. JssjcxMode repeats the reply's data fields with XmlSerializer element names,
 * and NiseBaseRequest and NiseBaseReply give requests and replies a slot for the raw XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SellaVia.Common.Util.SequelMaxNet;
using System.Reflection;
using System.Globalization;


namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// Mirrors JKSJCXReply's data fields without returncode and returnmsg; each XmlElement
    /// attribute uses the property's own name, so serialized element names match the names
    /// DecodeReply listens for.
    /// </summary>
    public class JssjcxMode
    {
        /// <summary>
        /// 发票类型代码
        /// 004 | 增值税专用发票 
        /// 007 | 增值税普通发票 
        /// 009 | 增值税电子发票
        /// </summary>
        [XmlElement("fplxdm")]
        public string fplxdm
        {
            get;
            set;
        }
        /// <summary>
        /// 开票机口令时间
        /// </summary>
        [XmlElement("kpjzsj")]
        public DateTime kpjzsj
        {
            // Typed as DateTime rather than string, so XmlSerializer reads and writes it in its
            // own date format, not the eight-digit text that DecodeReply parses.
            get;
            set;
        }
        /// <summary>
        /// 报税起始日期
        /// </summary>
        [XmlElement("bsqsrq")]
        public string bsqsrq
        {
            get;
            set;
        }
        /// <summary>
        /// 报税止止日期
        /// </summary>
        [XmlElement("bszzrq")]
        public string bszzrq
        {
            get;
            set;
        }
        /// <summary>
        /// 当日开票金额
        /// </summary>
        [XmlElement("dzkpxe")]
        public string dzkpxe
        {
            get;
            set;
        }
        /// <summary>
        /// 在税累计金额
        /// </summary>
        [XmlElement("zsljxe")]
        public string zsljxe
        {
            get;
            set;
        }
        /// <summary>
        /// 反税累计金额
        /// </summary>
        [XmlElement("fsljxe")]
        public string fsljxe
        {
            get;
            set;
        }
        /// <summary>
        /// 反向扣分标志
        /// Y：超过税局规定范围
        /// N：未超过税局规定范围
        /// </summary>
        [XmlElement("fsfpbz")]
        public string fsfpbz
        {
            get;
            set;
        }
        /// <summary>
        /// 反向发票总数
        /// </summary>
        [XmlElement("fsfpts")]
        public string fsfpts
        {
            get;
            set;
        }
        /// <summary>
        /// 上次报税成功日期
        /// 程序首先验证这个字段是否符合当前日期格式，只有验证通过才进行报税操作
        /// 开不超过90张发票为超限:当前日期距离最后一次抄税日期大于180天，
        /// 开不超过90-180张发票为超限:当前日期距离最后一次抄税日期大于90天，
        /// 开超过180张发票：当前日期距最后一次抄税大于30天，
        /// </summary>
        [XmlElement("zxbsrq")]
        public string zxbsrq
        {
            get;
            set;
        }
        /// <summary>
        /// 剩余天数
        /// </summary>
        [XmlElement("syrl")]
        public string syrl
        {
            get;
            set;
        }
        /// <summary>
        /// 上次监督卡决算日期
        /// </summary>
        [XmlElement("scjzrq")]
        public string scjzrq
        {
            get;
            set;
        }
        /// <summary>
        /// 锁死标识：
        /// Y：系统已经锁定， 仅系统设置功能，其他操作一律不允许
        /// N：系统未锁定
        /// </summary>
        [XmlElement("xdgnbs")]
        public string xdgnbs
        {
            get;
            set;
        }
        /// <summary>
        /// 离线开票时长:
        /// 单位：秒，返回值0表示未超过离线开票最大限制时长
        /// </summary>
        [XmlElement("lxkpsc")]
        public string lxkpsc
        {
            get;
            set;
        }
        /// <summary>
        /// 离线开票张数:
        /// 单位（张），返回值0表示未超过离线开票最大限制张数
        /// </summary>
        [XmlElement("lxkpzs")]
        public string lxkpzs
        {
            get;
            set;
        }
        /// <summary>
        /// 离线在税累计金额
        /// </summary>
        [XmlElement("lxzsljje")]
        public string lxzsljje
        {
            get;
            set;
        }
        /// <summary>
        /// 离线反输累计金额
        /// </summary>
        [XmlElement("lxfsljje")]
        public string lxfsljje
        {
            get;
            set;
        }
        /// <summary>
        /// 离线扣抵信息:
        /// （当离线达到离线最大开票时长和张数限制时，如果有扣抵信息，不强行关闭开票机客户端，可以继续开票。否则强行关闭。）
        /// 0：离线时长张数均未超过税局设置最大范围 
        /// 1：离线时长张数已经超过税局设置最大范围，但是有扣抵权限
        /// 2：离线时长张数已经超过税局设置最大范围，并且没有扣抵权限
        /// </summary>
        [XmlElement("lxkzxx")]
        public string lxkzxx
        {
            get;
            set;
        }



    }
    /// <summary>
    /// Neither DecodeReply here assigns ReplyXml, so it stays null unless a caller sets it.
    /// </summary>
    public class NiseBaseReply
    {
        /// <summary>
        /// 原始指令回复报文
        /// </summary>
        public string ReplyXml
        {
            get;
            set;
        }


    }
    /// <summary>
    /// EnCodeRequest in both request classes assigns RequestXml on its way out, so it holds the
    /// last encoded text.
    /// </summary>
    public class NiseBaseRequest
    {

        /// <summary>
        /// 原始指令请求报文
        /// </summary>
        public string RequestXml
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 监控数据(JKSJCX)查询请求模型
    /// </summary>
    public class JKSJCXRequest : NiseBaseRequest
    {
        /// <summary>
        /// Backing fields start null and are read only by EnCodeRequest.
        /// </summary>
        private string _nsrsbh = null;
        private string _skpbh = null;
        private string _skpkl = null;
        private string _keypwd = null;
        private string _fplxdm = null;

        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string nsrsbh
        {
            get { return _nsrsbh; }
            set { _nsrsbh = value; }
        }

        /// <summary>
        /// 开票机编号
        /// </summary>
        public string skpbh
        {
            get { return _skpbh; }
            set { _skpbh = value; }
        }

        /// <summary>
        /// 开票机口令
        /// </summary>
        public string skpkl
        {
            get { return _skpkl; }
            set { _skpkl = value; }
        }

        /// <summary>
        /// 开票机授权密码
        /// </summary>
        public string keypwd
        {
            get { return _keypwd; }
            set { _keypwd = value; }
        }

        /// <summary>
        /// 发票类型代码(开票机类型定义)
        /// 004 | 增值税专用发票 
        /// 007 | 增值税普通发票 
        /// 009 | 增值税电子发票
        /// </summary>
        public string fplxdm
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        /// <summary>
        /// 编码请求
        /// </summary>
        /// <returns></returns>
        public string EnCodeRequest()
        {
            // Same envelope as GPXXCXRequest.EnCodeRequest, differing only in the root comment and
            // id attributes; the five input elements keep the same order.
            XmlDocument doc = new XmlDocument();
            //加入XML的声明段落,<?xml version="1.0" encoding="gbk"?>
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "gbk", null);
            XmlElement root = doc.DocumentElement;
            // On the empty document DocumentElement is null, so the declaration is appended and
            // becomes the first node, ahead of the root.
            doc.InsertBefore(xmldecl, root);
            XmlElement e1 = null;

            //加入一个根元素
            e1 = doc.CreateElement("business");
            doc.AppendChild(e1);
            e1.SetAttribute("comment", "监控数据查询");
            e1.SetAttribute("id", "JKSJCX");

            XmlElement body = doc.CreateElement("body");
            // yylxdm is fixed at 1 for every request built here.
            body.SetAttribute("yylxdm", "1");
            e1.AppendChild(body);

            XmlElement input = doc.CreateElement("input");
            body.AppendChild(input);
            XmlElement nsrsbh = doc.CreateElement("nsrsbh");
            nsrsbh.InnerText = this.nsrsbh;
            input.AppendChild(nsrsbh);
            XmlElement skpbh = doc.CreateElement("skpbh");
            skpbh.InnerText = this.skpbh;
            input.AppendChild(skpbh);
            XmlElement skpkl = doc.CreateElement("skpkl");
            skpkl.InnerText = this.skpkl;
            input.AppendChild(skpkl);
            XmlElement keypwd = doc.CreateElement("keypwd");
            keypwd.InnerText = this.keypwd;
            input.AppendChild(keypwd);
            XmlElement fplxdm = doc.CreateElement("fplxdm");
            fplxdm.InnerText = this.fplxdm;
            input.AppendChild(fplxdm);


            // Returns the same string it stores in RequestXml; OuterXml is a .NET string, so the
            // gbk declaration is only text, and the byte encoding is set by whatever sends it.
            return RequestXml = doc.OuterXml;
        }


    }
    /// <summary>
    /// 监控数据(JKSJCX)查询返回回复
    /// </summary>
    public class JKSJCXReply : NiseBaseReply
    {

        /// <summary>
        /// 发票类型代码(开票机类型定义)
        /// 004 | 增值税专用发票 
        /// 007 | 增值税普通发票 
        /// 009 | 增值税电子发票
        /// </summary>
        public string fplxdm
        {
            get;
            set;
        }
        /// <summary>
        /// 开票机口令时间
        /// </summary>
        public DateTime kpjzsj
        {
            // Stays DateTime.MinValue, the default, when the reply has no kpjzsj element or an
            // empty one, because only the dedicated handler in DecodeReply sets it.
            get;
            set;
        }
        /// <summary>
        /// 报税起始日期
        /// </summary>
        public string bsqsrq
        {
            get;
            set;
        }
        /// <summary>
        /// 报税止止日期
        /// </summary>
        public string bszzrq
        {
            get;
            set;
        }
        /// <summary>
        /// 当日开票金额
        /// </summary>
        public string dzkpxe
        {
            get;
            set;
        }
        /// <summary>
        /// 在税累计金额
        /// </summary>
        public string zsljxe
        {
            get;
            set;
        }
        /// <summary>
        /// 反税累计金额
        /// </summary>
        public string fsljxe
        {
            get;
            set;
        }
        /// <summary>
        /// 反向扣分标志
        /// Y：超过税局规定范围
        /// N：未超过税局规定范围
        /// </summary>
        public string fsfpbz
        {
            get;
            set;
        }
        /// <summary>
        /// 反向发票总数
        /// </summary>
        public string fsfpts
        {
            get;
            set;
        }
        /// <summary>
        /// 上次报税成功日期
        /// 程序首先验证这个字段是否符合当前日期格式，只有验证通过才进行报税操作
        /// 开不超过90张发票为超限:当前日期距离最后一次抄税日期大于180天，
        /// 开不超过90-180张发票为超限:当前日期距离最后一次抄税日期大于90天，
        /// 开超过180张发票：当前日期距最后一次抄税大于30天，
        /// </summary>
        public string zxbsrq
        {
            get;
            set;
        }
        /// <summary>
        /// 剩余天数
        /// </summary>
        public string syrl
        {
            get;
            set;
        }
        /// <summary>
        /// 上次监督卡决算日期
        /// </summary>
        public string scjzrq
        {
            get;
            set;
        }
        /// <summary>
        /// 锁死标识：
        /// Y：系统已经锁定， 仅系统设置功能，其他操作一律不允许
        /// N：系统未锁定
        /// </summary>
        public string xdgnbs
        {
            get;
            set;
        }
        /// <summary>
        /// 离线开票时长:
        /// 单位：秒，返回值0表示未超过离线开票最大限制时长
        /// </summary>
        public string lxkpsc
        {
            get;
            set;
        }
        /// <summary>
        /// 离线开票张数:
        /// 单位（张），返回值0表示未超过离线开票最大限制张数
        /// </summary>
        public string lxkpzs
        {
            get;
            set;
        }
        /// <summary>
        /// 离线在税累计金额
        /// </summary>
        public string lxzsljje
        {
            get;
            set;
        }
        /// <summary>
        /// 离线反输累计金额
        /// </summary>
        public string lxfsljje
        {
            get;
            set;
        }
        /// <summary>
        /// 离线扣抵信息:
        /// （当离线达到离线最大开票时长和张数限制时，如果有扣抵信息，不强行关闭开票机客户端，可以继续开票。否则强行关闭。）
        /// 0：离线时长张数均未超过税局设置最大范围 
        /// 1：离线时长张数已经超过税局设置最大范围，但是有扣抵权限
        /// 2：离线时长张数已经超过税局设置最大范围，并且没有扣抵权限
        /// </summary>
        public string lxkzxx
        {
            get;
            set;
        }
        /// <summary>
        /// 返回代码||0000||无异常||9999||系统处理异常
        /// </summary>
        public string returncode
        {
            // Filled like the data fields, from business/body/output/returncode.
            get;
            set;
        }
        /// <summary>
        /// 返回消息文本
        /// </summary>
        public string returnmsg
        {
            get;
            set;
        }

        /// <summary>
        /// Builds and returns a new JKSJCXReply on each call, so decoding never mixes in data from
        /// earlier replies.
        /// </summary>
        public static JKSJCXReply DecodeReply(string replyXml)
        {
            // Names every string property the reply takes from business/body/output. kpjzsj is
            // left out because it needs the exact eight-digit parse registered below instead of
            // Convert.ChangeType. Each entry must match a property name exactly; otherwise
            // GetProperty returns null and the handler throws NullReferenceException when that
            // element appears.
            string[] propertyInfos = new string[]
           {
               "fplxdm",
                    "bsqsrq",
                    "bszzrq",
                    "dzkpxe",
                    "zsljxe",
                    "fsljxe",
                    "fsfpbz",
                    "fsfpts",
                    "zxbsrq",
                    "syrl",
                    "scjzrq",
                    "xdgnbs",
                    "lxkpsc",
                    "lxkpzs",
                    "lxzsljje",
                    "lxfsljje",
                    "lxkzxx",
                    "returncode",
                    "returnmsg"
           };
            // Every handler captures this reply, so the values written during Open land on this
            // object.
            JKSJCXReply reply = new JKSJCXReply();
            Document xml = new Document();
            // 根据字段名注册解析事件
            foreach (string field in propertyInfos)
            {
                // Each foreach iteration has its own field variable in current C#, so every lambda
                // builds its path and looks up its property with the name it was registered for.
                xml.RegisterEndElementDelegate("business|body|output|" + field, (text) =>
                {
                    // Empty or missing text leaves the property null. Otherwise the property is
                    // looked up by name when the element ends and then set, so
                    // <returncode>0000</returncode> sets returncode to "0000".
                    if (!string.IsNullOrEmpty(text))
                    {
                        // 获取对象的相应的属性值
                        PropertyInfo propertyValue = typeof(JKSJCXReply).GetProperty(field);
                        // 设置属性值到对象相对应的属性上
                        propertyValue.SetValue(reply, Convert.ChangeType(text, propertyValue.PropertyType), null);
                    }
                }
                );
            }
            // kpjzsj gets its own handler so its text is read with the exact yyyyMMdd format
            // rather than the general conversion used above.
            xml.RegisterEndElementDelegate("business|body|output|kpjzsj", (text) =>
            {
                if (!string.IsNullOrEmpty(text))
                {
                    // ParseExact accepts only eight digits, four for the year then two for the
                    // month and two for the day, with no separators; any other shape throws
                    // FormatException.
                    reply.kpjzsj = DateTime.ParseExact(text, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                }
            }
                );

            // Open runs after all handlers are registered; for text with no matching paths, the
            // returned reply keeps every field at its default.
            xml.Open(replyXml);
            return reply;
        }
    }
}
