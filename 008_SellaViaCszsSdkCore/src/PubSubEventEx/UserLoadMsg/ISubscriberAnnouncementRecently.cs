/*
 * Handles AnnouncementRecently on a background thread. UserMsgSubscriptionMatcher is evaluated for
 * each subscription and can skip this handler for a given UserMsgMode event.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface ISubscriberAnnouncementRecently
    {
        [EventSubscription("topic://EventTopics.AnnouncementRecently", typeof(OnBackground), typeof(UserMsgSubscriptionMatcher))]
        void HandleAnnouncementRecently(object sender, EventBrokerArgs<UserMsgMode> eventArgs);
    }
}
