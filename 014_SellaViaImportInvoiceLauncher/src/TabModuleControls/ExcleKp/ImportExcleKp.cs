/*
 * Declares the import-invoicing tab plugin, which creates its ImportExcleKpControl on the first
 * request and returns that same instance on later requests.
 */
using SellaVia.CommonPluginCore.Core;
using SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice;
using SellaVia.ImportInvoiceLauncher.Bll;

namespace SellaVia.ImportInvoiceLauncher.TabModuleControls.ExcleKp
{
    [PluginInfo("导入开票", PluginType.TablePlugin, "1.0.0.0", "dev", false, 2, true, true)]
    public class ImportExcleKp:TablePlugin
    {
        public ImportExcleKp()
        {
            this.IsCanDispose = true;
            IsAddToTable = false;
        }
        public override IPluginTable LoadDisplayControl()
        {
            if (this.DisplayControl == null)
            {
                this.DisplayControl =new ImportExcleKpControl();
                // Registration with the host's event broker sits inside the null check, so the
                // control is subscribed only once.
                ImportInvoicePluginHost.GetSingleton().RegisterPluginEventBroker(this.DisplayControl);

            }
            return this.DisplayControl;
        }
    }
}
