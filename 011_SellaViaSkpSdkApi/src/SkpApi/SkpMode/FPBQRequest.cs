/*
 * Builds request XML from seven string properties. EnCodeRequest creates a gbk-labelled
 * declaration and a business root with fixed comment and id attributes. Under the root it adds a
 * body carrying yylxdm "1" and an input element whose children hold the property values. It
 * returns the whole document as text.
 */
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    public class FPBQRequest
    {
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string nsrsbh { get; set; }
        /// <summary>
        /// 盘编号
        /// </summary>
        public string skpbh { get; set; }
        /// <summary>
        /// 盘口令
        /// </summary>
        public string skpkl { get; set; }
        /// <summary>
        /// 开票密码
        /// </summary>
        public string keypwd { get; set; }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string fplxdm { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fpdm { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string fphm { get; set; }

        /// <summary>
        /// 编码请求
        /// </summary>
        /// <returns></returns>
        public string EnCodeRequest()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            // The declaration only labels the text as gbk. OuterXml returns a .NET string, so
            // turning it into gbk bytes is left to whoever sends it.
            xmldecl = doc.CreateXmlDeclaration("1.0", "gbk", null);
            // DocumentElement is still null on the empty document, and InsertBefore with a null
            // reference node appends, so the declaration becomes the first node and business
            // follows it.
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(xmldecl, root);

            XmlElement elementBusiness = doc.CreateElement("business");
            elementBusiness.SetAttribute("comment", "发票补签");
            elementBusiness.SetAttribute("id", "FPBQ");
            doc.AppendChild(elementBusiness);
            XmlElement bodyElement = doc.CreateElement("body");
            bodyElement.SetAttribute("yylxdm", "1");
            elementBusiness.AppendChild(bodyElement);

            // The values sit under body/input here, while the server-side requests in this
            // document put their values directly under body.
            XmlElement inputElement = doc.CreateElement("input");//body下的
            bodyElement.AppendChild(inputElement);

            // Values are written as element text without validation, in the order nsrsbh, skpbh,
            // skpkl, keypwd, fplxdm, fpdm, fphm.
            XmlElement nsrsbhElement = doc.CreateElement("nsrsbh");
            nsrsbhElement.InnerText = nsrsbh;
            inputElement.AppendChild(nsrsbhElement);


            XmlElement skpbhElement = doc.CreateElement("skpbh");
            skpbhElement.InnerText = skpbh;
            inputElement.AppendChild(skpbhElement);

            XmlElement skpklElement = doc.CreateElement("skpkl");
            skpklElement.InnerText = skpkl;
            inputElement.AppendChild(skpklElement);

            XmlElement keypwdElement = doc.CreateElement("keypwd");
            keypwdElement.InnerText = keypwd;
            inputElement.AppendChild(keypwdElement);

            XmlElement fplxdmElement = doc.CreateElement("fplxdm");
            fplxdmElement.InnerText = fplxdm;
            inputElement.AppendChild(fplxdmElement);

            XmlElement fpdmElement = doc.CreateElement("fpdm");
            fpdmElement.InnerText = fpdm;
            inputElement.AppendChild(fpdmElement);

            XmlElement fphmElement = doc.CreateElement("fphm");
            fphmElement.InnerText = fphm;
            inputElement.AppendChild(fphmElement);


            return doc.OuterXml;


        }
    }
}
