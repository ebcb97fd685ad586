/*
 * Publishes a string on the ShowFp026InportForm topic; the host forwards that string as the
 * argument when it navigates to the import module.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface IPublisherShowFp026InportForm : IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ShowFp026InportForm")]
        event EventHandler<EventBrokerArgs<string>> RequestShowFp026InportForm;
    }
}
