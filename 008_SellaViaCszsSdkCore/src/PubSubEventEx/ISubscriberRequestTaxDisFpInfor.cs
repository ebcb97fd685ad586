/*
 * Handles RequestTaxDisFpInfor with a UserLoginMode using OnPublisher. It therefore runs
 * synchronously on the thread that raised the event, and that raise waits until the handler
 * returns.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberRequestTaxDisFpInfor : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.RequestTaxDisFpInfor", typeof(OnPublisher))]
        void HandleRequestTaxDisFpInfor(object sender, EventBrokerArgs<UserLoginMode> eventArgs);
    }

}
