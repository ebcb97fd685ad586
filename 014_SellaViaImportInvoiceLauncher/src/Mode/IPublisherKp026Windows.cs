/*
 * Publishes KpWindowsItem messages on the Kp026Windows topic; ISubscriberKp026Windows receives
 * them on a background thread, not on the publisher's thread.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// 窗体事件 数据清理
    /// </summary>
    public interface IPublisherKp026Windows : IRegisterEvent
    {

        [EventPublication("topic://EventTopics.Kp026Windows")]
        event EventHandler<EventBrokerArgs<KpWindowsItem>> RequestKp026WindowsEvent;

    }
}
