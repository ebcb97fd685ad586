/*
 * Receives the SystemNoticeSure topic with a single UseNotifactionMode on a background thread.
 * Implementers must also implement IRegisterEvent.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    public interface ISubscriberSystemNoticeSure : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.SystemNoticeSure", typeof(OnBackground))]
        void HandleSystemNoticeSure(object sender, EventBrokerArgs<UseNotifactionMode> eventArgs);
    }
}
