/*
 * Handles ReadTabMsg with a GeneralMsgMode through OnPublisher. It runs on whichever thread raises
 * the IPublisherTabReadMsg event and delays that raise until it returns.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberReadTabMsg:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.ReadTabMsg", typeof(OnPublisher))]
        void HandleReadTabMsg(object sender, EventBrokerArgs<GeneralMsgMode> eventArgs);
    }
}
