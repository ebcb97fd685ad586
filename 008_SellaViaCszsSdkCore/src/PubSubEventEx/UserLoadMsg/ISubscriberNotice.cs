/*
 * Handles Notice with a UserMsgMode on a background thread, once the user-message publication
 * matcher and subscription matcher have both accepted the delivery.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface ISubscriberNotice
    {
        [EventSubscription("topic://EventTopics.Notice",typeof(OnBackground), typeof(UserMsgSubscriptionMatcher))]
        void HandleNotice(object sender, EventBrokerArgs<UserMsgMode> eventArgs);
    }
}
