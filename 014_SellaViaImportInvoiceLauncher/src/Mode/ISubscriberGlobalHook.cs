/*
 * Handles the bool published on the GlobalHook topic on a background thread; like its publisher
 * interface, it does not extend IRegisterEvent.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface ISubscriberGlobalHook
    {

        [EventSubscription("topic://EventTopics.GlobalHook", typeof(OnBackground))]
        void HandleGlobalHook(object sender, EventBrokerArgs<bool> eventArgs);


    }
}
