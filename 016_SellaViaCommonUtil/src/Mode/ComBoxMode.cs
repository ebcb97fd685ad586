using System.Collections.Generic;
using System.Linq;

namespace SellaVia.Common.Util.Mode
{
    /// <summary>
    /// An item of a combo box: shown text and value.
    /// </summary>
    public class ComBoxMode
    {
        public ComBoxMode(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// One item per text, the text being both name and value.
        /// </summary>
        public static List<ComBoxMode> GetBoxModes(IEnumerable<string> names)
        {
            return names.Select(n => new ComBoxMode(n, n)).ToList();
        }
    }
}
