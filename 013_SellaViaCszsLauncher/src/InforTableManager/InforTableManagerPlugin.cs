/*
 * Provides the information-table management plugin, which builds its control on first request and
 * registers it with this plugin's own host.
 */
using SellaVia.CommonPluginCore.Core;
using SellaVia.Cszs.Business;
using SellaVia.Cszs.Launcher.HomePage;

namespace SellaVia.Cszs.Launcher.InforTableManager
{
    [PluginInfo("信息表管理", PluginType.Buildin, "1.0.0.0", "dev", false, 10, true)]
    public class InforTableManagerPlugin : TablePlugin
    {
        public InforTableManagerPlugin()
        {
            this.IsAddToTable = false;
            this.IsCanDispose = true;
        }

        public override IPluginTable LoadDisplayControl()
        {
            if (this.DisplayControl == null)
            {
                this.DisplayControl = new InforTableManagerControl();
                // Registration sits inside the null check, so repeated calls return the same
                // control without registering it again.
                this.PluginHost.RegisterPluginEventBroker(this.DisplayControl);
            }
            return DisplayControl;
        }
    }
}
