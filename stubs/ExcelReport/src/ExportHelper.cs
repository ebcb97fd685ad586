// Stand-in for the ExcelReport template library: fills a copy of a template workbook and saves it.
using System.IO;
using NPOI.SS.UserModel;

namespace ExcelReport
{
    public static class ExportHelper
    {
        public static void ExportToLocal(string templateFile, string targetFile, params SheetFormatter[] sheetFormatters)
        {
            IWorkbook workbook;
            using (FileStream fs = File.OpenRead(templateFile))
                workbook = WorkbookFactory.Create(fs);
            foreach (SheetFormatter sf in sheetFormatters)
            {
                ISheet sheet = workbook.GetSheet(sf.SheetName) ?? throw new IOException("no sheet " + sf.SheetName);
                foreach (ElementFormatter f in sf.Formatters)
                    f.Format(sheet);
            }
            using (FileStream fs = new FileStream(targetFile, FileMode.Create, FileAccess.Write))
                workbook.Write(fs);
        }
    }
}
