/*
 * Declares the home page tab plugin, which builds an AdminHomePageControl on first use and reuses
 * it afterwards.
 */
using SellaVia.CommonPluginCore.Core;
using SellaVia.ImportInvoiceLauncher.Bll;

namespace SellaVia.ImportInvoiceLauncher.TabModuleControls.HomePage
{
    [PluginInfo("首页", PluginType.TablePlugin, "1.0.0.0", "dev", false, 1, true)]
    public class HomePagePlugin : TablePlugin
    {
        public HomePagePlugin()
        {
            IsAddToTable = false;
        }

        public override IPluginTable LoadDisplayControl()
        {
            if (this.DisplayControl == null)
            {
                this.DisplayControl = new AdminHomePageControl();
                // Registering only when the control is first created keeps it from being wired to
                // the event broker twice.
                ImportInvoicePluginHost.GetSingleton().RegisterPluginEventBroker(this.DisplayControl);

            }
            return this.DisplayControl;
        }
    }
}
