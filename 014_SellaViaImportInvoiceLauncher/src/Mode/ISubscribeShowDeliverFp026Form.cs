/*
 * Receives FpGpxx on the ShowDeliverFp026Form topic with OnPublisher, so the handler runs
 * synchronously on the publisher's thread. The host shows its modal delivery dialog there.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface ISubscribeShowDeliverFp026Form : IRegisterEvent
    {

        [EventSubscription("topic://EventTopics.ShowDeliverFp026Form", typeof(OnPublisher))]
        void HandleShowDeliverFp026Form(object sender, EventBrokerArgs<FpGpxx> eventArgs);
    }
}
