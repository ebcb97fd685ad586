/*
 * Holds and parses the reply for the FPDY business id: returncode, returnmsg and a list of
 * fpdm/fphm pairs. Decode reads the pairs from business|body|output|dyfpfs|group. It creates one
 * FpItem at each group start and fills it from the fpdm and fphm ends that follow. EnCodeRequest
 * goes the other way and writes the same data as XML. It uses FpItems and Items elements, a layout
 * Decode does not read.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.SequelMaxNet;
using System.Collections.Generic;
using System.Xml;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 电票打印响应
    /// </summary>
    public class FPDYReply
    {
        public FPDYReply()
        {
            FpItems = new List<FpItem>();
        }
        public string returncode { get; set; }
        public string returnmsg { get; set; }
        
        public List<FpItem> FpItems { get; set; }

        /// <summary>
        /// Writes an output element rather than input, with returncode and returnmsg first and the
        /// list after them. FpItems must be non-null; the constructor ensures this unless null is
        /// assigned later.
        /// </summary>
        public string EnCodeRequest()
        {
            var xmldoc = new XmlDocument();

            //创建类型声明节点  
            XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "gbk", null);
            xmldoc.AppendChild(node);

            //创建节点  
            XmlElement xmlelem = null;
            xmlelem = xmldoc.CreateElement("business");
            //节点写入属性
            xmlelem.SetAttribute("comment", "发票打印");
            xmlelem.SetAttribute("id", "FPDY");
            xmldoc.AppendChild(xmlelem); //添加到<business>节点中  

            var body = xmldoc.CreateElement("body");
            body.SetAttribute("yylxdm", "1");
            xmlelem.AppendChild(body);
            var output = xmldoc.CreateElement("output");
            body.AppendChild(output);


            XmlElement returncodeE = xmldoc.CreateElement("returncode");
            returncodeE.InnerText = this.returncode;
            output.AppendChild(returncodeE);

            XmlElement returnmsgE = xmldoc.CreateElement("returnmsg");
            returnmsgE.InnerText = this.returnmsg;
            output.AppendChild(returnmsgE);

            var ItemsE = xmldoc.CreateElement("FpItems");
            // The sun attribute carries the item count, so three items give sun="3".
            ItemsE.SetAttribute("sun",this.FpItems.Count.ToString());
            output.AppendChild(ItemsE);

            // iii is a 1-based position, so three items are tagged count="1", "2" and "3" in list
            // order.
            var iii = 1;
            foreach (var i in this.FpItems)
            {
                var Items1 = xmldoc.CreateElement("Items");
                Items1.SetAttribute("count", iii.ToString());
                ItemsE.AppendChild(Items1);
                iii++;

                XmlElement fpdm = xmldoc.CreateElement("fpdm");
                fpdm.InnerText = i.fpdm ;
                Items1.AppendChild(fpdm);

                XmlElement fphm = xmldoc.CreateElement("fphm");
                fphm.InnerText = i.fphm;
                Items1.AppendChild(fphm);
            }

            return xmldoc.OuterXml;
        }

        public void Decode(string xml)
        {
            var doc = new Document();
          

            // The list is reset before parsing, so items from an earlier Decode call do not
            // remain.
            this.FpItems = new List<FpItem>();
            FpItem fpItem = null;

            doc.RegisterStartElementDelegate("business|body|output|dyfpfs|group", text =>
            {
                fpItem = new FpItem();
                this.FpItems.Add(fpItem);
            });

            // These handlers write into the latest group's item through the shared fpItem. fpItem
            // is null before the first group start, so an fpdm or fphm outside a group would
            // throw.
            doc.RegisterEndElementDelegate("business|body|output|dyfpfs|group|fpdm", text =>
            {
                fpItem.fpdm = text;
            });
            doc.RegisterEndElementDelegate("business|body|output|dyfpfs|group|fphm", text =>
            {
                fpItem.fphm = text;
            });


            // Handlers exist only for returncode, returnmsg and the group pairs; no other output
            // element is registered.
            doc.RegisterEndElementDelegate("business|body|output|returncode", text =>
            {
                 this.returncode = text;
            });
            doc.RegisterEndElementDelegate("business|body|output|returnmsg", text =>
            {
                this.returnmsg = text;
            });


            doc.Open(xml);
        }
    }

    public class FpItem
    {
        public string fpdm { get; set; }

        public string fphm { get; set; }
    }
}
