// Stand-in for the ExcelReport template library: named cell positions read from a plain XML parameter file.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ExcelReport
{
    public class Parameter
    {
        public string Name { get; set; }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
    }

    public class SheetParameterContainer
    {
        public string SheetName { get; set; }
        public List<Parameter> ParameterList { get; set; } = new List<Parameter>();

        public Parameter this[string name] => ParameterList.First(p => p.Name == name);
    }

    /// <summary>
    /// File format: &lt;Workbook&gt;&lt;Sheet Name="..."&gt;&lt;Parameter Name="..." Row="0" Column="0"/&gt;...
    /// (row and column are 0-based).
    /// </summary>
    public class WorkbookParameterContainer
    {
        private readonly Dictionary<string, SheetParameterContainer> sheets = new Dictionary<string, SheetParameterContainer>();

        public void Load(string xmlPath)
        {
            foreach (XElement s in XDocument.Load(xmlPath).Root.Elements("Sheet"))
                sheets[(string)s.Attribute("Name")] = new SheetParameterContainer
                {
                    SheetName = (string)s.Attribute("Name"),
                    ParameterList = s.Elements("Parameter").Select(p => new Parameter
                    {
                        Name = (string)p.Attribute("Name"),
                        RowIndex = (int)p.Attribute("Row"),
                        ColumnIndex = (int)p.Attribute("Column")
                    }).ToList()
                };
        }

        public SheetParameterContainer this[string sheetName] => sheets[sheetName];
    }
}
