/*
 * Handles RequestSysnDbFp with a SysnDbFpDataRquest on a background thread. The publisher,
 * IPublisherRequestSysnDbFp, returns from raising the event without waiting for this handler.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.InvoiceManagement;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberRequestSysnDbFp:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.RequestSysnDbFp", typeof(OnBackground))]
        void HandleRequestSysnDbFp(object sender, EventBrokerArgs<SysnDbFpDataRquest> eventArgs);
    }

}
