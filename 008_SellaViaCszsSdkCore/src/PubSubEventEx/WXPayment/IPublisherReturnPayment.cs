/*
 * Publishes a payment reply, wrapped in PaymentRePlyWarper, on the return payment topic for
 * ISubscriberReturnPayment to handle.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.HttpSysData;
namespace SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment
{
    public interface IPublisherReturnPayment
    {
        [EventPublication("topic://EventTopics.ReturnPayment")]
        event EventHandler<EventBrokerArgs<PaymentRePlyWarper>>
           ReturnPaymentEvent;
    }
}
