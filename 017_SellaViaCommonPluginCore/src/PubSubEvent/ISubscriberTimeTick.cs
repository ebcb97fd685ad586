/*
 * Subscribes to DayTimeTick with OnBackground, so its int payload is handled on a background
 * thread, away from the publisher.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 每天（日期变化时）的时钟
    /// </summary>
    public interface ISubscriberTimeTick : IRegisterEvent
    {
        [EventSubscription(AbstractEventTopics.DayTimeTick, typeof(OnBackground))]
        void HandleDayTimeTick(object sender, EventBrokerArgs<int> eventArgs);
    }
}
