/*
 * Publishes the LoadAppReCommadApp topic with a list of AppMode. Its subscriber interface uses
 * OnPublisher, so raising the event blocks until the handlers return.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Event;
using System.Collections.Generic;
using SellaVia.Cszs.Mode.RecommendedApplication;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherLoadAppReCommadApp
    {
        [EventPublication("topic://EventTopics.LoadAppReCommadApp")]
        event EventHandler<EventBrokerArgs<List<AppMode>>> LoadAppReCommadAppEvent;
    }
}
