/*
 * Receives payment results from IPublisherReturnPaymentResult; matching depends only on the
 * identical topic string, not the interface names.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.HttpSysData;
namespace SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment
{
    public interface ISubscriberReturnPaymentResult
    {
        /// <summary>
        /// OnBackground means the publisher does not block on this handler.
        /// </summary>
        [EventSubscription("topic://EventTopics.RetunSelectPaymentPaymentResult", typeof(OnBackground))]
        void HandleReturnPaymentResult(object sender, EventBrokerArgs<SelectPaymentWarper> eventArgs);
    }
}
