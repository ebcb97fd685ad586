/*
 * Subscribes to MinuteTimeTick with OnBackground. The handler runs on a background thread, so it
 * must not touch WinForms controls directly.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 分钟时钟
    /// </summary>
    public interface ISubscriberMinuteTimeTick : IRegisterEvent
    {
        [EventSubscription(AbstractEventTopics.MinuteTimeTick, typeof(OnBackground))]
        void HandleMinuteTimeTick(object sender, EventBrokerArgs<int> eventArgs);
    }
}
