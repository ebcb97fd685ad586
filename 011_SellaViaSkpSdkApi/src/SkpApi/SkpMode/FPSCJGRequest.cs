/*
 * Serializes seven string properties into FPSCJG request XML. EnCode builds the gbk declaration,
 * the business root with comment and id, a body with yylxdm fixed at 1, and an input element. It
 * then adds one child per public property found by reflection, so svrIp and svrPort are sent as
 * elements like the rest.
 */
using SellaVia.Common.Util.Helpers;
using System.Reflection;
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 电票上传结果请求
    /// </summary>
    public class FPSCJGRequest
    {
        public string nsrsbh { get; set; }
        public string skpbh { get; set; }
        public string skpkl { get; set; }
        public string keypwd { get; set; }
        public string svrIp { get; set; }
        public string svrPort { get; set; }
        public string fplxdm { get; set; }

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
            xmlelem.SetAttribute("comment", "发票上传结果");
            xmlelem.SetAttribute("id", "FPSCJG");
            xml.AppendChild(xmlelem); //添加到<business>节点中  

            var body = xml.CreateElement("body");
            body.SetAttribute("yylxdm", "1");
            xmlelem.AppendChild(body);
            var input = xml.CreateElement("input");
            body.AppendChild(input);
            // Names and order follow GetProperties, which .NET does not promise to return in
            // declaration order. Adding a public property adds an element automatically.
            var pis = this.GetType().GetProperties();

            foreach (var p in pis)
            {
                XmlElement element = xml.CreateElement(p.Name);
                var val = p.GetValue(this, null);
                // A null value still gets an element, just with no text.
                if (val != null)
                    element.InnerText = val.ToString();
                input.AppendChild(element);
            }

            return xml.OuterXml;
        }

    }
}
