/*
 * Publishes a list of UseNotifactionMode items on the ShowFormNotifaction topic, which
 * ISubscriberShowFormNotifaction handles on a background thread.
 */
using System.Collections.Generic;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 集中展开消息提示框
    /// </summary>
    public interface IPublisherShowFormNotifaction: IRegisterEvent
    {

        /// <summary>
        /// One event carries the whole list rather than one item.
        /// </summary>
        [EventPublication(EventTopics.ShowFormNotifaction)]
        event System.EventHandler<EventBrokerArgs<List<UseNotifactionMode>>> ShowFormNotifactionEvent;
    }
}
