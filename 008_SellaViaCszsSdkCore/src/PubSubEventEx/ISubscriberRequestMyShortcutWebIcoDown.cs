/*
 * Handles RequestMyShortcutWebIcoDown with a RequesDownWebIcoMode on a background thread. Any
 * Windows Forms work done from the handler must be marshalled back to the thread that owns the
 * control.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.MyShortcut;
using System.Windows.Forms;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberRequestMyShortcutWebIcoDown:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.RequestMyShortcutWebIcoDown", typeof(OnBackground))]
        void HandleMyShortcutWebIcoDown(object sender, EventBrokerArgs<RequesDownWebIcoMode> eventArgs);
    }
}
