/*
 * Builds the XML request text for the FPCX business id from eight string properties that the
 * caller sets beforehand. EnCodeRequest creates a gbk declaration and a business root carrying
 * comment and id attributes. Under that it adds a body whose yylxdm attribute is fixed at 1, and
 * an input element with one child per property in a fixed order. It then stores the finished text
 * in the inherited RequestXml and returns it.
 */
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 代开电子发票发票查询请求
    /// </summary>
    public class FPCXRequest : NiseBaseRequest
    {
        private string _nsrsbh = null;

        public string nsrsbh
        {
            get { return _nsrsbh; }
            set { _nsrsbh = value; }
        }

        private string _skpbh = null;

        public string skpbh
        {
            get { return _skpbh; }
            set { _skpbh = value; }
        }

        private string _skpkl = null;

        public string skpkl
        {
            get { return _skpkl; }
            set { _skpkl = value; }
        }

        public string keypwd { get; set; }

        private string _fplxdm = null;

        public string fplxdm
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        private string _cxfs = null;

        public string cxfs
        {
            get { return _cxfs; }
            set { _cxfs = value; }
        }

        private string _cxtj = null;

        public string cxtj
        {
            get { return _cxtj; }
            set { _cxtj = value; }
        }

        public string cxlx { get; set; } 

        /// <summary>
        /// Each call rebuilds the whole document from the current property values and overwrites
        /// RequestXml. No other member of this class reads the properties.
        /// </summary>
        public string EnCodeRequest()
        {
            //创建报文头：
            var xmldoc = new XmlDocument();

            //创建类型声明节点  
            XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "gbk", null);
            // The declaration is appended before the root so it comes first in the output. An
            // XmlDocument takes only one root element, so business must be the single element
            // child.
            xmldoc.AppendChild(node);

            //创建节点  
            XmlElement xmlelem = null;
            xmlelem = xmldoc.CreateElement("business");
            //节点写入属性
            xmlelem.SetAttribute("comment", "发票查询");
            xmlelem.SetAttribute("id", "FPCX");
            xmldoc.AppendChild(xmlelem); //添加到<business>节点中  

            var body = xmldoc.CreateElement("body");
            // Every request gets the literal 1 here; no property controls this attribute.
            body.SetAttribute("yylxdm", "1");
            xmlelem.AppendChild(body);
            var input = xmldoc.CreateElement("input");
            body.AppendChild(input);
            // These statements fix the child order: nsrsbh, skpbh, skpkl, keypwd, fplxdm, cxfs,
            // cxtj, cxlx. A property left null still produces its element, just without content.
            XmlElement nsrsbhE = xmldoc.CreateElement("nsrsbh");
            nsrsbhE.InnerText = this.nsrsbh;
            input.AppendChild(nsrsbhE);
            XmlElement skpbhE = xmldoc.CreateElement("skpbh");
            skpbhE.InnerText = this.skpbh;
            input.AppendChild(skpbhE);
            XmlElement skpklE = xmldoc.CreateElement("skpkl");
            skpklE.InnerText = this.skpkl;
            input.AppendChild(skpklE);
            XmlElement keypwdE = xmldoc.CreateElement("keypwd");
            keypwdE.InnerText = this.keypwd;
            input.AppendChild(keypwdE);

            
            XmlElement fplxdmE = xmldoc.CreateElement("fplxdm");
            fplxdmE.InnerText = this.fplxdm;
            input.AppendChild(fplxdmE);

            XmlElement cxfsE = xmldoc.CreateElement("cxfs");
            cxfsE.InnerText = this.cxfs;
            input.AppendChild(cxfsE);

            XmlElement cxtjE = xmldoc.CreateElement("cxtj");
            cxtjE.InnerText = this.cxtj;
            input.AppendChild(cxtjE);


            XmlElement cxlxE = xmldoc.CreateElement("cxlx");
            cxlxE.InnerText = this.cxlx;
            input.AppendChild(cxlxE);

            // The assignment stores the text in RequestXml before returning it, so RequestXml
            // holds the latest call's output. OuterXml is a .NET string, so the gbk in the
            // declaration is only text until something writes it out as bytes.
            return this.RequestXml=xmldoc.OuterXml;
        }
    }
}
