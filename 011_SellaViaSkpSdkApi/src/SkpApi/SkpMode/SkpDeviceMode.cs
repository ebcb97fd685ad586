/*
 * Builds the XML requests sent to the device and fills reply objects from its answers. Each
 * request class passes its command comment, id and field name/value pairs to SkpXml.EnCode, which
 * wraps them in a business/body/input frame. Each reply class hands the answer to SkpXml.Decode,
 * which uses reflection to map elements under business|body|output onto its public properties by
 * name. RESPONSE_FPKJ does the same mapping for the invoice issuing result under
 * business|RESPONSE_COMMON_FPKJ, and SkpAccessEvent carries a single access flag.
 */
using System;
using System.Reflection;
using System.Xml;
using SellaVia.Common.Util.SequelMaxNet;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// Device frame shared by the requests below: business/body(yylxdm=1)/input children in the
    /// order given; replies are read from business|body|output into same-named properties.
    /// </summary>
    internal static class SkpXml
    {
        /// <summary>
        /// nameValues is read in pairs, name then value, so ("fplxdm", "004", "top", "5") yields
        /// &lt;fplxdm&gt;004&lt;/fplxdm&gt;&lt;top&gt;5&lt;/top&gt; under input; a trailing name
        /// without a value is dropped by the i + 1 &lt; Length test.
        /// </summary>
        public static string EnCode(string comment, string id, params string[] nameValues)
        {
            XmlDocument doc = new XmlDocument();
            // The declaration names gbk, but OuterXml returns a .NET string, so the text is only
            // GBK bytes if the caller encodes it that way.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "gbk", null));
            XmlElement business = doc.CreateElement("business");
            business.SetAttribute("comment", comment);
            business.SetAttribute("id", id);
            doc.AppendChild(business);
            XmlElement body = doc.CreateElement("body");
            body.SetAttribute("yylxdm", "1");
            business.AppendChild(body);
            XmlElement input = doc.CreateElement("input");
            body.AppendChild(input);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                XmlElement e = doc.CreateElement(nameValues[i]);
                e.InnerText = nameValues[i + 1];
                input.AppendChild(e);
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// Registers one handler per public property of reply, keyed by the path
        /// business|body|output|&lt;property name&gt;, and then parses xml once. A property with no
        /// matching element, or whose element has empty text, keeps its current value.
        /// </summary>
        public static void Decode(object reply, string xml)
        {
            Document doc = new Document();
            foreach (PropertyInfo pi in reply.GetType().GetProperties())
            {
                // A per-iteration copy, so each handler sets its own property.
                PropertyInfo p = pi;
                doc.RegisterEndElementDelegate("business|body|output|" + p.Name, text =>
                {
                    // Convert.ChangeType turns the text into the property's type: for
                    // SKPXXCXReply.kpjh, "3" becomes the int 3, while non-numeric text makes the
                    // handler throw FormatException.
                    if (!string.IsNullOrEmpty(text))
                        p.SetValue(reply, Convert.ChangeType(text, p.PropertyType), null);
                });
            }
            doc.Open(xml);
        }
    }

    public class SKPXXCXRequest
    {
        public string skpkl { get; set; }

        public SKPXXCXRequest(string skpkl)
        {
            this.skpkl = skpkl;
        }

        public string EnCodeRequest()
        {
            return SkpXml.EnCode("税控盘信息查询", "SKPXXCX", "skpkl", skpkl);
        }
    }

    /// <summary>
    /// Property names must match the output element names exactly for Decode to fill them.
    /// </summary>
    public class SKPXXCXReply
    {
        public string skpbh { get; set; }
        public string nsrsbh { get; set; }
        public string nsrmc { get; set; }
        public string swjgdm { get; set; }
        public string swjgmc { get; set; }
        public string fplxdm { get; set; }
        public string dqsz { get; set; }
        public string qysj { get; set; }
        public string bbh { get; set; }
        /// <summary>
        /// kpjh is the only non-string property here, so it is the one that goes through a real
        /// type conversion in Decode.
        /// </summary>
        public int kpjh { get; set; }
        public string qylx { get; set; }
        public string blxx { get; set; }
        public string qtkzxx { get; set; }
        public string returncode { get; set; }
        public string returnmsg { get; set; }

        public void Decode(string xml)
        {
            SkpXml.Decode(this, xml);
        }
    }

    /// <summary>
    /// 打印机页边距设置
    /// </summary>
    public class SZDyjRequest
    {
        public string fplxdm { get; set; }
        public string top { get; set; }
        public string left { get; set; }

        public string EnCodeRequest()
        {
            return SkpXml.EnCode("打印机页边距设置", "SZDYJ", "fplxdm", fplxdm, "top", top, "left", left);
        }
    }

    public class SZDYJReply
    {
        /// <summary>
        /// Only the return code and message are read from this reply.
        /// </summary>
        public string returncode { get; set; }
        public string returnmsg { get; set; }

        public void Decode(string xml)
        {
            SkpXml.Decode(this, xml);
        }
    }

    /// <summary>
    /// 商品编码导入
    /// </summary>
    public class SPBMDRRequest
    {
        public string sjkczlx { get; set; }
        public string wjlj { get; set; }

        public string EnCodeRequest()
        {
            return SkpXml.EnCode("商品编码导入", "SPBMDR", "sjkczlx", sjkczlx, "wjlj", wjlj);
        }
    }

    public class SkpAccessEvent : EventArgs
    {
        public bool IsAccessing { get; private set; }

        public SkpAccessEvent(bool isAccessing)
        {
            IsAccessing = isAccessing;
        }
    }

    /// <summary>
    /// Result file of kp.exe (RESPONSE_COMMON_FPKJ), the pair of REQUEST_FPKJ; RETURNCODE "000" is success.
    /// </summary>
    public class RESPONSE_FPKJ
    {
        public string FPQQLSH { get; set; }
        public string JQBH { get; set; }
        public string FP_DM { get; set; }
        public string FP_HM { get; set; }
        public string FP_MW { get; set; }
        public string JYM { get; set; }
        public string KPRQ { get; set; }
        public string BZ { get; set; }
        public string RETURNCODE { get; set; }
        public string RETURNMSG { get; set; }

        /// <summary>
        /// Same reflection mapping as SkpXml.Decode, but on business|RESPONSE_COMMON_FPKJ and
        /// without type conversion. It works only because every property is a string; a property of
        /// another type would make SetValue throw ArgumentException.
        /// </summary>
        public void Decode(string xml)
        {
            Document doc = new Document();
            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                PropertyInfo p = pi;
                doc.RegisterEndElementDelegate("business|RESPONSE_COMMON_FPKJ|" + p.Name, text =>
                {
                    if (!string.IsNullOrEmpty(text))
                        p.SetValue(this, text, null);
                });
            }
            doc.Open(xml);
        }
    }
}
