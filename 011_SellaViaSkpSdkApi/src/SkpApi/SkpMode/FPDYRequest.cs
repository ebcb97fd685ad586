/*
 * Carries the FPDY request fields and converts them both ways. EnCodeRequest writes ten of the
 * eleven string properties as input children in a fixed order, leaving out yylxdm. Decode reads
 * them back. A start handler on business|body copies the yylxdm attribute, and a reflection loop
 * registers an end handler for each public property on business|body|input|<name>. All of this is
 * registered before the XML goes to Document.Open.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.SequelMaxNet;
using System;
using System.Reflection;
using System.Text;
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 电票打印请求
    /// </summary>
    public class FPDYRequest
    {
        /// <summary>
        /// Only Decode sets this, from the body attribute. EnCodeRequest writes the literal 1 into
        /// that attribute instead of this value.
        /// </summary>
        public string yylxdm { get; set; }
        public string nsrsbh { get; set; }
        public string skpbh { get; set; }
        public string skpkl { get; set; }
        public string keypwd { get; set; }
        public string fplxdm { get; set; }
        public string fpdm { get; set; }
        public string fphm { get; set; }
        public string dylx { get; set; }
        public string dyfs { get; set; }
        public string dyjmc { get; set; }





        /// <summary>
        /// Children are written in this order: nsrsbh, skpbh, skpkl, keypwd, fplxdm, fpdm, fphm,
        /// dylx, dyfs, dyjmc. A null property still yields an element without text.
        /// </summary>
        public string EnCodeRequest()
        {
            //创建报文头：
            var xmldoc = new XmlDocument();

            //创建类型声明节点  
            XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "gbk", null);
            xmldoc.AppendChild(node);

            //创建节点  
            XmlElement xmlelem = null;
            xmlelem = xmldoc.CreateElement("business");
            //节点写入属性
            xmlelem.SetAttribute("comment", "发票打印");
            xmlelem.SetAttribute("id", "FPDY");
            xmldoc.AppendChild(xmlelem); //添加到<business>节点中  

            var body = xmldoc.CreateElement("body");
            body.SetAttribute("yylxdm", "1");
            xmlelem.AppendChild(body);

            var input = xmldoc.CreateElement("input");
            body.AppendChild(input);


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

            XmlElement fpdmE = xmldoc.CreateElement("fpdm");
            fpdmE.InnerText = this.fpdm;
            input.AppendChild(fpdmE);


            XmlElement fphmE = xmldoc.CreateElement("fphm");
            fphmE.InnerText = this.fphm;
            input.AppendChild(fphmE);

            XmlElement dylxE = xmldoc.CreateElement("dylx");
            dylxE.InnerText = this.dylx;
            input.AppendChild(dylxE);

            XmlElement dyfsE = xmldoc.CreateElement("dyfs");
            dyfsE.InnerText = this.dyfs;
            input.AppendChild(dyfsE);

            XmlElement dyjmcE = xmldoc.CreateElement("dyjmc");
            dyjmcE.InnerText = this.dyjmc;
            input.AppendChild(dyjmcE);

            


            return xmldoc.OuterXml;
        }

        public void Decode(string xml)
        {
            var doc = new Document();
            // Runs when the body element starts, ahead of the input children, so yylxdm is first
            // taken from the body attribute.
            doc.RegisterStartElementDelegate("business|body", elem =>
            {
                this.yylxdm = elem.Attr("yylxdm").GetString("");
            });
            // The loop also registers yylxdm on business|body|input|yylxdm. An input child with
            // that name would end after the body start and replace the value taken from the
            // attribute.
            var pis = this.GetType().GetProperties();
            for (int i = 0; i < pis.Length; i++)
            {
                PropertyInfo pi = pis[i];
                var propName = pi.Name;
                doc.RegisterEndElementDelegate("business|body|input|" + propName, text =>
                {
                    // pi is a per-iteration local, so each closure targets its own property. Empty
                    // text keeps the current value, and because every property is a string,
                    // ChangeType passes the text through.
                    if (!string.IsNullOrEmpty(text))
                        pi.SetValue(this, Convert.ChangeType(text, pi.PropertyType), null);
                });
            }

            doc.Open(xml);
        }
    }
}
