/*
 * Publishes DzfpStateMode messages on the Get026PdfUrl topic, which ISubscribeDzfpState handles on
 * a background thread.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface IPublisherDzfpState : IRegisterEvent
    {

        [EventPublication("topic://EventTopics.Get026PdfUrl")]
        event EventHandler<EventBrokerArgs<DzfpStateMode>> RequestDzfpState;
    }
}
