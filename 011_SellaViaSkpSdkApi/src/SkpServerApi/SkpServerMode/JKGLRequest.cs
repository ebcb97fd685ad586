/*
 * Encodes a gbk-declared XML request. It has a business root with fixed id 10002 and a fixed
 * comment, and a body with yylxdm "1" and two children, kpzdbs then fplxdm, holding the property
 * text.
 */
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpServerApi.SkpServerMode
{
    /// <summary>
    /// 获取监控数据请求
    /// </summary>
    public class JKGLRequest
    {
        public string id { get; set; }
        public string comment { get; set; }
        public string yylxdm { get; set; }
        public string kpzdbs { get; set; }
        public string fplxdm { get; set; }
        /// <summary>
        /// 编码请求
        /// </summary>
        /// <returns></returns>
        public string EnCodeRequest()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "gbk", null);
            XmlElement root = doc.DocumentElement;
            // The document is still empty, so DocumentElement is null and InsertBefore appends the
            // declaration as the first node.
            doc.InsertBefore(xmldecl, root);

            XmlElement elementBusiness = doc.CreateElement("business");
            elementBusiness.SetAttribute("id", "10002");
            elementBusiness.SetAttribute("comment", "获取监控管理数据");
            doc.AppendChild(elementBusiness);
            XmlElement bodyElement = doc.CreateElement("body");
            bodyElement.SetAttribute("yylxdm", "1");
            elementBusiness.AppendChild(bodyElement);

            // kpzdbs and fplxdm are copied without checks, directly under body with no input
            // wrapper.
            XmlElement kpzdbsElement = doc.CreateElement("kpzdbs");
            kpzdbsElement.InnerText = kpzdbs;
            bodyElement.AppendChild(kpzdbsElement);

            XmlElement fplxdmElement = doc.CreateElement("fplxdm");
            fplxdmElement.InnerText = fplxdm;
            bodyElement.AppendChild(fplxdmElement);

      
            return doc.OuterXml;


        }
    }
}
