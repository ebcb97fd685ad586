// Stand-in for the ExcelReport template library: formatters that fill the $[name] placeholders of a template sheet.
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.SS.UserModel;

namespace ExcelReport
{
    public abstract class ElementFormatter
    {
        public abstract void Format(ISheet sheet);

        internal static ICell GetCell(ISheet sheet, int row, int col)
        {
            IRow r = sheet.GetRow(row) ?? sheet.CreateRow(row);
            return r.GetCell(col) ?? r.CreateCell(col);
        }
    }

    /// <summary>Replaces the text $[name] inside the parameter's cell by the value.</summary>
    public class PartFormatter : ElementFormatter
    {
        private readonly Parameter parameter;
        private readonly object value;

        public PartFormatter(Parameter parameter, object value)
        {
            this.parameter = parameter;
            this.value = value;
        }

        public override void Format(ISheet sheet)
        {
            ICell cell = GetCell(sheet, parameter.RowIndex, parameter.ColumnIndex);
            cell.SetCellValue(cell.ToString().Replace("$[" + parameter.Name + "]", Convert.ToString(value)));
        }
    }

    public class CellFormatter<T>
    {
        public Parameter Parameter { get; }
        public Func<T, object> GetValue { get; }

        public CellFormatter(Parameter parameter, Func<T, object> getValue)
        {
            Parameter = parameter;
            GetValue = getValue;
        }
    }

    /// <summary>The row of the tag parameter is repeated once per item (rows below move down) and each copy filled.</summary>
    public class TableFormatter<T> : ElementFormatter
    {
        private readonly Parameter tag;
        private readonly List<T> data;
        private readonly CellFormatter<T>[] cells;

        public TableFormatter(Parameter tagParameter, IEnumerable<T> data, params CellFormatter<T>[] cellFormatters)
        {
            tag = tagParameter;
            this.data = data.ToList();
            cells = cellFormatters;
        }

        public override void Format(ISheet sheet)
        {
            int row = tag.RowIndex;
            if (data.Count == 0)
            {
                sheet.RemoveRow(sheet.GetRow(row));
                if (row < sheet.LastRowNum) sheet.ShiftRows(row + 1, sheet.LastRowNum, -1);
                return;
            }
            for (int i = 1; i < data.Count; i++)
                sheet.CopyRow(row, row + i);
            for (int i = 0; i < data.Count; i++)
                foreach (CellFormatter<T> c in cells)
                    GetCell(sheet, row + i, c.Parameter.ColumnIndex).SetCellValue(Convert.ToString(c.GetValue(data[i])));
        }
    }

    public class SheetFormatter
    {
        public string SheetName { get; }
        public ElementFormatter[] Formatters { get; }

        public SheetFormatter(string sheetName, params ElementFormatter[] formatters)
        {
            SheetName = sheetName;
            Formatters = formatters;
        }
    }
}
