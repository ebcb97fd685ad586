/*
 * Handles the LoadKpVersion bool on a background thread. The publisher is IPublisherLoadKpVersion,
 * and only the topic string links the two.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberLoadKpVersion
    {
        [EventSubscription("topic://EventTopics.LoadKpVersion", typeof(OnBackground))]
        void HandleLoadKpVersion(object sender, EventBrokerArgs<bool> eventArgs);
    }
}
