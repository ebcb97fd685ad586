/*
 * Publishes the SaveUserSeting topic with a bool payload, which ISubscriberSaveUserSeting handles
 * on a background thread.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 用户保存配置信息
    /// </summary>
   public  interface IPublisherSaveUserSeting:IRegisterEvent
    {
       /// <summary>
       /// No matcher is attached, so every subscriber receives the event.
       /// </summary>
       [EventPublication(EventTopics.SaveUserSeting)]
       event EventHandler<EventBrokerArgs<bool>> RequestSaveUserSetingEvent;
    }
}
