/*
 * Builds the GPXXCX purchase-information query and reads its reply. GPXXCXRequest writes five
 * input values into a fixed business/body/input XML envelope, keeps the text in RequestXml and
 * returns it. GPXXCXReply.DecodeReply registers one handler per element path on a Document, then
 * opens the reply. Top-level output values go straight onto the reply, each fpdxx group start
 * appends a new Fpdxx, and the fields inside a group fill the most recently appended entry. Values
 * are matched to properties by name through reflection, so a property is filled only if its name
 * equals its element name.
 */
using System;
using System.Collections.Generic;
using SellaVia.Common.Util.SequelMaxNet;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 购票信息类型返回信息
    /// </summary>
    public class GPXXCXReply : NiseBaseReply
    {
        private string _fplxdm = null;
        private string _fplgbw = null;
        private string _dqfpdm = null;
        private string _dqfphm = null;
        private string _zsyfs = null;
        /// <summary>
        /// Created in the constructor and only appended to by DecodeReply, so decoding twice into
        /// the same instance adds the second reply's groups after the first ones.
        /// </summary>
        private List<Fpdxx> _fpdxxCollection = null;
        private string _returncode = null;
        private string _returnmsg = null;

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
        /// 发票管控位(数字S)
        /// </summary>
        public string fplgbw
        {
            get { return _fplgbw; }
            set { _fplgbw = value; }
        }

        /// <summary>
        /// 当前发票代码
        /// </summary>
        public string dqfpdm
        {
            get { return _dqfpdm; }
            set { _dqfpdm = value; }
        }
        /// <summary>
        /// 当前发票号码
        /// </summary>
        public string dqfphm
        {
            get { return _dqfphm; }
            set { _dqfphm = value; }
        }
        /// <summary>
        /// 税源方式，0：销货，1：退货
        /// </summary>
        public string zsyfs
        {
            get { return _zsyfs; }
            set { _zsyfs = value; }
        }
        /// <summary>
        /// 返回的发票代码信息列表
        /// </summary>
        public List<Fpdxx> fpdxxCollection
        {
            get { return _fpdxxCollection; }
            set { _fpdxxCollection = value; }
        }


        /// <summary>
        /// 返回代码
        /// </summary>
        public string returncode
        {
            get { return _returncode; }
            set { _returncode = value; }
        }

        /// <summary>
        /// 返回消息文本
        /// </summary>
        public string returnmsg
        {
            get { return _returnmsg; }
            set { _returnmsg = value; }
        }
        public GPXXCXReply()
        {
            // The list must exist before DecodeReply runs, because the group start handler calls
            // Add on it without a null check; setting fpdxxCollection to null afterwards would
            // make that Add throw.
            _fpdxxCollection = new List<Fpdxx>();

        }
        /// <summary>
        /// Fills this instance in place rather than returning a new one, unlike the static
        /// JKSJCXReply.DecodeReply, which builds a fresh object on each call.
        /// </summary>
        public void DecodeReply(string replyXml)
        {
            Document document = new Document();

            // 根据本对象的属性注册解析事件
            PropertyInfo[] propertys = GetType().GetProperties();
            for (int i = 0; i < propertys.Length; i++)
            {
                PropertyInfo pi = propertys[i];
                // pi and name are declared inside the loop body so each lambda captures its own
                // copies; capturing the counter i instead would leave every handler reading the
                // value i has after the loop ends.
                string name = pi.Name;
                document.RegisterEndElementDelegate("business|body|output|" + name, text =>
                {
                    // Missing or empty elements are skipped, so the property keeps its prior
                    // value, which is null for these string properties on a new instance.
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Convert.ChangeType to string returns the text unchanged, so an fplxdm
                        // element under business/body/output holding 004 sets fplxdm to "004".
                        pi.SetValue(this, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                }
                );
            }
            // 注册add事件
            document.RegisterStartElementDelegate("business|body|output|fpdxx|group", text =>
            {
                // Runs at the start of each group element, so a reply with three groups yields
                // three Fpdxx entries in document order.
                Fpdxx o = new Fpdxx();
                this.fpdxxCollection.Add(o);
            }

            );
            // 注册解析发票代码信息中属性事件
            PropertyInfo[] fc = typeof(Fpdxx).GetProperties();
            for (int i = 0; i < fc.Length; i++)
            {
                PropertyInfo pi = fc[i];
                string name = pi.Name;
                document.RegisterEndElementDelegate("business|body|output|fpdxx|group|" + name, text =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Writes into the last entry, which is the group currently open, so the
                        // group start handler must have run first; with an empty list Count - 1 is
                        // -1 and the indexer throws ArgumentOutOfRangeException.
                        pi.SetValue(this.fpdxxCollection[this.fpdxxCollection.Count - 1], Convert.ChangeType(text, pi.PropertyType), null);
                    }
                }
                );
            }
            // Every handler is registered before Open takes the reply text, so all of the paths
            // above are in place when the document is read.
            document.Open(replyXml);

        }
    }

    /// <summary>
    /// 发票代码信息
    /// </summary>
    public class Fpdxx
    {
        /// <summary>
        /// Fpdxx values stay strings exactly as read; DecodeReply fills them by property name, so
        /// renaming a property stops its element from being read.
        /// </summary>
        private string _xh = null;
        private string _fpdm = null;
        private string _qshm = null;
        private string _zzhm = null;
        private string _fpfs = null;
        private string _syfs = null;
        private string _lgrq = null;
        private string _lgry = null;

        /// <summary>
        /// 序号
        /// </summary>
        public string xh
        {
            get { return _xh; }
            set { _xh = value; }
        }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fpdm
        {
            get { return _fpdm; }
            set { _fpdm = value; }
        }
        /// <summary>
        /// 起始号码
        /// </summary>
        public string qshm
        {
            get { return _qshm; }
            set { _qshm = value; }
        }
        /// <summary>
        /// 终止号码
        /// </summary>
        public string zzhm
        {
            get { return _zzhm; }
            set { _zzhm = value; }
        }
        /// <summary>
        /// 发票份数
        /// </summary>
        public string fpfs
        {
            get { return _fpfs; }
            set { _fpfs = value; }
        }
        /// <summary>
        /// 税源方式0：销货，1：退货 2收购
        /// </summary>
        public string syfs
        {
            get { return _syfs; }
            set { _syfs = value; }
        }
        /// <summary>
        /// 领购日期，开票机从该字段中读取发票的领购日期（低版本升级使用）
        /// </summary>
        public string lgrq
        {
            get { return _lgrq; }
            set { _lgrq = value; }
        }

        /// <summary>
        /// 领购人员，开票机从该字段中读取发票的领购人员（低版本升级使用）
        /// </summary>
        public string lgry
        {
            get { return _lgry; }
            set { _lgry = value; }
        }
        public Fpdxx()
        { }
    }

    /// <summary>
    /// 购票信息查询请求信息
    /// </summary>
    public class GPXXCXRequest : NiseBaseRequest
    {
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
        public GPXXCXRequest()
        {

        }
        /// <summary>
        /// 编码请求
        /// </summary>
        /// <returns></returns>
        public string EnCodeRequest()
        {
            // The request always has the same shape: the declaration, a business root carrying
            // comment and id, a body with yylxdm set to 1, and an input holding nsrsbh, skpbh,
            // skpkl, keypwd and fplxdm in that order.
            XmlDocument doc = new XmlDocument();
            //加入XML的声明段落,<?xml version="1.0" encoding="gbk"?>
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "gbk", null);
            // DocumentElement is still null on the empty document, so InsertBefore with a null
            // reference node appends the declaration as the first child, and the root added next
            // follows it.
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(xmldecl, root);
            XmlElement e1 = null;

            //加入一个根元素
            e1 = doc.CreateElement("business");
            doc.AppendChild(e1);
            e1.SetAttribute("comment", "购票信息查询");
            // The id attribute names the command; JKSJCXRequest builds the same envelope with
            // JKSJCX here.
            e1.SetAttribute("id", "GPXXCX");

            XmlElement body = doc.CreateElement("body");
            body.SetAttribute("yylxdm", "1");
            e1.AppendChild(body);

            XmlElement input = doc.CreateElement("input");
            body.AppendChild(input);
            XmlElement nsrsbh = doc.CreateElement("nsrsbh");
            // Each value becomes the element's inner text, and XmlDocument escapes characters such
            // as < and & when the document is serialized.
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


            // The same string is stored in the inherited RequestXml and returned; gbk in the
            // declaration is only text within that string, so the byte encoding is decided by
            // whatever writes it out.
            return RequestXml = doc.OuterXml;
        }
    }
}
