/*
 * Builds the invoice-print request as GBK-declared XML. EnCodeRequest creates a business element
 * with id 20004 and comment 发票打印, and a body with attribute yylxdm set to 1. The body gets one
 * child element per field in the order kpzdbs, fplxdm, fpdm, fphm, dylx, dyfs, and the result is
 * returned as a string.
 */
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpServerApi.SkpServerMode
{
    /// <summary>
    /// 发票打印接口
    /// </summary>
    public class FPDYRequest
    {
        public string id { get; set; }
        public string comment { get; set; }

        //报文header

        public string yylxdm { get; set; }


        //报文body

        /// <summary>
        /// 开票终端标识
        /// </summary>
        public string kpzdbs { get; set; }
        /// <summary>
        /// 发票种类代码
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
        /// 打印类型
        /// 1.只允许发票发售状态为发售、已打印、锁定的发票打印操作。2.允许发票发售状态为发售、已打印、锁定、已上报锁死、已抵扣、认证正常的发票打印操作，需弹出一个确认操作 （锁死、已抵扣、认证正常的发票打印之前先冲红洗白）。
        /// </summary>
        public string dylx { get; set; }
        /// <summary>
        /// /// A 直接打印 B支持手工打印选择
        /// </summary>
        public string dyfs { get; set; }
   
        /// <summary>
        /// 请求数据编码
        /// </summary>
        /// <returns></returns>
        public string EnCodeRequest()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration decL = doc.CreateXmlDeclaration("1.0", "gbk", null);
            XmlElement root = doc.DocumentElement;
            // No root exists yet, so the declaration is inserted as the first node and business is
            // appended after it.
            doc.InsertBefore(decL, root);

            XmlElement business = doc.CreateElement("business");
            // These attributes are constants; the id, comment and yylxdm properties are not read
            // here.
            business.SetAttribute("id", "20004");
            business.SetAttribute("comment", "发票打印");
            doc.AppendChild(business);

            XmlElement body = doc.CreateElement("body");
            body.SetAttribute("yylxdm", "1");            //1 - 网络版*2 - 单机版
            business.AppendChild(body);

      
            // Each element's text comes straight from its property, so all fields must be set
            // before the call; dylx and dyfs take the codes listed in their property comments.
            XmlElement xmlkpzdbs = doc.CreateElement("kpzdbs");
            xmlkpzdbs.InnerText = this.kpzdbs;
            body.AppendChild(xmlkpzdbs);

            XmlElement xmlfplxdm = doc.CreateElement("fplxdm");
            xmlfplxdm.InnerText = this.fplxdm;
            body.AppendChild(xmlfplxdm);


            XmlElement xmlfpdm = doc.CreateElement("fpdm");
            xmlfpdm.InnerText = this.fpdm;
            body.AppendChild(xmlfpdm);        

            XmlElement xmlfphm = doc.CreateElement("fphm");
            xmlfphm.InnerText = this.fphm;
            body.AppendChild(xmlfphm);


            XmlElement xmldylx = doc.CreateElement("dylx");
            xmldylx.InnerText = this.dylx;
            body.AppendChild(xmldylx);


            XmlElement xmldyfs = doc.CreateElement("dyfs");
            xmldyfs.InnerText = this.dyfs;
            body.AppendChild(xmldyfs);

            // OuterXml gives a .NET string; gbk is only declared, so the sender must encode the
            // bytes to match.
            return doc.OuterXml;
        }

    }
}
