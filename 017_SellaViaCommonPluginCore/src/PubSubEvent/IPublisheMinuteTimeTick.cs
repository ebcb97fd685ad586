/*
 * Declares the MinuteTimeTick publication for Appccelerate's event broker; raising the event sends
 * an int payload to that topic's subscribers.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 分钟时钟，消息为 AlarmClockMinuteTime 的分钟数
    /// </summary>
    public interface IPublisheMinuteTimeTick : IRegisterEvent
    {
        [EventPublication(AbstractEventTopics.MinuteTimeTick)]
        event EventHandler<EventBrokerArgs<int>> RequestMinuteTimeTickEvent;
    }
}
