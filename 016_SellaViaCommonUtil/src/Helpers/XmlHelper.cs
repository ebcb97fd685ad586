/*
 * XML text utilities. FormatXml reparses a document and writes it back indented. RemoveAllTag cuts
 * delimited spans by plain substring search, without parsing, and reports failure through an out
 * parameter instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace SellaVia.Common.Util.Helpers
{
    public static class XmlHelper
    {
        /// <summary>
        /// Indented copy of the XML text.
        /// </summary>
        public static string FormatXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb))
            using (XmlTextWriter writer = new XmlTextWriter(sw) { Formatting = Formatting.Indented })
            {
                doc.WriteTo(writer);
            }
            // The writers are disposed, and so flushed, before the builder is read.
            return sb.ToString();
        }

        /// <summary>
        /// Cuts every span from startTag through endTag; on failure returns "" and the reason in error.
        /// </summary>
        public static string RemoveAllTag(string xml, string startTag, string endTag, out string error)
        {
            error = "";
            try
            {
                StringBuilder sb = new StringBuilder();
                int pos = 0;
                while (true)
                {
                    int s = xml.IndexOf(startTag, pos, StringComparison.Ordinal);
                    if (s < 0) break;
                    int e = xml.IndexOf(endTag, s + startTag.Length, StringComparison.Ordinal);
                    if (e < 0) throw new FormatException("缺少结束标记" + endTag);
                    // Keeps the text before the span and moves past its end tag, so
                    // "a<x>1</x>b<x>2</x>c" with "<x>" and "</x>" gives "abc". Nested start tags
                    // are not paired: each span stops at the first endTag found after its start.
                    sb.Append(xml, pos, s - pos);
                    pos = e + endTag.Length;
                }
                sb.Append(xml, pos, xml.Length - pos);
                return sb.ToString();
            }
            catch (Exception ex)
            {
                error = ex.Message;
                // A call that succeeds and removes everything also returns "", so only error tells
                // the two cases apart.
                return "";
            }
        }
    }
}
