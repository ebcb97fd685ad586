/*
 * Publishes on the ShowQueryFp026Form topic; the host's handler ignores the string payload and
 * opens the result-query module.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface IPublisherShowQueryFp026Form : IRegisterEvent
    {

        [EventPublication("topic://EventTopics.ShowQueryFp026Form")]
        event EventHandler<EventBrokerArgs<string>> RequestShowQueryFp026Form;

    }
}
