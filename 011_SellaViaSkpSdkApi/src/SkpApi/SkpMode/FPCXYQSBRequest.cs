/*
 * Builds the FPCXYQSB request XML from six string properties assigned by the caller. EnCodeRequest
 * lays out a gbk declaration, a business root with comment and id attributes, and a body whose
 * yylxdm is fixed at 1. Inside the body is an input element whose children are written in this
 * order: nsrsbh, skpbh, skpkl, fplxdm, keypwd, sjfw. The class keeps no other state, and the text
 * is returned without being stored.
 */
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 电子发票验签失败发票查询请求
    /// </summary>
    public class FPCXYQSBRequest
    {
        public string nsrsbh { get; set; }

        public string skpbh { get; set; }

        public string skpkl { get; set; }

        public string fplxdm { get; set; }

        public string keypwd { get; set; }

        public string sjfw { get; set; }


        /// <summary>
        /// 编码请求数据
        /// </summary>
        /// <returns></returns>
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
            xmlelem.SetAttribute("comment", "发票验签失败查询");
            xmlelem.SetAttribute("id", "FPCXYQSB");
            xmldoc.AppendChild(xmlelem); //添加到<business>节点中  

            var body = xmldoc.CreateElement("body");
            // The literal 1 is written on every request; no property feeds this attribute.
            body.SetAttribute("yylxdm", "1");
            xmlelem.AppendChild(body);

            var input = xmldoc.CreateElement("input");
            body.AppendChild(input);

            // Children are written one by one rather than by reflection, so their order does not
            // depend on GetProperties. A new property needs its own block here to be sent.
            XmlElement nsrsbhE = xmldoc.CreateElement("nsrsbh");
            nsrsbhE.InnerText = this.nsrsbh;
            input.AppendChild(nsrsbhE);


            XmlElement skpbhE = xmldoc.CreateElement("skpbh");
            skpbhE.InnerText = this.skpbh;
            input.AppendChild(skpbhE);

            XmlElement skpklE = xmldoc.CreateElement("skpkl");
            skpklE.InnerText = this.skpkl;
            input.AppendChild(skpklE);

            XmlElement fplxdmE = xmldoc.CreateElement("fplxdm");
            fplxdmE.InnerText = this.fplxdm;
            input.AppendChild(fplxdmE);



            XmlElement keypwdE = xmldoc.CreateElement("keypwd");
            keypwdE.InnerText = this.keypwd;
            input.AppendChild(keypwdE);


            XmlElement sjfwE = xmldoc.CreateElement("sjfw");
            sjfwE.InnerText = this.sjfw;
            input.AppendChild(sjfwE);

            // A property left null still produces its element, only without text.
            return xmldoc.OuterXml;
        }
    }
}
