/*
 * Contract for screens that query data given a control, export it, and run initial loading.
 */
using System.Windows.Forms;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement
{
    public interface IQueryExport
    {

        void QueryDataWithOpaqueLayer(Control enabeControl);

        void ExportData();
        void InitializeLoad();

    }
}
