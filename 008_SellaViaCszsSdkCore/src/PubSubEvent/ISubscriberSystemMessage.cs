/*
 * Receives the SystemMessage topic, which carries a list of UseNotifactionMode items. The handler
 * runs on a background thread, so any UI update made from it must be marshalled to the UI thread.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using System.Collections.Generic;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    public interface ISubscriberSystemMessage
    {
        [EventSubscription("topic://EventTopics.SystemMessage", typeof(OnBackground))]
        void HandleSystemMessage(object sender, EventBrokerArgs<List<UseNotifactionMode>> eventArgs);
    }
}
