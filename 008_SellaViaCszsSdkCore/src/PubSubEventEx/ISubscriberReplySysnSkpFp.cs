/*
 * Handles the ReplySysnData topic, which IPublisherReplySysnSkpFp raises with a
 * SysnSkpFpDataRquest. The handler runs on a background thread, so the publisher does not wait.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.InvoiceManagement;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberReplySysnSkpFp:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.ReplySysnData", typeof(OnBackground))]
        void HandlerReplySysnSkpFp(object sender, EventBrokerArgs<SysnSkpFpDataRquest> eventArgs);
    }

}
