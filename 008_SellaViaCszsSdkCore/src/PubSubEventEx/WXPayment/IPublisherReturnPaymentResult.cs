/*
 * Publishes a payment result as a SelectPaymentWarper; ISubscriberReturnPaymentResult receives it
 * because both name the identical topic string.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.HttpSysData;
namespace SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment
{
    public interface IPublisherReturnPaymentResult
    {
        [EventPublication("topic://EventTopics.RetunSelectPaymentPaymentResult")]
        event EventHandler<EventBrokerArgs<SelectPaymentWarper>>
           ReturnReturnPaymentResultEvent;
    }
}
