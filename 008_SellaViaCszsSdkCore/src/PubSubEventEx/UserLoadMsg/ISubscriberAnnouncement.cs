/*
 * Handles Announcement with a UserMsgMode on a background thread. The call happens only after
 * UserMsgSubscriptionMatcher and the publisher's matcher have both let this subscription through.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface ISubscriberAnnouncement
    {
        [EventSubscription("topic://EventTopics.Announcement", typeof(OnBackground), typeof(UserMsgSubscriptionMatcher))]
        void HandleAnnouncement(object sender, EventBrokerArgs<UserMsgMode> eventArgs);
    }
}
