/*
 * Handles SysnUploadProcent int values with OnPublisher, running synchronously on the publisher's
 * thread. This differs from the background handler for SysnSaveProcent.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberSysnUploadProcent:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.SysnUploadProcent", typeof(OnPublisher))]
        void HandlerSysnUploadProcentProcent(object sender, EventBrokerArgs<int> eventArgs);
    }
}
