/*
 * Receives payment replies from IPublisherReturnPayment; the handler runs on a background thread
 * chosen by OnBackground.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.HttpSysData;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment
{
    public interface ISubscriberReturnPayment
    {
        [EventSubscription("topic://EventTopics.ReturnPayment", typeof(OnBackground))]
        void HandleReturnPayment(object sender, EventBrokerArgs<PaymentRePlyWarper> eventArgs);
    }
}
