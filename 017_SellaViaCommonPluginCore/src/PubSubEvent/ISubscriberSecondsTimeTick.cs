/*
 * Subscribes to SecondsTimeTick with OnBackground, so each tick is handled on a background thread
 * rather than on the publisher's thread.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 每秒的时钟
    /// </summary>
    public interface ISubscriberSecondsTimeTick : IRegisterEvent
    {
        [EventSubscription(AbstractEventTopics.SecondsTimeTick, typeof(OnBackground))]
        void HandleSecondsTimeTick(object sender, EventBrokerArgs<int> eventArgs);
    }
}
