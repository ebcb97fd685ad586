/*
 * Receives the import-form request string with OnPublisher, so it runs synchronously on the
 * publisher's thread; the host then passes the work to InvokeHelper with MainForm.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public interface ISubscribeShowFp026InportForm : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.ShowFp026InportForm", typeof(OnPublisher))]
        void HandleShowFp026InportForm(object sender, EventBrokerArgs<string> eventArgs);
    }
}
