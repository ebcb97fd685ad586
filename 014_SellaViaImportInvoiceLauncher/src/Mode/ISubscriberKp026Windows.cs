/*
 * Handles KpWindowsItem messages published on the Kp026Windows topic; OnBackground runs the
 * handler off the publisher's thread, so publishing does not wait for it.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface ISubscriberKp026Windows : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.Kp026Windows", typeof(OnBackground))]
        void HandleKp026Windows(object sender, EventBrokerArgs<KpWindowsItem> eventArgs);


    }
}
