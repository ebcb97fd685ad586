/*
 * Provides the home page as a built-in plugin that creates its display control on first request
 * and reuses it afterward. At creation the control is registered with the start form host
 * singleton's event broker. The application-exit notice is received but ignored.
 */
using SellaVia.Cszs.Business;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.PubSubEvent;

namespace SellaVia.Cszs.Launcher.HomePage
{
    /// <summary>
    /// 首页
    /// </summary>
    [PluginInfo("首页", PluginType.Buildin, "1.0.0.0", "dev", true, 1, true)]
    public class HomePagePlugin : TablePlugin, ISubscriberApplicationExitNotice, IRegisterEvent
    {
        public HomePagePlugin()
        {
            this.IsAddToTable = true;
        }

        public void HandleApplicationExitNotice(object sender, EventBrokerArgs<string> eventArgs)
        {
        }

        public override IPluginTable LoadDisplayControl()
        {
            // Creating and registering only while the control is null keeps the control from being
            // registered more than once.
            if (this.DisplayControl == null)
            {
                this.DisplayControl = new HomePageControl();
                ((AbstractPluginHost)StartFormPluginHost.GetSingleton()).RegisterPluginEventBroker(this.DisplayControl);
            }
            return this.DisplayControl;
        }
    }
}
