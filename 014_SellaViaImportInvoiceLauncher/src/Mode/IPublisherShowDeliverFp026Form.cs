/*
 * Publishes an FpGpxx on the ShowDeliverFp026Form topic. The subscriber runs synchronously on the
 * publisher's thread, so publishing blocks while the delivery dialog is open.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface IPublisherShowDeliverFp026Form : IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ShowDeliverFp026Form")]
        event EventHandler<EventBrokerArgs<FpGpxx>> RequestShowDeliverFp026Form;
    }
}
