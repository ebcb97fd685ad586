/*
 * Pairs the SelectSZZSHandle publication, which passes an IntPtr, with a subscriber that the
 * broker calls on a background thread. Both halves share this file and a single topic string,
 * which must stay identical for the handler to be reached.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.KpPlugin
{
    /// <summary>
    /// 获取开票插件的进程句柄
    /// </summary>
    public interface IPubSelectSZZSHandle
    {
        [EventPublication("topic://EventTopics.SelectSZZSHandle")]
        event EventHandler<EventBrokerArgs<IntPtr>> RequestSelectSZZSHandleEvent;
    }

    public interface ISubSelectSZZSHandles
    {
        [EventSubscription("topic://EventTopics.SelectSZZSHandle", typeof(Appccelerate.EventBroker.Handlers.OnBackground))]
        void SelectSZZSHandles(object sender, EventBrokerArgs<IntPtr> eventArgs);
    }
}
