/*
 * Converts five string properties to and from XML under the FPCXWSC business id, using reflection
 * instead of naming each field. EnCode writes one input child per public property. Decode
 * registers a handler per property on business|body|input|<name>, the same path that EnCode
 * writes. All handlers are in place before the XML is passed to Document.Open.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.SequelMaxNet;
using System;
using System.Reflection;
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    public class FPCXWSCRequest
    {
        public string nsrsbh { get; set; }
        public string skpbh { get; set; }
        public string skpkl { get; set; }
        public string fplxdm { get; set; }
        public string keypwd { get; set; }
       

        public string EnCode()
        {
            var xml = new XmlDocument();

            //创建类型声明节点  
            XmlNode node = xml.CreateXmlDeclaration("1.0", "gbk", null);
            xml.AppendChild(node);

            //创建节点  
            XmlElement xmlelem = null;
            xmlelem = xml.CreateElement("business");
            //节点写入属性
            xmlelem.SetAttribute("comment", "查询未上传发票数量");
            xmlelem.SetAttribute("id", "FPCXWSC");
            xml.AppendChild(xmlelem); //添加到<Node>节点中  

            var body = xml.CreateElement("body");
            body.SetAttribute("yylxdm", "1");
            xmlelem.AppendChild(body);
            var input = xml.CreateElement("input");
            body.AppendChild(input);
            // Element names and order come from GetProperties, which .NET does not guarantee to
            // return in declaration order. Any public property added to the class becomes an extra
            // input element.
            var pis=this.GetType().GetProperties();

            foreach (var p in pis)
            {
                XmlElement element= xml.CreateElement(p.Name);
                var val = p.GetValue(this, null);
                // A null value still yields an element without text, so all five names are present
                // in the output.
                if (val != null)
                    element.InnerText = val.ToString();
                input.AppendChild(element);
            }

            return xml.OuterXml;
        }

        public void Decode(string xml)
        {
            var doc = new Document();
            var pis = this.GetType().GetProperties();
            for (int i = 0; i < pis.Length; i++)
            {
                PropertyInfo pi = pis[i];
                var propName = pi.Name;
                // pi is a fresh local on each iteration, so each closure targets its own property.
                // Empty text leaves that property untouched.
                doc.RegisterEndElementDelegate("business|body|input|" + propName, text =>
                {
                    if (!string.IsNullOrEmpty(text))
                        pi.SetValue(this, Convert.ChangeType(text, pi.PropertyType), null);
                });
            }

            doc.Open(xml);
        }
    }
}
