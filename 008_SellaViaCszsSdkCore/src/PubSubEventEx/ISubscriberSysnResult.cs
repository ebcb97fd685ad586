/*
 * Handles the string payload of the SysnResult topic on a background thread. The publishing event
 * is named SysnSysnResultEvent.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberSysnResult: IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.SysnResult", typeof(OnBackground))]
        void HandlerSysnResult(object sender, EventBrokerArgs<string> eventArgs);
    }
}
