/*
 * Receives payment QR code requests from IPublisherRequstPaymentQrCode through the event broker.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.HttpSysData;
namespace SellaVia.Cszs.SdkCore.PubSubEventEx.WXPayment
{
    public interface ISubscriberRequstPaymentQrCode
    {
        /// <summary>
        /// Runs on a background thread, concurrently with the publisher.
        /// </summary>
        [EventSubscription("topic://EventTopics.RequstPayment", typeof(OnBackground))]
        void HandleRequstPaymentQrCode(object sender, EventBrokerArgs<PaymentQrCodeRequestMode> eventArgs);

        
    }
    
}
