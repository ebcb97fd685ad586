/*
 * Publishes a single UseNotifactionMode on the ShowNotifacion topic. ISubscriberShowPopNotifacion
 * receives it via OnBackground, off the publisher's thread.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 弹出通知提示框
    /// </summary>
    public interface IPublisherShowPopNotifacion: IRegisterEvent
    {
        /// <summary>
        /// Subscribers must name EventTopics.ShowNotifacion to receive this.
        /// </summary>
        [EventPublication(EventTopics.ShowNotifacion)]
        event System.EventHandler<EventBrokerArgs<UseNotifactionMode>> ShowPopNotifacionEvent;
    }
}
