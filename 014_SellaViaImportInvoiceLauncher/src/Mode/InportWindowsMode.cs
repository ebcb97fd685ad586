/*
 * Groups a Fplxdm string with two WindowInfoMode values for the import tool panel and the import
 * window.
 */
using SellaVia.Common.Util.Mode;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public class InportWindowsMode
    {
        public string Fplxdm { get; set; }
        //流控导入工具窗口面板大小
        public WindowInfoMode KeImportToolPanleInfor;
        //流控导入窗口大小
        public WindowInfoMode KpImportWindowInfo;
    }
}
