/*
 * Receives page payment queries from IPublisherQueryPagePayment through the event broker.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.HttpSysData;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment
{
    public interface ISubscriberQueryPagePayment
    {
        /// <summary>
        /// OnBackground runs the handler on a background thread, so the publisher does not wait for
        /// it.
        /// </summary>
        [EventSubscription("topic://EventTopics.RequstQueryPagePayment", typeof(OnBackground))]
        void HandleQueryPagePayment(object sender, EventBrokerArgs<QueryRushServerPayRequestMode> eventArgs);

    }
}
