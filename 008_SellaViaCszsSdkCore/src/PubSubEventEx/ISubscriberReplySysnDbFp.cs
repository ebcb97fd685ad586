/*
 * Handles ReplySysnDbFp on a background thread. Its payload type, SysnDbFpDataRquest, is the same
 * one the RequestSysnDbFp topic carries, and implementers must also implement IRegisterEvent.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.InvoiceManagement;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberReplySysnDbFp:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.ReplySysnDbFp", typeof(OnBackground))]
        void HandlerReplySysnDbFp(object sender, EventBrokerArgs<SysnDbFpDataRquest> eventArgs);
    }

}
