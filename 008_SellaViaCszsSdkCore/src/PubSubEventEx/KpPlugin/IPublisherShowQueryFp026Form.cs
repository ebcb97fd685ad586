/*
 * Pairs a ShowQueryFp026Form publisher with its subscriber, and both must also implement
 * IRegisterEvent. The string payload is delivered synchronously, because OnPublisher runs the
 * handler on the raising thread, so the publisher waits until HandleShowQueryFp026Form returns.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.KpPlugin
{
    public interface IPublisherShowQueryFp026Form : IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ShowQueryFp026Form")]
        event EventHandler<EventBrokerArgs<string>> RequestShowQueryFp026Form;
    }

    public interface ISubscribeShowQueryFp026Form : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.ShowQueryFp026Form", typeof(Appccelerate.EventBroker.Handlers.OnPublisher))]
        void HandleShowQueryFp026Form(object sender, EventBrokerArgs<string> eventArgs);
    }
}
