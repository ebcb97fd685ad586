/*
 * Encodes a request as gbk-declared XML: a business root with fixed id 10005 and a fixed comment,
 * a body with yylxdm "1", and five body children carrying nsrsbh, kpzdbs, fplxdm, fpzt and lgqxx
 * as text.
 */
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpServerApi.SkpServerMode
{
    /// <summary>
    /// 发票领购请求
    /// </summary>
    public class FPLGRequest
    {
        public string id { get; set; }
        public string comment { get; set; }                         //描述
        public string yylxdm { get; set; }                           //应用类型代码
        public string nsrsbh { get; set; }                           //    开票企业代码
        public string kpzdbs { get; set; }                           //    开票终端标识
        public string fplxdm { get; set; }                           //    发票种类代码
        public string fpzt { get; set; }                             //发票状态
        public string lgqxx { get; set; }                          //    领购期信息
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
            // InsertBefore against the still-null DocumentElement appends, which places the
            // declaration before the business root added next.
            doc.InsertBefore(xmldecl, root);

            XmlElement elementBusiness = doc.CreateElement("business");
            elementBusiness.SetAttribute("id", "10005");
            elementBusiness.SetAttribute("comment", "发票领购信息查询");

            doc.AppendChild(elementBusiness);
            XmlElement bodyElement = doc.CreateElement("body");
            bodyElement.SetAttribute("yylxdm", "1");
            elementBusiness.AppendChild(bodyElement);


            // Children are appended straight to body with no input wrapper, in the order nsrsbh,
            // kpzdbs, fplxdm, fpzt, lgqxx; values pass through unchecked.
            XmlElement nsrsbhElement = doc.CreateElement("nsrsbh");
            nsrsbhElement.InnerText = nsrsbh;
            bodyElement.AppendChild(nsrsbhElement);

            XmlElement kpzdbsElement = doc.CreateElement("kpzdbs");
            kpzdbsElement.InnerText = kpzdbs;
            bodyElement.AppendChild(kpzdbsElement);

            XmlElement fplxdmElement = doc.CreateElement("fplxdm");
            fplxdmElement.InnerText = fplxdm;
            bodyElement.AppendChild(fplxdmElement);

            XmlElement fpztElement = doc.CreateElement("fpzt");
            fpztElement.InnerText = fpzt;
            bodyElement.AppendChild(fpztElement);

            // lgqxx is written as one text value; any inner structure it has is neither parsed nor
            // split here.
            XmlElement lgqxxElement = doc.CreateElement("lgqxx");
            lgqxxElement.InnerText = lgqxx;
            bodyElement.AppendChild(lgqxxElement);

      
            // Returns a string; the gbk declaration only labels it, so the byte encoding is up to
            // the sender.
            return doc.OuterXml;


        }
    }
}
