/*
 * Encodes a gbk-declared XML request whose business root has fixed id 20003 and a fixed comment.
 * Its body carries yylxdm "1" and three children: fplxdm, top and left.
 */
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpServerApi.SkpServerMode
{
    /// <summary>
    /// 页边距设置请求
    /// </summary>
    public class YBJSZRequest
    {
        public string id { get; set; }
        public string comment { get; set; }                         //描述
        public string yylxdm { get; set; }                           //应用类型代码
        public string fplxdm { get; set; }                           //    发票类型代码
        /// <summary>
        /// top and left are strings and go into the XML as given, so their formatting, such as
        /// decimal places, is chosen by the caller.
        /// </summary>
        public string top { get; set; }                             //    顶端设置值
        public string left { get; set; }                          //    左侧设置值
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
            // With the document still empty, InsertBefore against the null DocumentElement
            // appends, so the declaration comes before the business root.
            doc.InsertBefore(xmldecl, root);

            XmlElement elementBusiness = doc.CreateElement("business");
            elementBusiness.SetAttribute("id", "20003");
            elementBusiness.SetAttribute("comment", "页边距设置");
            doc.AppendChild(elementBusiness);
            XmlElement bodyElement = doc.CreateElement("body");
            bodyElement.SetAttribute("yylxdm", "1");
            elementBusiness.AppendChild(bodyElement);

            XmlElement fplxdmElement = doc.CreateElement("fplxdm");
            fplxdmElement.InnerText = fplxdm;
            bodyElement.AppendChild(fplxdmElement);


            XmlElement topElement = doc.CreateElement("top");
            topElement.InnerText = top;
            bodyElement.AppendChild(topElement);

            XmlElement leftElement = doc.CreateElement("left");
            leftElement.InnerText = left;
            bodyElement.AppendChild(leftElement);


            // Only a string is returned; the gbk label in the declaration does not encode it, so
            // converting it to bytes is left to the sender.
            return doc.OuterXml;


        }
    }
}
