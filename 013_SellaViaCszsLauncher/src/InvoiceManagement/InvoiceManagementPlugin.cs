/*
 * Exposes the invoice-management screen as a business-processing table plugin whose
 * InvoiceManagementCtl is built on demand and registered with the plugin host's event broker.
 */
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;

namespace SellaVia.Cszs.Launcher.InvoiceManagement
{
    [PluginInfoAttribute("发票管理", PluginType.BusinessProcessing, "1.0.0.0", "dev", false, 10, true)]
    public class InvoiceManagementPlugin : TablePlugin
    {
        public InvoiceManagementPlugin()
        {
            this.IsAddToTable = false;
            this.IsCanDispose = true;
        }

        public override IPluginTable LoadDisplayControl()
        {
            // Created and registered once; later calls return the same control.
            if (this.DisplayControl == null)
            {
                this.DisplayControl = new InvoiceManagementCtl();
                this.PluginHost.RegisterPluginEventBroker(this.DisplayControl);
            }
            return this.DisplayControl;
        }
    }
}
