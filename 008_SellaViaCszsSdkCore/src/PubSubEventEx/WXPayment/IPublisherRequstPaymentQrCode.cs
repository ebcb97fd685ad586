/*
 * Publishes a request for a payment QR code, carried as a PaymentQrCodeRequestMode, through the
 * event broker.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.HttpSysData;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment
{
    public interface IPublisherRequstPaymentQrCode
    {
        /// <summary>
        /// Received by ISubscriberRequstPaymentQrCode, which names the same topic.
        /// </summary>
        [EventPublication("topic://EventTopics.RequstPayment")]
        event EventHandler<EventBrokerArgs<PaymentQrCodeRequestMode>>
            RequstPaymentQrCodeEvent;
    }
}
