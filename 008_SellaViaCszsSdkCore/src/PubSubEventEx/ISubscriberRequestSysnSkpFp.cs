/*
 * Handles the RequestSysnData topic, which IPublisherRequestSysnSkpFp raises with a
 * SysnSkpFpDataRquest. The handler runs on a background thread, and implementers must also
 * implement IRegisterEvent.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.InvoiceManagement;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberRequestSysnSkpFp:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.RequestSysnData", typeof(OnBackground))]
        void HandleRequestSysnSkpFp(object sender, EventBrokerArgs<SysnSkpFpDataRquest> eventArgs);
    }

}
