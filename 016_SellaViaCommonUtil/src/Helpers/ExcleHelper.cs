/*
 * Converts between Excel workbooks and tables using NPOI. ExcelToDataTable and ImportExcle open
 * the file, pick a sheet and a header row, and pass them to SheetToTable, which builds a DataTable
 * of shown text. WriteExcelWithTemp writes a DataGridView's visible columns into a new workbook.
 * Files are opened for reading with shared read-write access, so a workbook another program has
 * open can still be read.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace SellaVia.Common.Util.Helpers
{
    /// <summary>
    /// Reads and writes .xls/.xlsx files (NPOI).
    /// </summary>
    public static class ExcleHelper
    {
        /// <summary>
        /// The sheet (the first one when sheetName is empty or absent) as a table; with isFirstRowColumn the
        /// first row gives the column names. Cells are read as their shown text.
        /// </summary>
        public static DataTable ExcelToDataTable(string filePath, string sheetName, bool isFirstRowColumn)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // WorkbookFactory chooses the .xls or .xlsx reader from the file's content, not
                // its extension.
                IWorkbook workbook = WorkbookFactory.Create(fs);
                // A sheet name that is not found makes GetSheet return null, so the first sheet is
                // used.
                ISheet sheet = (string.IsNullOrEmpty(sheetName) ? null : workbook.GetSheet(sheetName)) ?? workbook.GetSheetAt(0);
                return SheetToTable(workbook, sheet, isFirstRowColumn ? sheet.FirstRowNum : -1);
            }
        }

        /// <summary>
        /// The first sheet as a table, the column names in row headerRowNumber (1 = first row).
        /// </summary>
        public static DataTable ImportExcle(string filePath, int headerRowNumber)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                IWorkbook workbook = WorkbookFactory.Create(fs);
                // headerRowNumber 1 maps to index 0. A value of 0 or less gives a negative index,
                // read as no header, so every row becomes data.
                return SheetToTable(workbook, workbook.GetSheetAt(0), headerRowNumber - 1);
            }
        }

        private static DataTable SheetToTable(IWorkbook workbook, ISheet sheet, int headerRow)
        {
            DataTable table = new DataTable(sheet.SheetName);
            DataFormatter formatter = new DataFormatter();
            IFormulaEvaluator evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();
            int columns = 0;
            // LastCellNum is one past the last cell's index, so the widest row sets the column
            // count and shorter rows still fit.
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                if (sheet.GetRow(r) != null) columns = Math.Max(columns, sheet.GetRow(r).LastCellNum);
            IRow header = headerRow >= 0 ? sheet.GetRow(headerRow) : null;
            for (int c = 0; c < columns; c++)
            {
                string name = header?.GetCell(c) == null ? "" : formatter.FormatCellValue(header.GetCell(c), evaluator).Trim();
                // Blank or repeated header texts get a position name: a second "Amount" in the
                // fourth column becomes Column4.
                if (name == "" || table.Columns.Contains(name)) name = "Column" + (c + 1);
                table.Columns.Add(name);
            }
            // Data starts below the header row, or at the sheet's first row when there is no
            // header.
            for (int r = Math.Max(headerRow + 1, sheet.FirstRowNum); r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null) continue;
                DataRow dr = table.NewRow();
                bool hasValue = false;
                for (int c = 0; c < columns; c++)
                {
                    ICell cell = row.GetCell(c);
                    // Missing cells stay DBNull; formula cells are shown as their evaluated
                    // result.
                    if (cell == null) continue;
                    string value = formatter.FormatCellValue(cell, evaluator);
                    dr[c] = value;
                    hasValue |= value.Trim() != "";
                }
                // Rows whose cells are all missing or blank are dropped.
                if (hasValue) table.Rows.Add(dr);
            }
            return table;
        }

        /// <summary>
        /// False when the file exists and another program holds it open.
        /// </summary>
        public static bool CheckFiles(string filePath)
        {
            return !FileHelper.IsFileOpen(filePath);
        }

        /// <summary>
        /// Writes the grid's visible columns to a new workbook: a title row (font size titleFontSize) over the
        /// headers, then one row per grid row.
        /// </summary>
        public static void WriteExcelWithTemp(string filePath, DataGridView grid, string title, int titleFontSize, string sheetName)
        {
            // Any path not ending in .xlsx (ignoring case) gets the older .xls format.
            IWorkbook workbook = filePath.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(sheetName) ? "Sheet1" : sheetName);
            int visible = 0;
            foreach (DataGridViewColumn col in grid.Columns) if (col.Visible) visible++;

            ICellStyle titleStyle = workbook.CreateCellStyle();
            titleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            IFont font = workbook.CreateFont();
            font.FontHeightInPoints = (short)titleFontSize;
            font.Boldweight = (short)FontBoldWeight.Bold;
            titleStyle.SetFont(font);
            ICell titleCell = sheet.CreateRow(0).CreateCell(0);
            titleCell.SetCellValue(title);
            titleCell.CellStyle = titleStyle;
            // The title cell is merged across the visible columns only when there are two or more.
            if (visible > 1) sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, visible - 1));

            IRow headerRow = sheet.CreateRow(1);
            int c = 0;
            // Hidden columns are left out and the rest are packed left in collection order. With
            // one hidden column before it, grid column index 3 is written to sheet column 2.
            foreach (DataGridViewColumn col in grid.Columns)
                if (col.Visible) headerRow.CreateCell(c++).SetCellValue(col.HeaderText);
            int r = 2;
            foreach (DataGridViewRow gridRow in grid.Rows)
            {
                // The grid's empty new-row placeholder is not exported.
                if (gridRow.IsNewRow) continue;
                IRow row = sheet.CreateRow(r++);
                c = 0;
                foreach (DataGridViewColumn col in grid.Columns)
                {
                    if (!col.Visible) continue;
                    // FormattedValue is the text the grid shows, so grid formatting carries over
                    // as plain text.
                    object value = gridRow.Cells[col.Index].FormattedValue;
                    row.CreateCell(c++).SetCellValue(value == null ? "" : value.ToString());
                }
            }
            // Columns are sized after all rows are written, so the widest value counts.
            // FileMode.Create replaces an existing file.
            for (int i = 0; i < visible; i++) sheet.AutoSizeColumn(i);
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }
    }
}
