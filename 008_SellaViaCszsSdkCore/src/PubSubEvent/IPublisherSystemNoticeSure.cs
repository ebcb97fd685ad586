using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 系统消息，确定
    /// </summary>
    public interface IPublisherSystemNoticeSure : IRegisterEvent
    {
        /// <summary>
        /// 系统消息，确定
        /// </summary>
        [EventPublication(EventTopics.SystemNoticeSure)]
        event EventHandler<EventBrokerArgs<UseNotifactionMode>> SystemNoticeSureNoticeEvent;
    }
}
