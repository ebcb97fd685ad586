/*
 * Publishes SysLogMsg with a SysLogMsgMode. ISubscriberSysLogMsg handles it off the publisher's
 * thread, so publishing does not wait for the handling to finish.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.SysData;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherSysLogMsg:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.SysLogMsg")]
        event EventHandler<EventBrokerArgs<SysLogMsgMode>> SysLogMsgEvent;
    }
}
