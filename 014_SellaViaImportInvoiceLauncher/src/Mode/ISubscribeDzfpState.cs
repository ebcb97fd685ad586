/*
 * Receives DzfpStateMode messages from the Get026PdfUrl topic. OnBackground means the broker calls
 * HandleDzfpState on a background thread rather than the publisher's thread.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface ISubscribeDzfpState : IRegisterEvent
    {

        [EventSubscription("topic://EventTopics.Get026PdfUrl", typeof(OnBackground))]
        void HandleDzfpState(object sender, EventBrokerArgs<DzfpStateMode> eventArgs);


    }
}
