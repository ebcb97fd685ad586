/*
 * Handles the DownServerPayPdf topic raised by IPublisherDowServicePayPdf. OnBackground queues the
 * call off the publisher's thread, so the handler must not assume it runs on the UI thread.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.EventMatcher;
using SellaVia.Cszs.Mode.RushServerPay;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberDowServicePayPdf
    {
        [EventSubscription("topic://EventTopics.DownServerPayPdf", typeof(OnBackground))]
        void HandleDowServicePayPdf(object sender, EventBrokerArgs<DownServerPayPdf> eventArgs);
    }

}
