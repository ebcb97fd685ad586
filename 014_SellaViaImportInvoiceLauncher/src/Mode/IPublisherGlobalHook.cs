/*
 * Publishes a bool on the GlobalHook topic, which ISubscriberGlobalHook receives on a background
 * thread; neither interface extends IRegisterEvent.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface IPublisherGlobalHook
    {

        [EventPublication("topic://EventTopics.GlobalHook")]
        event EventHandler<EventBrokerArgs<bool>> GlobalHookEvent;

    }
}
