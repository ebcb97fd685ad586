/*
 * Pairs a publisher and a subscriber for the SelectSKPHandle topic, whose payload is an IntPtr.
 * The subscriber runs on a background thread, so the raise does not wait, and both sides must keep
 * the topic string identical.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.KpPlugin
{
    public interface IPubSelectSKPHandle
    {
        [EventPublication("topic://EventTopics.SelectSKPHandle")]
        event EventHandler<EventBrokerArgs<IntPtr>> RequestSelectSKPHandleEvent;
    }

    public interface ISubSelectSKPHandles
    {
        [EventSubscription("topic://EventTopics.SelectSKPHandle", typeof(Appccelerate.EventBroker.Handlers.OnBackground))]
        void SelectSKPHandles(object sender, EventBrokerArgs<IntPtr> eventArgs);
    }
}
