/*
 * Publishes RequestUploadInstatllState with a string payload. The subscribing method,
 * HandleRequestUserLogin, runs on a background thread.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherRequestUploadInstatllState
    {
        [EventPublication("topic://EventTopics.RequestUploadInstatllState")]
        event EventHandler<EventBrokerArgs<string>> RequestUploadInstatllStateEvent;
    }
}
