/*
 * Streams an XML string once with XmlReader and calls path-keyed delegates as elements open and
 * close. Open keeps two parallel stacks, one of open element names and one of text buffers. The
 * current path is the names joined by "|", and each buffer collects only the direct text of its
 * element. Delegates must be registered before Open, because the dictionaries are consulted during
 * the read. Element and Attribute wrap the attributes handed to start delegates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace SellaVia.Common.Util.SequelMaxNet
{
    /// <summary>
    /// Forward-only XML reader: delegates are registered for element paths (names from the root joined by "|")
    /// and called at the start tag (with the element) and at the end tag (with the element's text).
    /// Exceptions thrown by a delegate leave Open.
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Start delegates per path; several may share a path, and they are called in registration
        /// order.
        /// </summary>
        private readonly Dictionary<string, List<Action<Element>>> _starts = new Dictionary<string, List<Action<Element>>>();
        private readonly Dictionary<string, List<Action<string>>> _ends = new Dictionary<string, List<Action<string>>>();

        public void RegisterStartElementDelegate(string path, Action<Element> action)
        {
            if (!_starts.ContainsKey(path)) _starts[path] = new List<Action<Element>>();
            _starts[path].Add(action);
        }

        public void RegisterEndElementDelegate(string path, Action<string> action)
        {
            if (!_ends.ContainsKey(path)) _ends[path] = new List<Action<string>>();
            _ends[path].Add(action);
        }

        /// <summary>
        /// The whole file is decoded with the given encoding first and then parsed as a string.
        /// </summary>
        public void OpenFile(string filePath, Encoding encoding)
        {
            Open(File.ReadAllText(filePath, encoding));
        }

        /// <summary>
        /// Reads the XML text; an encoding named in its declaration is not applied (the text is already decoded).
        /// </summary>
        public void Open(string xml)
        {
            // DTDs are skipped rather than rejected, and comments never reach the switch.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, IgnoreComments = true };
            List<string> names = new List<string>();
            List<StringBuilder> texts = new List<StringBuilder>();
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            names.Add(reader.LocalName);
                            texts.Add(new StringBuilder());
                            // For <root><item> the path is "root|item"; local names are used, so
                            // namespace prefixes drop out.
                            string path = string.Join("|", names);
                            // Read before the attributes are visited, because a self-closing
                            // element produces no EndElement node to close it.
                            bool isEmpty = reader.IsEmptyElement;
                            List<Action<Element>> starts;
                            if (_starts.TryGetValue(path, out starts))
                            {
                                // Attributes are collected only when some start delegate is
                                // registered for this path.
                                Element element = new Element(ReadAttributes(reader));
                                foreach (Action<Element> a in starts) a(element);
                            }
                            // Pops the element at once so the two stacks stay balanced.
                            if (isEmpty) EndElement(names, texts);
                            break;
                        case XmlNodeType.Text:
                        case XmlNodeType.CDATA:
                        case XmlNodeType.SignificantWhitespace:
                            // Nodes of type Whitespace are not collected. Text goes to the
                            // innermost open element, so in <a>x<b>y</b>z</a> b ends with "y" and
                            // a ends with "xz".
                            if (texts.Count > 0) texts[texts.Count - 1].Append(reader.Value);
                            break;
                        case XmlNodeType.EndElement:
                            EndElement(names, texts);
                            break;
                    }
                }
            }
        }

        private void EndElement(List<string> names, List<StringBuilder> texts)
        {
            // The path is built before popping, so end delegates use the same key as start
            // delegates.
            string path = string.Join("|", names);
            string text = texts[texts.Count - 1].ToString();
            names.RemoveAt(names.Count - 1);
            texts.RemoveAt(texts.Count - 1);
            List<Action<string>> ends;
            if (_ends.TryGetValue(path, out ends))
                foreach (Action<string> a in ends) a(text);
        }

        private static Dictionary<string, string> ReadAttributes(XmlReader reader)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    attributes[reader.LocalName] = reader.Value;
                } while (reader.MoveToNextAttribute());
                // Returns the reader to the element node after walking the attributes.
                reader.MoveToElement();
            }
            return attributes;
        }
    }

    /// <summary>
    /// An element at its start tag: its attributes.
    /// </summary>
    public class Element
    {
        private readonly Dictionary<string, string> _attributes;

        public Element(Dictionary<string, string> attributes)
        {
            _attributes = attributes;
        }

        public Attribute Attr(string name)
        {
            string value;
            return new Attribute(_attributes.TryGetValue(name, out value) ? value : null);
        }
    }

    /// <summary>
    /// An attribute value, with a default when it is absent or does not fit.
    /// </summary>
    public class Attribute
    {
        private readonly string _value;

        public Attribute(string value)
        {
            _value = value;
        }

        public string GetString(string defaultValue)
        {
            return _value ?? defaultValue;
        }

        /// <summary>
        /// Parses with int.TryParse, so " 12 " yields 12, while an absent or non-numeric value such
        /// as "abc" yields defaultValue.
        /// </summary>
        public int GetInt32(int defaultValue)
        {
            int v;
            return int.TryParse(_value, out v) ? v : defaultValue;
        }
    }
}
