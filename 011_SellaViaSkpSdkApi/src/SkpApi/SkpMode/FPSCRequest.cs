/*
 * Converts the FPSC request between nine string properties and XML. EnCode writes a gbk
 * declaration, the business root with comment and id, a body whose yylxdm is the literal 1, and an
 * input element with one child per public property. Decode registers a handler per property on
 * business|body|input|<name>, the path EnCode writes. Only after that does it hand the text to
 * Document.Open.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.SequelMaxNet;
using System;
using System.Reflection;
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 电票上传请求实体类
    /// </summary>
    public class FPSCRequest
    {
        public string nsrsbh { get; set; }
        public string skpbh { get; set; }
        public string skpkl { get; set; }
        public string keypwd { get; set; }
        public string svrIp { get; set; }
        public string svrPort { get; set; }
        public string fplxdm { get; set; }
        public string fpzs { get; set; }
        public string czlx { get; set; }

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
            xmlelem.SetAttribute("comment", "发票上传");
            xmlelem.SetAttribute("id", "FPSC");
            xml.AppendChild(xmlelem); //添加到<business>节点中  

            var body = xml.CreateElement("body");
            body.SetAttribute("yylxdm", "1");
            xmlelem.AppendChild(body);
            var input = xml.CreateElement("input");
            body.AppendChild(input);
            // Element names come straight from property names, so renaming a property renames its
            // element. Their order comes from GetProperties, which .NET does not guarantee to
            // match declaration order.
            var pis =this.GetType().GetProperties();

            foreach(var p in pis)
            {
                XmlElement element= xml.CreateElement(p.Name);
                var val = p.GetValue(this, null);
                // A null value leaves its element without text, so every property is present in
                // the output.
                if(val!=null)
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
                // Each closure holds its own pi, and empty text leaves the property unchanged. All
                // properties are strings, so ChangeType passes the text through.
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
