/*
 * Publishes a string on the RestartServer topic. ISubscriberRestartServer receives it, and its
 * subscription adds PluginNameMatcher as a filter on delivery.
 */
using System;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEvent
{
    /// <summary>
    /// 当前通知服务器需要重启
    /// </summary>
    public interface IPublisherRestartServer : IRegisterEvent
    {

        [EventPublication("topic://EventTopics.RestartServer")]
        event EventHandler<EventBrokerArgs<string>> RestartServerEvent;

    }
}
