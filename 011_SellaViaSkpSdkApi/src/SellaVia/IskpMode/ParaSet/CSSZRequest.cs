/*
 * Builds the parameter-setting request as GBK-declared XML: a business element with id 20001 and
 * comment 参数设置, holding a body whose children carry servletip, servletport and keypwd.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SellaVia.IskpMode.ParaSet
{
    /// <summary>
    /// 参数设置请求命令数据QYDZFP.fwq.SetConfiguration
    /// </summary>
    public class CSSZRequest
    {
        public string id { get; set; }
        public string comment { get; set; }

        //报文header
        public string yylxdm { get; set; }

        //报文body
        /// <summary>
        /// 证书服务端ip
        /// </summary>
        public string servletip { get; set; }
        /// <summary>
        /// 证书服务端port
        /// </summary>
        public string servletport { get; set; }
        /// <summary>
        /// 证书服务端keypwd
        /// </summary>
        public string keypwd { get; set; }
    
        /// <summary>
        /// 请求数据编码
        /// </summary>
        /// <returns></returns>
        public string EnCodeRequest()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration decL = doc.CreateXmlDeclaration("1.0", "gbk", null);
            // DocumentElement is still null here, so InsertBefore places the declaration as the
            // document's first node.
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(decL, root);

            XmlElement business = doc.CreateElement("business");
            // id, comment and the body's yylxdm are written as fixed values; setting the matching
            // properties does not change the XML.
            business.SetAttribute("id", "20001");
            business.SetAttribute("comment", "参数设置");
            doc.AppendChild(business);

            XmlElement body = doc.CreateElement("body");
            body.SetAttribute("yylxdm", "1");            //1 - 网络版*2 - 单机版
            business.AppendChild(body);

           

            XmlElement xmlservletip = doc.CreateElement("servletip");
            xmlservletip.InnerText = this.servletip;
            body.AppendChild(xmlservletip);

            XmlElement xmlservletport = doc.CreateElement("servletport");
            xmlservletport.InnerText = this.servletport;
            body.AppendChild(xmlservletport);


            XmlElement xmlkeypwd = doc.CreateElement("keypwd");
            xmlkeypwd.InnerText = this.keypwd;
            body.AppendChild(xmlkeypwd);        

            // OuterXml is a .NET string; gbk is only named in the declaration, and whoever sends
            // the text encodes the bytes.
            return doc.OuterXml;
        }
    }
}
