/*
 * Declares the ApplicationExitNotice publication for Appccelerate's event broker; raising the
 * event sends a string payload to subscribers on the same broker.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 系统退出通知
    /// </summary>
    public interface IPublisherApplicationExitNotice : IRegisterEvent
    {
        [EventPublication(AbstractEventTopics.ApplicationExitNotice)]
        event EventHandler<EventBrokerArgs<string>> ApplicationExitNoticeEvent;
    }
}
