/*
 * Publishes WindowInfoMode messages on the Kp026SureWindows topic; subscribers must use that exact
 * topic string to receive them.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx
{
    public interface IPublisherKp026SureWindows : IRegisterEvent
    {

        [EventPublication("topic://EventTopics.Kp026SureWindows")]
        event EventHandler<EventBrokerArgs<SellaVia.Common.Util.Mode.WindowInfoMode>> RequestKp026SureWindowsEvent;


    }
}
