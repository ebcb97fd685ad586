/*
 * Publishes the ReplyUploadInstatllState topic with a bool payload.
 * ISubscriberReplyUploadInstatllState receives it on a background thread.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherReplyUploadInstatllState
    {
        [EventPublication("topic://EventTopics.ReplyUploadInstatllState")]
        event EventHandler<EventBrokerArgs<bool>> ReplyUploadInstatllState;
    }
}
