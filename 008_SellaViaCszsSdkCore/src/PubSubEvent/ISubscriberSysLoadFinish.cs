/*
 * Receives the SysLoadFinish topic's bool payload. OnBackground means the event broker calls the
 * handler on a background thread, not on the publisher's thread.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    public interface ISubscriberSysLoadFinish : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.SysLoadFinish", typeof(OnBackground))]
        void HandleSysLoadFinish(object sender, EventBrokerArgs<bool> eventArgs);
    }
}
