/*
 * Publishes a page payment query, carried as a QueryRushServerPayRequestMode, through the
 * Appccelerate event broker.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.HttpSysData;



namespace SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment
{
    public interface IPublisherQueryPagePayment
    {
        /// <summary>
        /// Pairs with ISubscriberQueryPagePayment only because both use this exact topic string.
        /// </summary>
        [EventPublication("topic://EventTopics.RequstQueryPagePayment")]
        event EventHandler<EventBrokerArgs<QueryRushServerPayRequestMode>>
           QueryPagePaymentEvent;
    }
}
