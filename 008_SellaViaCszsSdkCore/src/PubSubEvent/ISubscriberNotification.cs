/*
 * Subscribes to the Notification topic with OnPublisher, so HandleNotification runs synchronously
 * on the publishing thread and a slow handler holds up the publisher.
 */
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.Core;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.Cszs.Mode.Common;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    public interface ISubscriberNotification : IRegisterEvent
    {
        /// <summary>
        /// 收到通知栏通知
        /// </summary>
        [EventSubscription(EventTopics.Notification, typeof(OnPublisher))]
        void HandleNotification(object sender, EventBrokerArgs<NotificationMode> eventArgs);
    }
}
