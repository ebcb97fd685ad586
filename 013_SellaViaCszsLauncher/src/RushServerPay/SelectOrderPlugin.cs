/*
 * Declares a main plugin that is not added to a table and can be disposed. On first load it
 * creates a QueryRushServerPayControl and registers it with the host's event broker. Later calls
 * return that same control.
 */
using SellaVia.CommonPluginCore;
using SellaVia.CommonPluginCore.Core;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.RushServerPay
{
    [PluginInfo("支付查询", PluginType.Main, "1.0.0.0", "devteam", false, 10, true)]
    public class SelectOrderPlugin : TablePlugin
    {
        public SelectOrderPlugin()
        {
            IsAddToTable = false;
            IsCanDispose = true;
        }

        public override IPluginTable LoadDisplayControl()
        {
            if (this.DisplayControl == null)
            {
                this.DisplayControl = new QueryRushServerPayControl();
                PluginHost.RegisterPluginEventBroker(this.DisplayControl);
            }
            return DisplayControl;
        }


    }
}
