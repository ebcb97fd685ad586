/*
 * Receives query-form requests synchronously on the publisher's thread through OnPublisher; the
 * host's handler returns early unless ConnectSkpxx and SkpLogin are both set.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface ISubscribeShowQueryFp026Form : IRegisterEvent
    {

        [EventSubscription("topic://EventTopics.ShowQueryFp026Form", typeof(OnPublisher))]
        void HandleShowQueryFp026Form(object sender, EventBrokerArgs<string> eventArgs);
    }
}
