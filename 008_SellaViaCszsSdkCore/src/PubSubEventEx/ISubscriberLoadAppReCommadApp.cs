/*
 * Handles LoadAppReCommadApp with a list of AppMode. OnPublisher calls the handler on the
 * publisher's own thread, so the publisher blocks until the handler returns.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.RecommendedApplication;
using System.Collections.Generic;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberLoadAppReCommadApp
    {
        [EventSubscription("topic://EventTopics.LoadAppReCommadApp", typeof(OnPublisher))]
        void HandleLoadAppReCommadApp(object sender, EventBrokerArgs<List<AppMode>> eventArgs);
    }
}
