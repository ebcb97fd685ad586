using System;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.Core;
using Appccelerate.EventBroker;
using SellaVia.Cszs.Mode.Common;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 发布器
    /// </summary>
    public interface IPublisherNotification : IRegisterEvent
    {
        /// <summary>
        /// 发布通知栏消息
        /// </summary>
        [EventPublication(EventTopics.Notification)]
        event EventHandler<EventBrokerArgs<NotificationMode>> NotificationEvent;
    }
}
