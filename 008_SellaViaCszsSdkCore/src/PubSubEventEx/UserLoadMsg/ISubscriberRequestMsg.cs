/*
 * Handles RequestMsg with a RequestMsgMode on a background thread. No matcher is declared on
 * either side, so nothing filters which RequestMsg events reach this handler.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface ISubscriberRequestMsg
    {
        [EventSubscription("topic://EventTopics.RequestMsg", typeof(OnBackground))]
        void HandleRequestMsg(object sender, EventBrokerArgs<RequestMsgMode> eventArgs);
    }
}
