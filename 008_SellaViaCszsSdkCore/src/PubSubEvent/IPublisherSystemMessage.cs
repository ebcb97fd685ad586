/*
 * Publishes a list of UseNotifactionMode items on the SystemMessage topic. Unlike
 * IPublisherShowFormNotifaction, which carries the same list type, it does not extend
 * IRegisterEvent.
 */
using System.Collections.Generic;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 消息栏
    /// 订阅此时间的应用需要处理消息栏数据
    /// </summary>
    public interface IPublisherSystemMessage
    {
        [EventPublication(EventTopics.SystemMessage)]
         event System.EventHandler<EventBrokerArgs<List<UseNotifactionMode>>> SystemMessageEvent;
    }
}
