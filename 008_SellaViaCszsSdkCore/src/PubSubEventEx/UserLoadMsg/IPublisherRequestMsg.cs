/*
 * Publishes RequestMsg with a RequestMsgMode. Unlike the other publishers in this folder, it
 * declares no matcher, so every RequestMsg subscriber is eligible to receive it.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface IPublisherRequestMsg
    {
        [EventPublication("topic://EventTopics.RequestMsg")]
        event EventHandler<EventBrokerArgs<RequestMsgMode>> RequestMsgEvent;
    }
}
