/*
 * Receives RestartServer strings on a background thread. The broker first asks PluginNameMatcher
 * whether this subscriber should get each message, and only matching subscribers have
 * HandleRestartServer called.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.ImportInvoiceLauncher.SdkMode.EventMatcher;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEvent
{
    /// <summary>
    /// 通知服务器重启数据
    /// </summary>
    public interface ISubscriberRestartServer : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.RestartServer", typeof(OnBackground), new[] { typeof(PluginNameMatcher) })]
        void HandleRestartServer(object sender, EventBrokerArgs<string> eventArgs);

    }
}
