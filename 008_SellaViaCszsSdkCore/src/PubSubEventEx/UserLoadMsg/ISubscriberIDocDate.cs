/*
 * Handles the DocDate topic with a UserMsgMode on a background thread. It is filtered by the same
 * UserMsgSubscriptionMatcher used for announcements and notices.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface ISubscriberIDocDate
    {
        [EventSubscription("topic://EventTopics.DocDate", typeof(OnBackground), typeof(UserMsgSubscriptionMatcher))]
        void HandleIDocDate(object sender, EventBrokerArgs<UserMsgMode> eventArgs);
    }
}
