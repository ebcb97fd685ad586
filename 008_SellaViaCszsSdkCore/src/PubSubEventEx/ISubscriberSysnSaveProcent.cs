/*
 * Handles each SysnSaveProcent int value on a background thread, so the publisher is not slowed
 * down by the work this handler does.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberSysnSaveProcent:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.SysnSaveProcent", typeof(OnBackground))]
        void HandlerSysnSaveProcent(object sender, EventBrokerArgs<int> eventArgs);
    }
}
