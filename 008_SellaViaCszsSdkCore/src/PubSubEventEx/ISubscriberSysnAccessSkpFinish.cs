/*
 * Handles SysnAccessSkpFinish with a string payload on a background thread.
 * IPublisherSysnAccessSkpFinish raises it on the same topic string.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberSysnAccessSkpFinish : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.SysnAccessSkpFinish", typeof(OnBackground))]
        void HandlerSysnAccessSkpFinish(object sender, EventBrokerArgs<string> eventArgs);
    }
}
